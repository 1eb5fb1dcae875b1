/*
 * Drives progress markers for 28 realms through one Animator each, found by name in Start. Each
 * realm has three request flags. When updateRealmProgress is set, the next Update sets the
 * animator bool named after each raised flag to true, clears that flag, and then clears
 * updateRealmProgress, so each request is applied once. The flags are public and this class only
 * ever clears them, so raising them is up to whatever writes these fields. Animator parameters are
 * only set to true here, never reset.
 */
using UnityEngine;

[System.Serializable]
public class realm_progress_scr : MonoBehaviour
{
    //Create Animator variables
    [HideInInspector] public Animator realm1Anim;
    /// <summary>
    /// Every realmNAnim is null until Start assigns it, and Update uses it with no null check. A
    /// missing Animator component therefore only shows up as a NullReferenceException when that
    /// realm first gets a request.
    /// </summary>
    [HideInInspector] public Animator realm2Anim;
    [HideInInspector] public Animator realm3Anim;
    [HideInInspector] public Animator realm4Anim;
    [HideInInspector] public Animator realm5Anim;
    [HideInInspector] public Animator realm6Anim;
    [HideInInspector] public Animator realm7Anim;
    [HideInInspector] public Animator realm8Anim;
    [HideInInspector] public Animator realm9Anim;
    [HideInInspector] public Animator realm10Anim;
    [HideInInspector] public Animator realm11Anim;
    [HideInInspector] public Animator realm12Anim;
    [HideInInspector] public Animator realm13Anim;
    [HideInInspector] public Animator realm14Anim;
    [HideInInspector] public Animator realm15Anim;
    [HideInInspector] public Animator realm16Anim;
    [HideInInspector] public Animator realm17Anim;
    [HideInInspector] public Animator realm18Anim;
    [HideInInspector] public Animator realm19Anim;
    [HideInInspector] public Animator realm20Anim;
    [HideInInspector] public Animator realm21Anim;
    [HideInInspector] public Animator realm22Anim;
    [HideInInspector] public Animator realm23Anim;
    [HideInInspector] public Animator realm24Anim;
    [HideInInspector] public Animator realm25Anim;
    [HideInInspector] public Animator realm26Anim;
    [HideInInspector] public Animator realm27Anim;
    /// <summary>
    /// Nothing here loops over realms. Adding a realm means a new Animator field, a Find line in
    /// Start, three flags below and three blocks in Update, all with matching numbers.
    /// </summary>
    [HideInInspector] public Animator realm28Anim;

