/*
 * Component whose Start, Update and Main methods are all empty, so it adds no behaviour.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class car_body_controls : MonoBehaviour
{

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
