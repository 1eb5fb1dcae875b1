/*
 * Ramps up the gravity scale of a "hero"-tagged body while it stays in this trigger, then on exit
 * sets it back to a rounded-down, capped starting value; beginningGravityScale carries that
 * starting value from enter to exit.
 */
using UnityEngine;

[System.Serializable]
public class gravity_increase_trigger_scr : MonoBehaviour 
{
	[HideInInspector]
	public float beginningGravityScale; // store the starting gravity
	[HideInInspector]
	public float otherRigidbodyCurrentGravityScale;
	[HideInInspector]
	public float gravityScaleMultiplier; // how much to increase the gravity scale with each update *while* the hero is inside the given collider
	[HideInInspector]
	public float gravityScaleMax;
	[HideInInspector]
	public float defaultGravityScale;

	public virtual void Start ()
	{
		beginningGravityScale = 1;
		gravityScaleMultiplier = 1.15f;
		gravityScaleMax = 3.75f;
		defaultGravityScale = 1.25f;
	}

	public virtual void OnTriggerEnter2D (Collider2D other)
	{
		if(other.tag == "hero")
		{
			// Recorded on each entry, so the exit restores the scale the body had when it last
			// came in.
			beginningGravityScale = other.attachedRigidbody.gravityScale;
			otherRigidbodyCurrentGravityScale = beginningGravityScale;
		}
	}

	public virtual void OnTriggerStay2D (Collider2D other)
	{
		if(other.tag == "hero")
		{
			// Checked before multiplying, so the scale can end above the cap: 3.5 passes and
			// becomes 4.025, then growth stops. A scale of 0 stays 0.
			if(other.attachedRigidbody.gravityScale < gravityScaleMax)
			{
				other.attachedRigidbody.gravityScale = other.attachedRigidbody.gravityScale * gravityScaleMultiplier;
				otherRigidbodyCurrentGravityScale = other.attachedRigidbody.gravityScale;
			}
		}
	}

	public virtual void OnTriggerExit2D (Collider2D other)
	{
		if(other.tag == "hero")
		{
			other.attachedRigidbody.gravityScale = beginningGravityScale;
			// Example: a start of 1.2 floors to 1; a start of 2.0 floors to 2, then the check
			// below gives 1.25.
			other.attachedRigidbody.gravityScale = Mathf.Floor(other.attachedRigidbody.gravityScale);
				if(beginningGravityScale > defaultGravityScale)
					other.attachedRigidbody.gravityScale = defaultGravityScale;
			otherRigidbodyCurrentGravityScale = other.attachedRigidbody.gravityScale;
		}
	}
	
	public virtual void Main ()
	{
		
	}
}
