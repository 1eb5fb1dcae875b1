/*
 * Tracks in heroInDoorway whether a "hero"-tagged collider is inside this trigger; Main looks up
 * this object's Animator and the object named "hero_lucas".
 */
using UnityEngine;

[System.Serializable]
public class lock_door_controls : MonoBehaviour
{
	[HideInInspector]
	public Animator anim;
	[HideInInspector]
	public GameObject hero;
	[HideInInspector]
	public bool heroInDoorway;

	public virtual void OnTriggerEnter2D (Collider2D other)
	{
		if(other.CompareTag("hero"))
		{
			heroInDoorway = true;
		}
	}

	public virtual void OnTriggerExit2D (Collider2D other)
	{
		if(other.CompareTag("hero"))
		{
			heroInDoorway = false;
		}
	}

	public virtual void Main ()
	{
		anim = (Animator)this.GetComponent(typeof(Animator));
		hero = GameObject.Find("hero_lucas");
	}
}
