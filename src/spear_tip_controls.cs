using UnityEngine;

/// <summary>
/// Spear tip of an enemy; damages the hero on the first hit only and tells the enemy that it is
/// spearing.
/// </summary>
[System.Serializable]
public class spear_tip_controls : MonoBehaviour
{
	[HideInInspector]
	public int damage; // hero interaction
	[HideInInspector]
	public bool damageApplied; // hero interaction
	[HideInInspector]
	public GameObject bloodSplatter;  // hero interaction
	[HideInInspector]
	public tck_controls enemyControls;  // hero interaction
	
	void Start()
	{
		damage = 30; // hero interaction
		// Expects the blood effect as the first child and the enemy script on the parent.
		bloodSplatter = transform.GetChild(0).gameObject; // hero interaction
		enemyControls = transform.parent.gameObject.GetComponent(typeof(tck_controls)) as tck_controls; // hero interaction
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		if (gameObject.activeSelf && coll.gameObject.CompareTag("hero") && !damageApplied) // hero interaction
		{
			coll.gameObject.SendMessage("ApplyDamage", damage); // hero interaction
			bloodSplatter.SetActive(true); // hero interaction
			enemyControls.spearingHero = true; // hero interaction
			
			// Set once and never cleared, so this spear tip hurts at most once.
			damageApplied = true; // hero interaction
		}
	}

}
