/*
 * Records in heroReadyToEnter whether the object tagged hero is inside this trigger, setting it on
 * entry and clearing it on exit; Main fetches this object's Animator and the object named
 * hero_lucas.
 */
using System;
using UnityEngine;

[System.Serializable]
public class prism_portal_controls : MonoBehaviour
{
	[HideInInspector] public Animator anim;
	[HideInInspector] public GameObject hero;
	[HideInInspector] public bool heroReadyToEnter;


	public virtual void  OnTriggerEnter2D ( Collider2D other  ){
		
		if (other.CompareTag("hero"))
		{
		heroReadyToEnter = true;
		}
		
	}
	
	public virtual void  OnTriggerExit2D ( Collider2D other  ){
		
		if (other.CompareTag("hero"))
		{
		heroReadyToEnter = false;
		}
		
	}


	public virtual void Main()
	{
		anim = (Animator) this.GetComponent(typeof(Animator));
		hero = GameObject.Find("hero_lucas");
	}
}
