/*
 * Sets this object's x once, at startup, to the right edge of the main orthographic camera's view,
 * measured from world x 0.
 */
using System;
using UnityEngine;

[Serializable]
public class right_wall_controls : MonoBehaviour
{
    [HideInInspector]
    public Camera cam;

    [HideInInspector]
    public Transform rightWall;

    [HideInInspector]
    public float offset;

    public virtual void Start()
    {
        cam = Camera.main;
        rightWall = (Transform)GetComponent(typeof(Transform));
        // Extra shift past the edge. With aspect 1.6 and size 5, the wall lands at x 8.
        offset = 0;
        { var __i = rightWall.position; __i.x = cam.aspect * cam.orthographicSize + offset; rightWall.position = __i; };
    }

    public virtual void Main()
    {
    }
}
