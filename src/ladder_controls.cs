/*
 * Lets the hero climb a ladder while standing inside the ladder's 2D trigger. Trigger enter and
 * exit set heroInFrontOfLadder. About every 0.15 seconds, Update sets the hero's heroClimbing from
 * the game's GM_HeroDied flag and the hero's heroElgibleToClimb. When the hero leaves the trigger,
 * it sets climbStopped once.
 */
using System;
using UnityEngine;

[Serializable]
public class ladder_controls : MonoBehaviour
{
    [HideInInspector]
    public GameObject hero;

    [HideInInspector]
    public Transform heroTransform;

    [HideInInspector]
    public hero_lucas_scr heroControls;

    [HideInInspector]
    public GameObject _GM;

    [HideInInspector]
    public GameSetup gameSetupControls;

    [HideInInspector]
    public bool GM_HeroDied;

    [HideInInspector]
    public float fractionalUpdateTimer;

    [HideInInspector]
    public float intervalTime;

    [HideInInspector]
    public bool heroInFrontOfLadder;

    [HideInInspector]
    public bool climbInitiated;

    public void Start()
    {
        // heroControls stays null when no active hero_lucas is found, yet Update reads it as soon
        // as a hero-tagged collider enters, so the hero has to exist.
        if (GameObject.Find("hero_lucas"))
        {
            this.hero = GameObject.Find("hero_lucas");
            if (this.hero.activeInHierarchy)
            {
                this.heroTransform = this.hero.GetComponent<Transform>();
                this.heroControls = this.hero.GetComponent<hero_lucas_scr>();
            }
        }
        this._GM = GameObject.Find("_GM");
        this.gameSetupControls = this._GM.GetComponent<GameSetup>();
        this.fractionalUpdateTimer = 0f;
        this.intervalTime = 0.15f;
    }

    public void Update()
    {
        // Runs every frame, not on the interval, so leaving the trigger ends a climb on the next
        // frame; climbInitiated makes this fire once per climb.
        if (this.climbInitiated && !this.heroInFrontOfLadder)
        {
            this.heroControls.climbStopped = true;
            this.climbInitiated = false;
        }
        if (this.heroInFrontOfLadder)
        {
            // The timer counts up to 0.15 s and the check runs on the following frame, then the
            // timer resets; while the hero is outside it pauses but keeps its value.
            if (this.fractionalUpdateTimer < this.intervalTime)
            {
                this.fractionalUpdateTimer += Time.deltaTime;
            }
            else
            {
                this.GM_HeroDied = this.gameSetupControls.GM_HeroDied;
                if (!this.GM_HeroDied && this.heroControls.heroElgibleToClimb)
                {
                    if (!this.climbInitiated)
                    {
                        this.heroControls.climbStopped = false;
                        this.climbInitiated = true;
                    }
                    this.heroControls.heroClimbing = true;
                }
                else if (this.heroControls.heroClimbing)
                {
                    // Cleared only when the hero is dead or not eligible, and only if it was set.
                    this.heroControls.heroClimbing = false;
                }
                this.fractionalUpdateTimer = 0f;
            }
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("hero"))
        {
            this.heroInFrontOfLadder = true;
        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("hero"))
        {
            this.heroInFrontOfLadder = false;
        }
    }
}
