/*
 * Scrolls two side-by-side copies of a background prefab against the hero's horizontal movement,
 * making a parallax layer that repeats without end. Start spawns both copies next to each other
 * and caches the hero and camera transforms. Each frame, Update compares the hero's and this
 * object's x with the previous frame's values, slides section 0 by a smoothed share of the hero's
 * step, and keeps section 1 flush against it. When a section leaves view the two array slots trade
 * places, so the hidden copy jumps to the far side. With mirrorBgSections set, the rotation of one
 * section is also rewritten and rechecked on a timer.
 */
using System;
using UnityEngine;

[Serializable]
public class parallax_w_offset_scr : MonoBehaviour
{
    /// <summary>
    /// Chooses the Update branch that also rewrites section rotations; the scrolling is the same in
    /// both branches.
    /// </summary>
    public bool mirrorBgSections;

    [HideInInspector]
    public float cachedDeltaTime;

    [HideInInspector]
    private GameObject[] backgroundSections;

    public GameObject background;

    [HideInInspector]
    public GameObject background_0;

    [HideInInspector]
    public GameObject background_1;

    [HideInInspector]
    public GameObject swappedBackgroundSection;

    /// <summary>
    /// Scales the Lerp fraction. With smoothing 10 and a 0.02 s frame, a speed of 0.5 gives a
    /// fraction of 0.1, so a 1-unit hero step moves the background 0.1 units.
    /// </summary>
    public float backgroundSpeed;

    [HideInInspector]
    public bool parallaxEnabled;

    [HideInInspector]
    public float lastHeroX;

    [HideInInspector]
    public float lastCameraX;

    [HideInInspector]
    public float smoothing;

    [HideInInspector]
    public float delta;

    /// <summary>
    /// Smallest camera travel per frame, in world units, before the background scrolls, so hero
    /// moves that leave the camera still do not shift it.
    /// </summary>
    [HideInInspector]
    public float movementAllowance;

    [HideInInspector]
    public GameObject target;

    [HideInInspector]
    public Transform targetTransform;

    [HideInInspector]
    public Vector3 targetPosition;

    [HideInInspector]
    public Transform thisTransform;

    [HideInInspector]
    public Vector3 thisTransformPosition;

    [HideInInspector]
    public Transform bg0Transform;

    [HideInInspector]
    public Vector3 bg0TransformPosition;

    [HideInInspector]
    public Transform bg1Transform;

    [HideInInspector]
    public Vector3 bg1TransformPosition;

    [HideInInspector]
    public GameObject bg0temp;

    [HideInInspector]
    public GameObject bg1temp;

    [HideInInspector]
    public float normalOrientation;

    [HideInInspector]
    public float reverseOrientation;

    [HideInInspector]
    public float bg0_Orientation;

    [HideInInspector]
    public float bg1_Orientation;

    [HideInInspector]
    public float reverse;

    /// <summary>
    /// Set only by a rightward swap. Until then the rotation check repeats on a timer; after it,
    /// the check runs once more.
    /// </summary>
    [HideInInspector]
    public bool bgSectionsSwitched;

    [HideInInspector]
    public int x;

    [HideInInspector]
    public bool verifyPrecision;

    [HideInInspector]
    public float verificationTimer;

    [HideInInspector]
    public float timeToVerify;

    /// <summary>
    /// Distance to the left of this object's x at which section 0 is spawned.
    /// </summary>
    public float bgStartingOffset;

    public parallax_w_offset_scr()
    {
        // Allocates the two slots before Start fills them.
        backgroundSections = new GameObject[2];
    }

    public virtual void Start()
    {
        if (bgStartingOffset == 0) bgStartingOffset = 0;
        if (background)
        {
            backgroundSections[0] = (GameObject)UnityEngine.Object.Instantiate(background, new Vector3(transform.position.x - bgStartingOffset, 0, 0), Quaternion.identity);
            background_0 = backgroundSections[0];
            // Section 1 starts against section 0's right edge, using its rendered width. For
            // example, this object at x 10, offset 2 and a 20-unit-wide renderer put section 0 at
            // x 8 and section 1 at x 28; section 0 always spawns at y and z 0.
            backgroundSections[1] = (GameObject)UnityEngine.Object.Instantiate(background, new Vector3(background_0.transform.position.x + background_0.transform.renderer.bounds.size.x, background_0.transform.position.y, background_0.transform.position.z), Quaternion.identity);
            background_1 = backgroundSections[1];
        }
        // Placeholder until the first Update overwrites it with the real frame time.
        cachedDeltaTime = 0.02f;
        parallaxEnabled = true;
        // The hero is looked up by name only here; later frames read the cached transform.
        target = GameObject.Find("hero_lucas");
        targetTransform = (Transform)target.GetComponent(typeof(Transform));
        targetPosition = targetTransform.position;
        // Seeding the last positions with the current ones makes the first frame's deltas zero, so
        // nothing scrolls until something moves.
        lastHeroX = targetPosition.x;
        lastCameraX = transform.position.x;
        smoothing = 10;
        delta = 0;
        movementAllowance = 0.02f;
        thisTransform = (Transform)gameObject.GetComponent(typeof(Transform));
        thisTransformPosition = thisTransform.position;
        bg0Transform = (Transform)background_0.GetComponent(typeof(Transform));
        bg0TransformPosition = bg0Transform.position;
        bg1Transform = (Transform)background_1.GetComponent(typeof(Transform));
        bg1TransformPosition = bg1Transform.position;
        x = 0;
        if (mirrorBgSections)
        {
            verifyPrecision = true;
            verificationTimer = 0;
            timeToVerify = 1.25f;
            normalOrientation = 0;
            reverseOrientation = 180f;
            // Writes reverseOrientation into the y component of section 1's rotation quaternion
            // and keeps its other components.
            bg1Transform.rotation = new Quaternion(bg1Transform.rotation.x, reverseOrientation, bg1Transform.rotation.z, bg1Transform.rotation.w);
        }
    }

