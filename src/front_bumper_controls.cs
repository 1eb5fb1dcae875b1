/*
 * Mirrors the back bumper for the front: the first collision with a hero-tagged object sends
 * ApplyDamage with 30 and marks heroHitFrontBumper on the parent's pope_boss_controls, unless that
 * component reports destroyedByHero.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class front_bumper_controls : MonoBehaviour
{

    public front_bumper_controls()
    {
    }

    public virtual void Start()
    {
        this.damage = 30;
        this.bloodSplatter = transform.GetChild(0).gameObject;
        // Without a parent, transform.parent is null and Start throws before the component
        // reference is cached.
        this.enemyControls = (pope_boss_controls)transform.parent.gameObject.GetComponent(typeof(pope_boss_controls));
    }

    public virtual void OnCollisionEnter2D(Collision2D coll)
    {
        if (this.gameObject.activeSelf && coll.gameObject.CompareTag("hero"))
        {
            if (!this.damageApplied)
            {
                if (!enemyControls.destroyedByHero)
                {
                    coll.gameObject.SendMessage("ApplyDamage", this.damage);
                    this.enemyControls.heroHitFrontBumper = true;
                }
                this.damageApplied = true;
            }
            else
            {
                // Later contacts only set the flag, so it becomes true even when the first contact
                // happened after destroyedByHero.
                if (!enemyControls.heroHitFrontBumper)
                {
                    this.enemyControls.heroHitFrontBumper = true;
                }
            }
        }
    }

    public virtual void Main()
    {
    }

    [HideInInspector]
    public int damage;
    [HideInInspector]
    public bool damageApplied;
    [HideInInspector]
    public GameObject bloodSplatter;
    [HideInInspector]
    public pope_boss_controls enemyControls;
}
