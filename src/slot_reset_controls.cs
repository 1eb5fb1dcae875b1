/*
 * Resets or erases save data in PlayerPrefs in response to public boolean flags, each a one-shot
 * request that Update carries out and then clears. Four slots are handled, a, b, c and temp, and
 * resetting one writes its starting values under keys prefixed with the slot name and saves.
 * resetAllSlots fans out to the four slot flags within the same frame, and eraseAllSlots is
 * handled last, so it overrides any reset asked for in that frame.
 */
using System;
using UnityEngine;

[Serializable]
public class slot_reset_controls : MonoBehaviour
{
    /// <summary>
    /// Per-slot requests; being public and not hidden, they appear in the Inspector and can be
    /// ticked there while running.
    /// </summary>
    public bool resetSlotA;
    public bool resetSlotB;
    public bool resetSlotC;
    public bool resetSlotTemp;
    /// <summary>
    /// Expanded into the four per-slot requests at the top of Update, so every reset below runs in
    /// the same frame.
    /// </summary>
    public bool resetAllSlots;
    /// <summary>
    /// Removes every PlayerPrefs key, not only the slot keys written here.
    /// </summary>
    public bool eraseAllSlots;

    /// <summary>
    /// Order matters: the fan-out comes first, then the resets a, b, c and temp, then the erase.
    /// </summary>
    public virtual void Update()
    {
        if (this.resetAllSlots)
        {
            this.resetSlotA = true;
            this.resetSlotB = true;
            this.resetSlotC = true;
            this.resetSlotTemp = true;
            this.resetAllSlots = false;
        }
        if (this.resetSlotA)
        {
            // Every reset switches the active slot to temp, so a reset slot is never left active,
            // even if it was the one in use.
            PlayerPrefs.SetString("active slot", "temp");
            // Writing the realm key is what makes the slot loadable, since load_saved_game_scr
            // accepts only a slot whose "<slot> - current realm" key exists. A reset slot starts
            // in the hospital realm with score 0 and 3 lives.
            PlayerPrefs.SetString("a - current realm", "hospital");
            PlayerPrefs.SetInt("a - current score", 0);
            PlayerPrefs.SetInt("a - current lives", 3);
            // Intro flags use another key format, slot letter then hyphens with no spaces,
            // numbered 1 to 28; code that reads them must match this spelling exactly.
            PlayerPrefs.SetInt("a-intro-to-realm-1", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-2", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-3", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-4", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-5", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-6", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-7", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-8", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-9", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-10", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-11", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-12", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-13", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-14", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-15", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-16", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-17", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-18", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-19", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-20", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-21", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-22", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-23", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-24", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-25", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-26", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-27", 0);
            PlayerPrefs.SetInt("a-intro-to-realm-28", 0);
            // Flushes the new values to disk at once rather than waiting for the application to
            // quit.
            PlayerPrefs.Save();
            // Cleared after the write so each request causes exactly one reset.
            this.resetSlotA = false;
        }
        // Same values as slot a under the b prefix. With resetAllSlots, a, b, c and temp all reset
        // in one frame, and the active slot ends as temp.
        if (this.resetSlotB)
        {
            PlayerPrefs.SetString("active slot", "temp");
            PlayerPrefs.SetString("b - current realm", "hospital");
            PlayerPrefs.SetInt("b - current score", 0);
            PlayerPrefs.SetInt("b - current lives", 3);
            PlayerPrefs.SetInt("b-intro-to-realm-1", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-2", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-3", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-4", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-5", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-6", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-7", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-8", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-9", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-10", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-11", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-12", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-13", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-14", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-15", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-16", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-17", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-18", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-19", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-20", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-21", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-22", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-23", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-24", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-25", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-26", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-27", 0);
            PlayerPrefs.SetInt("b-intro-to-realm-28", 0);
            PlayerPrefs.Save();
            this.resetSlotB = false;
        }
        // Same values again under the c prefix.
        if (this.resetSlotC)
        {
            PlayerPrefs.SetString("active slot", "temp");
            PlayerPrefs.SetString("c - current realm", "hospital");
            PlayerPrefs.SetInt("c - current score", 0);
            PlayerPrefs.SetInt("c - current lives", 3);
            PlayerPrefs.SetInt("c-intro-to-realm-1", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-2", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-3", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-4", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-5", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-6", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-7", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-8", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-9", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-10", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-11", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-12", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-13", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-14", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-15", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-16", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-17", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-18", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-19", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-20", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-21", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-22", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-23", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-24", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-25", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-26", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-27", 0);
            PlayerPrefs.SetInt("c-intro-to-realm-28", 0);
            PlayerPrefs.Save();
            this.resetSlotC = false;
        }
        // The temp slot gets the same starting values; it is the slot load_saved_game_scr falls
        // back to on cancel.
        if (this.resetSlotTemp)
        {
            PlayerPrefs.SetString("active slot", "temp");
            PlayerPrefs.SetString("temp - current realm", "hospital");
            PlayerPrefs.SetInt("temp - current score", 0);
            PlayerPrefs.SetInt("temp - current lives", 3);
            PlayerPrefs.SetInt("temp-intro-to-realm-1", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-2", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-3", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-4", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-5", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-6", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-7", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-8", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-9", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-10", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-11", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-12", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-13", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-14", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-15", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-16", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-17", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-18", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-19", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-20", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-21", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-22", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-23", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-24", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-25", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-26", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-27", 0);
            PlayerPrefs.SetInt("temp-intro-to-realm-28", 0);
            PlayerPrefs.Save();
            this.resetSlotTemp = false;
        }
        // Checked after the resets, so when a reset and an erase are both asked for in one frame,
        // the reset values are written and saved, then removed by DeleteAll.
        if (!this.eraseAllSlots)
            return;
        // Afterwards no slot has a realm key and the active slot key is gone too, so the load
        // prompt accepts none of a, b or c until one is reset again.
        PlayerPrefs.DeleteAll();
        this.eraseAllSlots = false;
    }

    public virtual void Main()
    {
    }
}
