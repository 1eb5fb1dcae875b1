/*
 * Copies Unity's Time.timeSinceLevelLoad into a public field every frame, starting from zero in
 * Start before the first Update.
 */
using System;
using UnityEngine;

[Serializable]
public class master_time_scr : MonoBehaviour
{
	[HideInInspector]
	public float master_TimeSinceLevelLoad;

	public master_time_scr() {
	}
	public virtual void Start ()
	{
		master_TimeSinceLevelLoad = 0;
	}

	public virtual void Update ()
	{
		master_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
	}

	public virtual void Main ()
	{
	}
}