    /// <summary>
    /// Three flags per realm, each named after the animator bool it sets: Incomplete sets
    /// "incomplete", Active sets "active", Complete sets "complete". They are independent, and any
    /// combination may be raised at once.
    /// </summary>
    [HideInInspector] public bool realm1Incomplete;
    [HideInInspector] public bool realm1Active;
    [HideInInspector] public bool realm1Complete;
    /// <summary>
    /// All flags start false as C# defaults; HideInInspector hides them from the Inspector but
    /// keeps them public for other scripts to write.
    /// </summary>
    [HideInInspector] public bool realm2Incomplete;
    [HideInInspector] public bool realm2Active;
    [HideInInspector] public bool realm2Complete;
    [HideInInspector] public bool realm3Incomplete;
    [HideInInspector] public bool realm3Active;
    [HideInInspector] public bool realm3Complete;
    [HideInInspector] public bool realm4Incomplete;
    [HideInInspector] public bool realm4Active;
    [HideInInspector] public bool realm4Complete;
    [HideInInspector] public bool realm5Incomplete;
    [HideInInspector] public bool realm5Active;
    [HideInInspector] public bool realm5Complete;
    [HideInInspector] public bool realm6Incomplete;
    [HideInInspector] public bool realm6Active;
    [HideInInspector] public bool realm6Complete;
    [HideInInspector] public bool realm7Incomplete;
    [HideInInspector] public bool realm7Active;
    [HideInInspector] public bool realm7Complete;
    [HideInInspector] public bool realm8Incomplete;
    [HideInInspector] public bool realm8Active;
    [HideInInspector] public bool realm8Complete;
    [HideInInspector] public bool realm9Incomplete;
    [HideInInspector] public bool realm9Active;
    [HideInInspector] public bool realm9Complete;
    [HideInInspector] public bool realm10Incomplete;
    [HideInInspector] public bool realm10Active;
    [HideInInspector] public bool realm10Complete;
    [HideInInspector] public bool realm11Incomplete;
    [HideInInspector] public bool realm11Active;
    [HideInInspector] public bool realm11Complete;
    [HideInInspector] public bool realm12Incomplete;
    [HideInInspector] public bool realm12Active;
    [HideInInspector] public bool realm12Complete;
    [HideInInspector] public bool realm13Incomplete;
    [HideInInspector] public bool realm13Active;
    [HideInInspector] public bool realm13Complete;
    [HideInInspector] public bool realm14Incomplete;
    [HideInInspector] public bool realm14Active;
    [HideInInspector] public bool realm14Complete;
    [HideInInspector] public bool realm15Incomplete;
    [HideInInspector] public bool realm15Active;
    [HideInInspector] public bool realm15Complete;
    [HideInInspector] public bool realm16Incomplete;
    [HideInInspector] public bool realm16Active;
    [HideInInspector] public bool realm16Complete;
    [HideInInspector] public bool realm17Incomplete;
    [HideInInspector] public bool realm17Active;
    [HideInInspector] public bool realm17Complete;
    [HideInInspector] public bool realm18Incomplete;
    [HideInInspector] public bool realm18Active;
    [HideInInspector] public bool realm18Complete;
    [HideInInspector] public bool realm19Incomplete;
    [HideInInspector] public bool realm19Active;
    [HideInInspector] public bool realm19Complete;
    [HideInInspector] public bool realm20Incomplete;
    [HideInInspector] public bool realm20Active;
    [HideInInspector] public bool realm20Complete;
    [HideInInspector] public bool realm21Incomplete;
    [HideInInspector] public bool realm21Active;
    [HideInInspector] public bool realm21Complete;
    [HideInInspector] public bool realm22Incomplete;
    [HideInInspector] public bool realm22Active;
    [HideInInspector] public bool realm22Complete;
    [HideInInspector] public bool realm23Incomplete;
    [HideInInspector] public bool realm23Active;
    [HideInInspector] public bool realm23Complete;
    [HideInInspector] public bool realm24Incomplete;
    [HideInInspector] public bool realm24Active;
    [HideInInspector] public bool realm24Complete;
    [HideInInspector] public bool realm25Incomplete;
    [HideInInspector] public bool realm25Active;
    [HideInInspector] public bool realm25Complete;
    [HideInInspector] public bool realm26Incomplete;
    [HideInInspector] public bool realm26Active;
    [HideInInspector] public bool realm26Complete;
    [HideInInspector] public bool realm27Incomplete;
    [HideInInspector] public bool realm27Active;
    [HideInInspector] public bool realm27Complete;
    [HideInInspector] public bool realm28Incomplete;
    [HideInInspector] public bool realm28Active;
    /// <summary>
    /// The last of 84 flags, 28 realms times three.
    /// </summary>
    [HideInInspector] public bool realm28Complete;
    
    /// <summary>
    /// Gate for all 84 flags. While it is false, Update leaves every flag untouched, so raised
    /// flags wait; once it is true, a single frame applies them all and lowers the gate again.
    /// </summary>
    [HideInInspector] public bool updateRealmProgress;

