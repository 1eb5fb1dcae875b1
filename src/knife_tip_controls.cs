/*
 * Damages the first hero-tagged object the knife collides with while active, then shows the blood
 * splatter child and sets the parent enemy's spearing flag.
 */
using System;
using UnityEngine;

[Serializable]
public class knife_tip_controls : MonoBehaviour
{
	[HideInInspector]
	public int damage;
	
	[HideInInspector]
	public bool damageApplied;

    [HideInInspector]
    public GameObject bloodSplatter;
	
	[HideInInspector]
	public killer_kardinal_scr enemyControls;
	
	public void Start()
	{
		damage = 30;
		// Child order matters: the blood splatter must be the first child.
		bloodSplatter = transform.GetChild(0).gameObject;
		enemyControls = (killer_kardinal_scr)transform.parent.gameObject.GetComponent(typeof(killer_kardinal_scr));
	}

	public void OnCollisionEnter2D(Collision2D coll)
	{
		if (gameObject.activeSelf && coll.gameObject.CompareTag("hero"))
		{
			// Nothing in this class resets damageApplied, so each knife damages at most once.
			if (!damageApplied)
			{
				coll.gameObject.SendMessage("ApplyDamage", damage);
				bloodSplatter.SetActive(true);
				enemyControls.spearingHero = true;
                damageApplied = true;
			}
		}
	}
}
