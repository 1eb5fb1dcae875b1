/*
 * Moves this wall once, at start, to x = -(aspect * orthographicSize + offset), which is the left
 * edge of the main orthographic camera's view when the camera is centred on x = 0.
 */
using System;
using UnityEngine;

[Serializable]
public class left_wall_w_ladder_scr : MonoBehaviour
{
    [HideInInspector]
    public Camera cam;

    [HideInInspector]
    public Transform leftWall;

    [HideInInspector]
    public float offset;

    public void Start()
    {
        this.cam = Camera.main;
        this.leftWall = this.GetComponent<Transform>();
        this.offset = 0f;
        Vector3 position = this.leftWall.position;
        // For example, size 5 at 16:9 gives about -8.89, and offset 0 keeps the wall exactly on
        // the edge.
        position.x = (this.cam.aspect * this.cam.orthographicSize + this.offset) * -1f;
        this.leftWall.position = position;
    }
}
