/*
 * Keeps the sprite and box collider hidden from the start until conditionMet becomes true, then
 * shows and enables both together.
 */
using System;
using UnityEngine;

[Serializable]
public class delay_until_condition_met_scr : MonoBehaviour
{
	[HideInInspector]
	public SpriteRenderer spriteRenderer;

	[HideInInspector]
	public BoxCollider2D coll;

	public bool conditionMet;

	public virtual void Start ()
	{
		spriteRenderer = renderer as SpriteRenderer;
		coll = (BoxCollider2D)GetComponent(typeof(BoxCollider2D));
		spriteRenderer.enabled = false;
		coll.enabled = false;
	}

	public virtual void Update ()
	{
		if ( conditionMet ) {
			spriteRenderer.enabled = true;
			coll.enabled = true;
			// Clearing the flag makes the reveal run once per time it is set, and nothing here
			// hides them again.
			conditionMet = false;
		}
	}

	public virtual void Main ()
	{
	}
}
