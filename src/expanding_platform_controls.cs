using UnityEngine;
using System;

/// <summary>
/// Holds no state and does nothing on Start or Update.
/// </summary>
[Serializable]
public class expanding_platform_controls : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}

	void Update ()
	{
	}
}