    public virtual void Update()
    {
        cachedDeltaTime = Time.deltaTime;
        if (mirrorBgSections)
        {
            if (!bgSectionsSwitched)
            {
                // Before the first rightward swap, the rotation check runs every timeToVerify
                // seconds (1.25 s) rather than every frame.
                verificationTimer += cachedDeltaTime;
                if (verificationTimer > timeToVerify)
                {
                    // A check rewrites only one section, and bg0 takes priority when both have a
                    // nonzero y component.
                    if (bg0Transform.rotation.y != 0)
                    {
                        bg0Transform.rotation = new Quaternion(bg0Transform.rotation.x, reverseOrientation, bg0Transform.rotation.z, bg0Transform.rotation.w);
                    }
                    else if (bg1Transform.rotation.y != 0)
                    {
                        bg1Transform.rotation = new Quaternion(bg1Transform.rotation.x, reverseOrientation, bg1Transform.rotation.z, bg1Transform.rotation.w);
                    }
                    verificationTimer = 0;
                }
            }
            else if (verifyPrecision)
            {
                // After a swap the same check runs once and verifyPrecision clears, so later
                // frames skip it.
                if (bg0Transform.rotation.y != 0)
                {
                    bg0Transform.rotation = new Quaternion(bg0Transform.rotation.x, reverseOrientation, bg0Transform.rotation.z, bg0Transform.rotation.w);
                }
                else if (bg1Transform.rotation.y != 0)
                {
                    bg1Transform.rotation = new Quaternion(bg1Transform.rotation.x, reverseOrientation, bg1Transform.rotation.z, bg1Transform.rotation.w);
                }
                verifyPrecision = false;
            }
            // This scrolling matches the non-mirrored branch, except that a rightward swap here
            // also sets bgSectionsSwitched.
            if (target && parallaxEnabled)
            {
                thisTransformPosition = thisTransform.position;
                targetPosition = targetTransform.position;
                bg0TransformPosition = background_0.transform.position;
                bg1TransformPosition = background_1.transform.position;
                // Scrolls only when the hero moved right this frame and the camera followed by at
                // least movementAllowance. For example, hero 5→5.3 with camera 3→3.25 gives a
                // delta of 0.3, but camera 3→3.01 scrolls nothing.
                if (targetPosition.x > lastHeroX && thisTransformPosition.x >= lastCameraX + movementAllowance)
                {
                    delta = targetPosition.x - lastHeroX;
                    if (background)
                    {
                        // Vector3.Lerp clamps its fraction to 0..1, so the section moves left by
                        // fraction × delta and never by more than delta.
                        bg0Transform.position = Vector3.Lerp(bg0TransformPosition, new Vector3(bg0TransformPosition.x - delta, bg0TransformPosition.y, bg0TransformPosition.z), smoothing * backgroundSpeed * cachedDeltaTime);
                        // Places section 1 against section 0's new right edge each frame, so no
                        // gap opens between them.
                        bg1Transform.position = new Vector3(bg0Transform.position.x + bg0Transform.renderer.bounds.size.x, bg0TransformPosition.y, bg0TransformPosition.z);
                        // When section 0 has scrolled off screen while section 1 shows, the slots
                        // swap. isVisible is true while any camera renders the object, including
                        // an editor scene view.
                        if (!background_0.renderer.isVisible && background_1.renderer.isVisible)
                        {
                            bg0temp = backgroundSections[0];
                            backgroundSections[0] = backgroundSections[1];
                            backgroundSections[1] = bg0temp;
                            background_0 = backgroundSections[0];
                            background_1 = backgroundSections[1];
                            bgSectionsSwitched = true;
                            bg0Transform = background_0.transform;
                            bg0TransformPosition = bg0Transform.position;
                            bg1Transform = background_1.transform;
                            bg1TransformPosition = bg1Transform.position;
                            // Moves the new section 1, which is the old hidden section 0, to just
                            // past the new section 0's right edge.
                            bg1Transform.position = new Vector3(bg0Transform.position.x + bg0Transform.renderer.bounds.size.x, bg0TransformPosition.y, bg0TransformPosition.z);
                        }
                    }
                }
                // Opposite of the rightward case: the hero moved left, the camera moved left by at
                // least movementAllowance, and the background slides right.
                if (targetPosition.x < lastHeroX && thisTransformPosition.x <= lastCameraX - movementAllowance)
                {
                    delta = lastHeroX - targetPosition.x;
                    if (background)
                    {
                        bg0Transform.position = Vector3.Lerp(bg0TransformPosition, new Vector3(bg0TransformPosition.x + delta, bg0TransformPosition.y, bg0TransformPosition.z), smoothing * backgroundSpeed * cachedDeltaTime);
                        bg1Transform.position = new Vector3(bg0Transform.position.x + bg0Transform.renderer.bounds.size.x, bg0TransformPosition.y, bg0TransformPosition.z);
                        // Here the swap fires when section 1 drops out of view on the right. The
                        // hidden copy becomes section 0 and is placed one width to the left of the
                        // visible one.
                        if (!background_1.renderer.isVisible && background_0.renderer.isVisible)
                        {
                            bg0temp = backgroundSections[0];
                            backgroundSections[0] = backgroundSections[1];
                            backgroundSections[1] = bg0temp;
                            background_0 = backgroundSections[0];
                            background_1 = backgroundSections[1];
                            bg0Transform = background_0.transform;
                            bg0TransformPosition = bg0Transform.position;
                            bg1Transform = background_1.transform;
                            bg1TransformPosition = bg1Transform.position;
                            bg0Transform.position = new Vector3(bg1TransformPosition.x - bg1Transform.renderer.bounds.size.x, bg1TransformPosition.y, bg1TransformPosition.z);
                        }
                    }
                }
                // Recorded on every frame the hero exists, even when nothing scrolled, so each
                // delta measures one frame's movement.
                lastCameraX = thisTransformPosition.x;
                lastHeroX = targetPosition.x;
            }
        }
        else if (target && parallaxEnabled)
        {
            // Same scroll-and-swap steps as the mirrored branch, without the rotation checks.
            thisTransformPosition = thisTransform.position;
            targetPosition = targetTransform.position;
            bg0TransformPosition = background_0.transform.position;
            bg1TransformPosition = background_1.transform.position;
            if (targetPosition.x > lastHeroX && thisTransformPosition.x >= lastCameraX + movementAllowance)
            {
                delta = targetPosition.x - lastHeroX;
                if (background)
                {
                    bg0Transform.position = Vector3.Lerp(bg0TransformPosition, new Vector3(bg0TransformPosition.x - delta, bg0TransformPosition.y, bg0TransformPosition.z), smoothing * backgroundSpeed * cachedDeltaTime);
                    bg1Transform.position = new Vector3(bg0Transform.position.x + bg0Transform.renderer.bounds.size.x, bg0TransformPosition.y, bg0TransformPosition.z);
                    if (!background_0.renderer.isVisible && background_1.renderer.isVisible)
                    {
                        bg0temp = backgroundSections[0];
                        backgroundSections[0] = backgroundSections[1];
                        backgroundSections[1] = bg0temp;
                        background_0 = backgroundSections[0];
                        background_1 = backgroundSections[1];
                        bg0Transform = background_0.transform;
                        bg0TransformPosition = bg0Transform.position;
                        bg1Transform = background_1.transform;
                        bg1TransformPosition = bg1Transform.position;
                        bg1Transform.position = new Vector3(bg0Transform.position.x + bg0Transform.renderer.bounds.size.x, bg0TransformPosition.y, bg0TransformPosition.z);
                    }
                }
            }
            if (targetPosition.x < lastHeroX && thisTransformPosition.x <= lastCameraX - movementAllowance)
            {
                delta = lastHeroX - targetPosition.x;
                if (background)
                {
                    bg0Transform.position = Vector3.Lerp(bg0TransformPosition, new Vector3(bg0TransformPosition.x + delta, bg0TransformPosition.y, bg0TransformPosition.z), smoothing * backgroundSpeed * cachedDeltaTime);
                    bg1Transform.position = new Vector3(bg0Transform.position.x + bg0Transform.renderer.bounds.size.x, bg0TransformPosition.y, bg0TransformPosition.z);
                    if (!background_1.renderer.isVisible && background_0.renderer.isVisible)
                    {
                        bg0temp = backgroundSections[0];
                        backgroundSections[0] = backgroundSections[1];
                        backgroundSections[1] = bg0temp;
                        background_0 = backgroundSections[0];
                        background_1 = backgroundSections[1];
                        bg0Transform = background_0.transform;
                        bg0TransformPosition = bg0Transform.position;
                        bg1Transform = background_1.transform;
                        bg1TransformPosition = bg1Transform.position;
                        bg0Transform.position = new Vector3(bg1TransformPosition.x - bg1Transform.renderer.bounds.size.x, bg1TransformPosition.y, bg1TransformPosition.z);
                    }
                }
            }
            lastCameraX = thisTransformPosition.x;
            lastHeroX = targetPosition.x;
        }
    }

    public virtual void Main()
    {
    }
}
