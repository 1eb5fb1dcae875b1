using UnityEngine;

/// <summary>
/// One-shot spike trap that marks a spike death, damages the hero and shows a blood drop on the
/// first hero contact.
/// </summary>
[System.Serializable]
public class spike_controls : MonoBehaviour
{
	[HideInInspector]
	public int damage; // hero interaction
	[HideInInspector]
	public bool damageApplied; // hero interaction
	[HideInInspector]
	public GameObject bloodDrop; // hero interaction
	[HideInInspector]
	public GameObject hero; // hero interaction
	
	void Start()
	{
		damage = 30; // hero interaction
		bloodDrop = transform.GetChild(0).gameObject; // hero interaction
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		if (gameObject.activeSelf && coll.gameObject.CompareTag("hero") && !damageApplied) // hero interaction
		{
			hero = coll.gameObject; // hero interaction
			// Assumes every object tagged hero has hero_lucas_scr; otherwise the next line throws.
			hero_lucas_scr heroControls = hero.GetComponent(typeof(hero_lucas_scr)) as hero_lucas_scr; // hero interaction
			heroControls.diedBySpikes = true; // hero interaction
			
			hero.SendMessage("ApplyDamage", damage); // hero interaction
			bloodDrop.SetActive(true); // hero interaction
			
			// Never reset, so the trap deals damage only once.
			damageApplied = true; // hero interaction
		}
	}

}
