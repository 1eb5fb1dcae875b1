/*
 * On its first collision with an object tagged "hero", sends that object an ApplyDamage message of
 * 30, activates the first child as a blood effect, and sets shankingHero on the parent's
 * inmate_controls; Start must fill these fields first.
 */
using System;
using UnityEngine;

[Serializable]
public class shank_tip_controls : MonoBehaviour
{
    [HideInInspector]
    public int damage;
    [HideInInspector]
    public bool damageApplied;
    [HideInInspector]
    public GameObject bloodSplatter;
    [HideInInspector]
    public inmate_controls enemyControls;

    public virtual void Start()
    {
        damage = 30;
        bloodSplatter = transform.GetChild(0).gameObject;
        enemyControls = (inmate_controls)transform.parent.gameObject.GetComponent(typeof(inmate_controls));
    }

    public virtual void OnCollisionEnter2D(Collision2D coll)
    {
        if (gameObject.activeSelf && coll.gameObject.CompareTag("hero") && !damageApplied)
        {
            coll.gameObject.SendMessage("ApplyDamage", damage);
            bloodSplatter.SetActive(true);
            enemyControls.shankingHero = true;
            // Without this flag, every later contact would deal damage again, and nothing in this
            // class clears it.
            damageApplied = true;
        }
    }

    public virtual void Main()
    {
    }
}
