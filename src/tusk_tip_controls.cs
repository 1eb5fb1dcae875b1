/*
 * Hits the hero once when this tusk collides with it and tells the parent enemy's controls that a
 * ram landed; Start caches the damage amount, the splatter child and those parent controls for the
 * collision handler.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
[Serializable]
public class tusk_tip_controls : MonoBehaviour
{
    [HideInInspector]
    public int damage;

    [HideInInspector]
    public bool damageApplied;

    [HideInInspector]
    public GameObject bloodSplatter;

    [HideInInspector]
    public woolly_bully_controls enemyControls;

    public virtual void Start()
    {
        damage = 30;
        // Relies on the splatter being the first child of this object.
        bloodSplatter = transform.GetChild(0).gameObject;
        enemyControls = (woolly_bully_controls)transform.parent.gameObject.GetComponent(typeof(woolly_bully_controls));
    }

    public virtual void OnCollisionEnter2D(Collision2D coll)
    {
        if (gameObject.activeSelf)
        {
            if (coll.gameObject.CompareTag("hero"))
            {
                // Nothing here resets damageApplied, so each instance deals damage at most once
                // unless other code clears the flag.
                if (!damageApplied)
                {
                    coll.gameObject.SendMessage("ApplyDamage", damage);
                    enemyControls.tuskRammingHero = true;
                    damageApplied = true;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
