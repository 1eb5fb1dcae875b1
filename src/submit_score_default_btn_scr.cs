/*
 * While the pointer is over this object, shows the submit-score highlighted button and hides the
 * main-menu one, both held by the leaderboards_scr on the leaderboards object.
 */
using System;
using UnityEngine;

[Serializable]
public class submit_score_default_btn_scr : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseOver()
    {
        ((leaderboards_scr)GameObject.Find("leaderboards").GetComponent(typeof(leaderboards_scr))).submitScoreHighlightedBtn.guiTexture.enabled = true;
        ((leaderboards_scr)GameObject.Find("leaderboards").GetComponent(typeof(leaderboards_scr))).mainMenuHighlightedBtn.guiTexture.enabled = false;
    }

    public virtual void Main()
    {
    }
}