    /// <summary>
    /// Unity runs Start before this object's first Update, so the lookups are done before any flag
    /// can be applied.
    /// </summary>
    void Start ()
    {
        //Get animators
        realm1Anim = (Animator)GameObject.Find("realm1_progress").GetComponent(typeof(Animator));
        // GameObject.Find only matches active objects by exact name. If a realmN_progress object
        // is missing or inactive, it returns null, GetComponent throws, Start stops, and every
        // later realm's Animator stays null.
        realm2Anim = (Animator)GameObject.Find("realm2_progress").GetComponent(typeof(Animator));
        realm3Anim = (Animator)GameObject.Find("realm3_progress").GetComponent(typeof(Animator));
        realm4Anim = (Animator)GameObject.Find("realm4_progress").GetComponent(typeof(Animator));
        realm5Anim = (Animator)GameObject.Find("realm5_progress").GetComponent(typeof(Animator));
        realm6Anim = (Animator)GameObject.Find("realm6_progress").GetComponent(typeof(Animator));
        realm7Anim = (Animator)GameObject.Find("realm7_progress").GetComponent(typeof(Animator));
        realm8Anim = (Animator)GameObject.Find("realm8_progress").GetComponent(typeof(Animator));
        realm9Anim = (Animator)GameObject.Find("realm9_progress").GetComponent(typeof(Animator));
        // Each Find searches the whole scene; doing all 28 here once keeps the per-frame Update
        // free of lookups.
        realm10Anim = (Animator)GameObject.Find("realm10_progress").GetComponent(typeof(Animator));
        realm11Anim = (Animator)GameObject.Find("realm11_progress").GetComponent(typeof(Animator));
        realm12Anim = (Animator)GameObject.Find("realm12_progress").GetComponent(typeof(Animator));
        realm13Anim = (Animator)GameObject.Find("realm13_progress").GetComponent(typeof(Animator));
        realm14Anim = (Animator)GameObject.Find("realm14_progress").GetComponent(typeof(Animator));
        realm15Anim = (Animator)GameObject.Find("realm15_progress").GetComponent(typeof(Animator));
        realm16Anim = (Animator)GameObject.Find("realm16_progress").GetComponent(typeof(Animator));
        realm17Anim = (Animator)GameObject.Find("realm17_progress").GetComponent(typeof(Animator));
        realm18Anim = (Animator)GameObject.Find("realm18_progress").GetComponent(typeof(Animator));
        realm19Anim = (Animator)GameObject.Find("realm19_progress").GetComponent(typeof(Animator));
        realm20Anim = (Animator)GameObject.Find("realm20_progress").GetComponent(typeof(Animator));
        realm21Anim = (Animator)GameObject.Find("realm21_progress").GetComponent(typeof(Animator));
        realm22Anim = (Animator)GameObject.Find("realm22_progress").GetComponent(typeof(Animator));
        realm23Anim = (Animator)GameObject.Find("realm23_progress").GetComponent(typeof(Animator));
        realm24Anim = (Animator)GameObject.Find("realm24_progress").GetComponent(typeof(Animator));
        realm25Anim = (Animator)GameObject.Find("realm25_progress").GetComponent(typeof(Animator));
        realm26Anim = (Animator)GameObject.Find("realm26_progress").GetComponent(typeof(Animator));
        realm27Anim = (Animator)GameObject.Find("realm27_progress").GetComponent(typeof(Animator));
        // Once this line succeeds, all 28 Animator fields are set; each is kept for the object's
        // lifetime and never looked up again.
        realm28Anim = (Animator)GameObject.Find("realm28_progress").GetComponent(typeof(Animator));
    }
        
