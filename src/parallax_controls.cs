using System;
using UnityEngine;

[Serializable]
public class parallax_controls : MonoBehaviour
{
    public bool mirrorBgSections;

    [HideInInspector]
    public float cachedDeltaTime;

    [HideInInspector]
    private GameObject[] backgroundSections = new GameObject[2];

    public GameObject background;

    [HideInInspector]
    public GameObject background_0;

    [HideInInspector]
    public GameObject background_1;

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
    /// Builds two copies of the background, side by side, and caches the hero and transforms.
    /// </summary>
    public virtual void Start()
    {
        //Set up the initial background prefab
        //Check if the reference to the prefab is valid, create a gameobject copy of it
        if (background)
        {  
            backgroundSections[0] = (GameObject)Instantiate(background, new Vector3(transform.position.x, 0, 0), Quaternion.identity);
            background_0 = backgroundSections[0];
            //Set the second instance at right after the first prefab co-ords + width
            backgroundSections[1] = (GameObject)Instantiate(background, new Vector3(background_0.transform.position.x + background_0.transform.renderer.bounds.size.x,//First section's x position plus its width(aka horizontal)
																					background_0.transform.position.y,													//Same as above but with y position(aka vertical)
																					background_0.transform.position.z),												//Same as above but with z position(aka depth)
                                                            Quaternion.identity);
            background_1 = backgroundSections[1];
        }
        cachedDeltaTime = 0.02f;
        parallaxEnabled = true;
        // Needs an object named "hero_lucas" in the scene. A null background leaves background_0
        // and background_1 unset, so the transform lookups below throw.
        target = GameObject.Find("hero_lucas");
        targetTransform = target.GetComponent(typeof(Transform)) as Transform;
        targetPosition = targetTransform.position;
        lastHeroX = targetPosition.x;
        lastCameraX = transform.position.x;
        smoothing = 10;
        delta = 0;
        // The camera must move at least 0.01 units in a frame before the background moves, so tiny
        // jitters do not scroll it.
        movementAllowance = 0.01f;
        thisTransform = this.gameObject.GetComponent(typeof(Transform)) as Transform;
        thisTransformPosition = thisTransform.position;
        bg0Transform = background_0.GetComponent(typeof(Transform)) as Transform;
        bg0TransformPosition = bg0Transform.position;
        bg1Transform = background_1.GetComponent(typeof(Transform)) as Transform;
        bg1TransformPosition = bg1Transform.position;
        x = 0;
        // When mirroring, the second section is turned around so the pair reads as mirror images.
        if (mirrorBgSections == true)
        {
            verifyPrecision = true;
            verificationTimer = 0;
            timeToVerify = 1.25f;
            normalOrientation = 0;
            reverseOrientation = 180f;
            Quaternion tempRotation = bg1Transform.rotation;
            tempRotation.y = reverseOrientation;
            bg1Transform.rotation = tempRotation;
        }
    }

