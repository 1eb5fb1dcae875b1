using System;
using UnityEngine;

[Serializable]
public partial class keyboard_scr : MonoBehaviour
{
}