    /// <summary>
    /// Runs every frame; while the gate is down, the cost is a single bool test.
    /// </summary>
    void Update ()
    {
        // The whole pass below happens in one frame: realms in order 1 to 28 and, inside each
        // realm, incomplete, active, complete.
        if (updateRealmProgress == true)
        {
            // Example: with realm1Incomplete raised, this block sets "incomplete" on realm1Anim
            // and lowers the flag, so raising only the gate again later does nothing for realm 1.
            if (realm1Incomplete)
            {
              // The name must match a bool parameter in realm1Anim's controller; the flag is
              // cleared right after, so a request is applied once and never retried.
              realm1Anim.SetBool("incomplete", true);
              // Nothing in this class sets an animator parameter back to false, so once true it
              // stays true for this Animator.
              realm1Incomplete = false;
            }

            // Checked whether or not Incomplete was just applied, so realm 1 can end with both
            // parameters true; which state the marker then shows is up to its controller.
            if (realm1Active)
            {
              realm1Anim.SetBool("active", true);
              realm1Active = false;
            }

            // Example: realm1Active and realm1Complete both raised gives two SetBool calls in this
            // pass, active then complete, and both flags are false when Update returns.
            if (realm1Complete)
            {
              realm1Anim.SetBool("complete", true);
              realm1Complete = false;
            }

            // If realm2Anim is null and a realm 2 flag is raised, the exception ends Update here.
            // Realm 1's flags are already cleared, but updateRealmProgress stays true, so the same
            // failure repeats every frame.
            if (realm2Incomplete)
            {
              realm2Anim.SetBool("incomplete", true);
              realm2Incomplete = false;
            }

            if (realm2Active)
            {
              realm2Anim.SetBool("active", true);
              realm2Active = false;
            }

            if (realm2Complete)
            {
              realm2Anim.SetBool("complete", true);
              realm2Complete = false;
            }

            if (realm3Incomplete)
            {
              realm3Anim.SetBool("incomplete", true);
              realm3Incomplete = false;
            }

            if (realm3Active)
            {
              realm3Anim.SetBool("active", true);
              realm3Active = false;
            }

            if (realm3Complete)
            {
              realm3Anim.SetBool("complete", true);
              realm3Complete = false;
            }

            if (realm4Incomplete)
            {
              realm4Anim.SetBool("incomplete", true);
              realm4Incomplete = false;
            }

            if (realm4Active)
            {
              realm4Anim.SetBool("active", true);
              realm4Active = false;
            }

            if (realm4Complete)
            {
              realm4Anim.SetBool("complete", true);
              realm4Complete = false;
            }

            // Example: only realm5Incomplete raised means one SetBool call on realm5Anim in the
            // whole pass; every other realm with all flags false is untouched.
            if (realm5Incomplete)
            {
              realm5Anim.SetBool("incomplete", true);
              realm5Incomplete = false;
            }

            if (realm5Active)
            {
              realm5Anim.SetBool("active", true);
              realm5Active = false;
            }

            if (realm5Complete)
            {
              realm5Anim.SetBool("complete", true);
              realm5Complete = false;
            }

            if (realm6Incomplete)
            {
              realm6Anim.SetBool("incomplete", true);
              realm6Incomplete = false;
            }

            if (realm6Active)
            {
              realm6Anim.SetBool("active", true);
              realm6Active = false;
            }

            if (realm6Complete)
            {
              realm6Anim.SetBool("complete", true);
              realm6Complete = false;
            }

            // Raising realm7Active twice before the gate opens still gives one SetBool call,
            // because a flag is a bool, not a counter.
            if (realm7Incomplete)
            {
              realm7Anim.SetBool("incomplete", true);
              realm7Incomplete = false;
            }

            if (realm7Active)
            {
              realm7Anim.SetBool("active", true);
              realm7Active = false;
            }

            if (realm7Complete)
            {
              realm7Anim.SetBool("complete", true);
              realm7Complete = false;
            }

            if (realm8Incomplete)
            {
              realm8Anim.SetBool("incomplete", true);
              realm8Incomplete = false;
            }

            if (realm8Active)
            {
              realm8Anim.SetBool("active", true);
              realm8Active = false;
            }

            if (realm8Complete)
            {
              realm8Anim.SetBool("complete", true);
              realm8Complete = false;
            }

            // Raising a realm 9 flag without touching the gate does nothing yet; the flag stays
            // raised, possibly for many frames, until updateRealmProgress is set.
            if (realm9Incomplete)
            {
              realm9Anim.SetBool("incomplete", true);
              realm9Incomplete = false;
            }

            if (realm9Active)
            {
              realm9Anim.SetBool("active", true);
              realm9Active = false;
            }

            if (realm9Complete)
            {
              realm9Anim.SetBool("complete", true);
              realm9Complete = false;
            }

            if (realm10Incomplete)
            {
              realm10Anim.SetBool("incomplete", true);
              realm10Incomplete = false;
            }

            if (realm10Active)
            {
              realm10Anim.SetBool("active", true);
              realm10Active = false;
            }

            if (realm10Complete)
            {
              realm10Anim.SetBool("complete", true);
              realm10Complete = false;
            }

            // Requesting a state realm 11 already has is harmless: SetBool with true on a
            // parameter that is already true leaves it unchanged.
            if (realm11Incomplete)
            {
              realm11Anim.SetBool("incomplete", true);
              realm11Incomplete = false;
            }

            if (realm11Active)
            {
              realm11Anim.SetBool("active", true);
              realm11Active = false;
            }

            if (realm11Complete)
            {
              realm11Anim.SetBool("complete", true);
              realm11Complete = false;
            }

            if (realm12Incomplete)
            {
              realm12Anim.SetBool("incomplete", true);
              realm12Incomplete = false;
            }

            if (realm12Active)
            {
              realm12Anim.SetBool("active", true);
              realm12Active = false;
            }

            if (realm12Complete)
            {
              realm12Anim.SetBool("complete", true);
              realm12Complete = false;
            }

            // Each block must use the same number in its flag and its Animator; realm13Incomplete
            // driving any Animator but realm13Anim would move the wrong marker.
            if (realm13Incomplete)
            {
              realm13Anim.SetBool("incomplete", true);
              realm13Incomplete = false;
            }

            if (realm13Active)
            {
              realm13Anim.SetBool("active", true);
              realm13Active = false;
            }

            if (realm13Complete)
            {
              realm13Anim.SetBool("complete", true);
              realm13Complete = false;
            }

            if (realm14Incomplete)
            {
              realm14Anim.SetBool("incomplete", true);
              realm14Incomplete = false;
            }

            if (realm14Active)
            {
              realm14Anim.SetBool("active", true);
              realm14Active = false;
            }

            if (realm14Complete)
            {
              realm14Anim.SetBool("complete", true);
              realm14Complete = false;
            }

            // Example: realm15Incomplete and realm15Complete raised, realm15Active not, leaves
            // incomplete and complete true and active as it was before this pass.
            if (realm15Incomplete)
            {
              realm15Anim.SetBool("incomplete", true);
              realm15Incomplete = false;
            }

            if (realm15Active)
            {
              realm15Anim.SetBool("active", true);
              realm15Active = false;
            }

            if (realm15Complete)
            {
              realm15Anim.SetBool("complete", true);
              realm15Complete = false;
            }

            if (realm16Incomplete)
            {
              realm16Anim.SetBool("incomplete", true);
              realm16Incomplete = false;
            }

            if (realm16Active)
            {
              realm16Anim.SetBool("active", true);
              realm16Active = false;
            }

            if (realm16Complete)
            {
              realm16Anim.SetBool("complete", true);
              realm16Complete = false;
            }

            // Realm 17's flags are read after realms 1 to 16 in the same frame; the order only
            // shows when an earlier block throws and stops the pass.
            if (realm17Incomplete)
            {
              realm17Anim.SetBool("incomplete", true);
              realm17Incomplete = false;
            }

            if (realm17Active)
            {
              realm17Anim.SetBool("active", true);
              realm17Active = false;
            }

            if (realm17Complete)
            {
              realm17Anim.SetBool("complete", true);
              realm17Complete = false;
            }

            if (realm18Incomplete)
            {
              realm18Anim.SetBool("incomplete", true);
              realm18Incomplete = false;
            }

            if (realm18Active)
            {
              realm18Anim.SetBool("active", true);
              realm18Active = false;
            }

            if (realm18Complete)
            {
              realm18Anim.SetBool("complete", true);
              realm18Complete = false;
            }

            // A realm 19 flag raised after this Update returns, even in the same frame, waits for
            // the next time the gate is set, because the gate is lowered at the end of this pass.
            if (realm19Incomplete)
            {
              realm19Anim.SetBool("incomplete", true);
              realm19Incomplete = false;
            }

            if (realm19Active)
            {
              realm19Anim.SetBool("active", true);
              realm19Active = false;
            }

            if (realm19Complete)
            {
              realm19Anim.SetBool("complete", true);
              realm19Complete = false;
            }

            if (realm20Incomplete)
            {
              realm20Anim.SetBool("incomplete", true);
              realm20Incomplete = false;
            }

            if (realm20Active)
            {
              realm20Anim.SetBool("active", true);
              realm20Active = false;
            }

            if (realm20Complete)
            {
              realm20Anim.SetBool("complete", true);
              realm20Complete = false;
            }

            // A request can only add a parameter to realm21Anim, never remove one, so these flags
            // cannot move a realm back to an earlier state.
            if (realm21Incomplete)
            {
              realm21Anim.SetBool("incomplete", true);
              realm21Incomplete = false;
            }

            if (realm21Active)
            {
              realm21Anim.SetBool("active", true);
              realm21Active = false;
            }

            if (realm21Complete)
            {
              realm21Anim.SetBool("complete", true);
              realm21Complete = false;
            }

            if (realm22Incomplete)
            {
              realm22Anim.SetBool("incomplete", true);
              realm22Incomplete = false;
            }

            if (realm22Active)
            {
              realm22Anim.SetBool("active", true);
              realm22Active = false;
            }

            if (realm22Complete)
            {
              realm22Anim.SetBool("complete", true);
              realm22Complete = false;
            }

            // Example: the gate raised with all 84 flags false runs 84 bool tests, makes no
            // SetBool call, and just lowers the gate again.
            if (realm23Incomplete)
            {
              realm23Anim.SetBool("incomplete", true);
              realm23Incomplete = false;
            }

            if (realm23Active)
            {
              realm23Anim.SetBool("active", true);
              realm23Active = false;
            }

            if (realm23Complete)
            {
              realm23Anim.SetBool("complete", true);
              realm23Complete = false;
            }

            if (realm24Incomplete)
            {
              realm24Anim.SetBool("incomplete", true);
              realm24Incomplete = false;
            }

            if (realm24Active)
            {
              realm24Anim.SetBool("active", true);
              realm24Active = false;
            }

            if (realm24Complete)
            {
              realm24Anim.SetBool("complete", true);
              realm24Complete = false;
            }

            // realm25Anim and its three flags are touched only by these blocks and by Start; no
            // other realm's block reads or writes them.
            if (realm25Incomplete)
            {
              realm25Anim.SetBool("incomplete", true);
              realm25Incomplete = false;
            }

            if (realm25Active)
            {
              realm25Anim.SetBool("active", true);
              realm25Active = false;
            }

            if (realm25Complete)
            {
              realm25Anim.SetBool("complete", true);
              realm25Complete = false;
            }

            if (realm26Incomplete)
            {
              realm26Anim.SetBool("incomplete", true);
              realm26Incomplete = false;
            }

            if (realm26Active)
            {
              realm26Anim.SetBool("active", true);
              realm26Active = false;
            }

            if (realm26Complete)
            {
              realm26Anim.SetBool("complete", true);
              realm26Complete = false;
            }

            // Example: every flag of realm 27 raised together makes three SetBool calls on
            // realm27Anim, incomplete, active, complete, leaving all three parameters true.
            if (realm27Incomplete)
            {
              realm27Anim.SetBool("incomplete", true);
              realm27Incomplete = false;
            }

            if (realm27Active)
            {
              realm27Anim.SetBool("active", true);
              realm27Active = false;
            }

            if (realm27Complete)
            {
              realm27Anim.SetBool("complete", true);
              realm27Complete = false;
            }

            // Last realm: once these three checks pass, every raised flag has been applied and
            // cleared.
            if (realm28Incomplete)
            {
              realm28Anim.SetBool("incomplete", true);
              realm28Incomplete = false;
            }

            if (realm28Active)
            {
              realm28Anim.SetBool("active", true);
              realm28Active = false;
            }

            if (realm28Complete)
            {
              realm28Anim.SetBool("complete", true);
              realm28Complete = false;
            }
            
            // Lowered only after all 28 realms are processed. Any exception above leaves it
            // raised, so the next frame runs the whole pass again, skipping flags already cleared.
            updateRealmProgress = false;
        }
    }
}
