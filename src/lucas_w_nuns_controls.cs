/*
 * Counts frame time from Start and, once more than four seconds have passed, sets the Animator's
 * "happy" bool and swaps isSurprised for isHappy; because the timer only runs while isSurprised is
 * true, the switch happens once.
 */
using System;

[Serializable]
public class lucas_w_nuns_controls : UnityEngine.MonoBehaviour
{
    [UnityEngine.HideInInspector]
    public float cachedDeltaTime;
    
    [UnityEngine.HideInInspector]
    public UnityEngine.Animator anim;
    
    [UnityEngine.HideInInspector]
    public bool isSurprised;
    
    [UnityEngine.HideInInspector]
    public bool isHappy;
    
    [UnityEngine.HideInInspector]
    public float timeSinceSurprised;
    
    public virtual void Start()
    {
        cachedDeltaTime = 0.02f;
        anim = (UnityEngine.Animator)this.GetComponent(typeof(UnityEngine.Animator));
        isSurprised = true;
        timeSinceSurprised = 0;
    }
    
    public virtual void Update()
    {
        cachedDeltaTime = UnityEngine.Time.deltaTime;
        if ((isSurprised))
        {
            timeSinceSurprised = timeSinceSurprised + cachedDeltaTime;
            // At 60 fps deltaTime is about 0.0167, so the sum first passes 4 on roughly frame 241.
            if ((timeSinceSurprised > 4))
            {
                anim.SetBool("happy", true);
                isSurprised = false;
                isHappy = true;
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