    /// <summary>
    /// Both branches do the same parallax. The mirrored branch also re-applies the section
    /// rotation, on a timer before the first swap and once right after it.
    /// </summary>
    public virtual void Update()
    {
        cachedDeltaTime = Time.deltaTime;
        if (mirrorBgSections == true)
        {
            if (bgSectionsSwitched == false)
            {
                verificationTimer += cachedDeltaTime;
                // Until the first swap, the orientation is re-applied every 1.25 seconds.
                if (verificationTimer > timeToVerify)
                {
                    if (bg0Transform.rotation.y != 0)
                    {
                        Quaternion tempRotation = bg0Transform.rotation;
                        tempRotation.y = reverseOrientation;
                        bg0Transform.rotation = tempRotation;
                    }
                    else
                    {
                        if (bg1Transform.rotation.y != 0)
                        {
                            Quaternion tempRotation = bg1Transform.rotation;
                            tempRotation.y = reverseOrientation;
                            bg1Transform.rotation = tempRotation;
                        }
                    }
                    verificationTimer = 0;
                }
            }
            else if (verifyPrecision == true)
            {
                // After the first swap, this runs once, because verifyPrecision is then cleared.
                if (bg0Transform.rotation.y != 0)
                {
                    Quaternion tempRotation = bg0Transform.rotation;
                    tempRotation.y = reverseOrientation;
                    bg0Transform.rotation = tempRotation;
                }
                else
                {
                    if (bg1Transform.rotation.y != 0)
                    {
                        Quaternion tempRotation = bg1Transform.rotation;
                        tempRotation.y = reverseOrientation;
                        bg1Transform.rotation = tempRotation;
                    }
                }
                verifyPrecision = false;
            }
            // Positions are re-read each frame because Lerp and the swaps move the sections
            // between frames.
            if (target && parallaxEnabled == true)
            {
                //Update the transform component for all transforms used
                thisTransformPosition = thisTransform.position;
                targetPosition = targetTransform.position;
                bg0TransformPosition = background_0.transform.position;
                bg1TransformPosition = background_1.transform.position;
                //Check from which direction we are approaching based on the change in object x position(left or right)
                //Prior to doing the leftwards movement adjustments, make sure that the delta is greater than the heroMovementAllowance to guarantee that the hero needs to be seen to move faster towards the target
                if (targetPosition.x > lastHeroX && thisTransformPosition.x >= lastCameraX + movementAllowance)
                {
                    // Example: the hero moved 0.3 units. With backgroundSpeed 0.5 and a frame time
                    // of 0.02, the Lerp factor is 10 * 0.5 * 0.02 = 0.1, so section 0 shifts 0.03
                    // units left.
                    delta = (targetPosition.x - lastHeroX);
                    if (background)
                    {
						//Mirrored Imaged Parallax
						bg0Transform.position = Vector3.Lerp(bg0TransformPosition,												//Background section 0's current position
															new Vector3(bg0TransformPosition.x - delta, 						//New position's X Position
																		bg0TransformPosition.y, 										//New position's Y Position
																		bg0TransformPosition.z),										//New position's Z Position
															smoothing * backgroundSpeed * cachedDeltaTime);							//Smoothness is applied for framerates that prevent 'jittery' results | Backgroundspeed & delta time used to make the speed respect the time axis
						// Section 1 is always rebuilt from section 0's new x, so the pair cannot
						// drift apart.
						bg1Transform.position = new Vector3(bg0Transform.position.x + bg0Transform.renderer.bounds.size.x,		//The next background sections position is calculated by adding the bg_sections_0 new position to it's bounds/size to calculate 
															bg0TransformPosition.y, 											//The next background section needs to respect the last background sections Y position while in motion
															bg0TransformPosition.z);											//The next background section needs to respect the last background sections Z position while in motion
                        // When section 0 leaves the view going right, the roles swap, and the old
                        // section 0 is moved to the right of the new one. The loop then repeats.
                        if (background_0.renderer.isVisible == false && background_1.renderer.isVisible == true)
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
                            bg1Transform.position = new Vector3(bg0Transform.position.x + bg0Transform.renderer.bounds.size.x, bg0TransformPosition.y, bg0TransformPosition.z);
                        }
                    }
                }
                // This is the leftward case. Here the background moves right by the hero's
                // leftward distance.
                if (targetPosition.x < lastHeroX && thisTransformPosition.x <= lastCameraX - movementAllowance)
                {
                    delta = (lastHeroX - targetPosition.x);
                    if (background)
                    {
					//Mirrored Image Parallax
					bg0Transform.position = Vector3.Lerp(bg0TransformPosition,												//Background section 0's current position
														new Vector3(bg0TransformPosition.x + delta,							//New position's X Position
																	bg0TransformPosition.y, 										//New position's Y Position
																	bg0TransformPosition.z),										//New position's Z Position
														smoothing * backgroundSpeed * cachedDeltaTime);							//Smoothness is applied for framerates that prevent 'jittery' results | Backgroundspeed & delta time used to make the speed respect the time axis
					bg1Transform.position = new Vector3(bg0Transform.position.x + bg0Transform.renderer.bounds.size.x,		//The next background sections position is calculated by adding the bg_sections_0 new position to it's bounds/size to calculate 
														bg0TransformPosition.y, 											//The next background section needs to respect the last background sections Y position while in motion
														bg0TransformPosition.z);											//The next background section needs to respect the last background sections Z position while in motion
                    // When section 1 leaves the view going left, the roles swap, and the new
                    // section 0 is placed one width to the left of section 1.
                    if (background_1.renderer.isVisible == false && background_0.renderer.isVisible == true)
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
                //Update last position variable to determine
                //the current background parallax movements on the
                //next update call
                lastCameraX = thisTransformPosition.x;
                // The last positions are stored even when no scroll happened, so the next delta
                // covers only one frame.
                lastHeroX = targetPosition.x;
            }
        }
        else
            if (target && parallaxEnabled == true)
            {
                //Update the transform component for all transforms used
                thisTransformPosition = thisTransform.position;
                targetPosition = targetTransform.position;
                bg0TransformPosition = background_0.transform.position;
                bg1TransformPosition = background_1.transform.position;
                //Check from which direction we are approaching based on the change in object x position(left or right)
                //Prior to doing the leftwards movement adjustments, make sure that the delta is greater than the heroMovementAllowance to guarantee that the hero needs to be seen to move faster towards the target
                if (targetPosition.x > lastHeroX && thisTransformPosition.x >= lastCameraX + movementAllowance)
                {
                    // Same rightward scroll as the mirrored branch, without any rotation checks.
                    delta = (targetPosition.x - lastHeroX);
                    if (background)
                    {
						bg0Transform.position = Vector3.Lerp(bg0TransformPosition,												//Background section 0's current position
															new Vector3(bg0TransformPosition.x - delta, 						//New position's X Position
																		bg0TransformPosition.y, 										//New position's Y Position
																		bg0TransformPosition.z),										//New position's Z Position
															smoothing * backgroundSpeed * cachedDeltaTime);							//Smoothness is applied for framerates that prevent 'jittery' results | Backgroundspeed & delta time used to make the speed respect the time axis
						bg1Transform.position = new Vector3(bg0Transform.position.x + bg0Transform.renderer.bounds.size.x,		//The next background sections position is calculated by adding the bg_sections_0 new position to it's bounds/size to calculate 
															bg0TransformPosition.y, 											//The next background section needs to respect the last background sections Y position while in motion
															bg0TransformPosition.z);											//The next background section needs to respect the last background sections Z position while in motion
                        // Swap so the hidden left section moves ahead to the right.
                        if (background_0.renderer.isVisible == false && background_1.renderer.isVisible == true)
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
                    delta = (lastHeroX - targetPosition.x);
                    if (background)
                    {
					bg0Transform.position = Vector3.Lerp(bg0TransformPosition,												//Background section 0's current position
														new Vector3(bg0TransformPosition.x + delta,							//New position's X Position
																	bg0TransformPosition.y, 										//New position's Y Position
																	bg0TransformPosition.z),										//New position's Z Position
														smoothing * backgroundSpeed * cachedDeltaTime);							//Smoothness is applied for framerates that prevent 'jittery' results | Backgroundspeed & delta time used to make the speed respect the time axis
					bg1Transform.position = new Vector3(bg0Transform.position.x + bg0Transform.renderer.bounds.size.x,		//The next background sections position is calculated by adding the bg_sections_0 new position to it's bounds/size to calculate 
														bg0TransformPosition.y, 											//The next background section needs to respect the last background sections Y position while in motion
														bg0TransformPosition.z);											//The next background section needs to respect the last background sections Z position while in motion
                    // Swap so the hidden right section moves behind to the left.
                    if (background_1.renderer.isVisible == false && background_0.renderer.isVisible == true)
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
                //Update last position variable to determine
                //the current background parallax movements on the
                //next update call
                lastCameraX = thisTransformPosition.x;
                lastHeroX = targetPosition.x;
            }
    }
		  public virtual void Main(){}
}
