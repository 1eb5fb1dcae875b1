using UnityEngine;

[System.Serializable]
public class trigger_zone_controls : MonoBehaviour
{
	[HideInInspector] public SpriteRenderer spriteRenderer;
	[HideInInspector] public Color transparent;
	
	//PLATFORM REFERENCES
	public GameObject zoneToEnable;
	public GameObject zone1ToDisable;
	public GameObject zone2ToDisable;
	
	[HideInInspector] public zone_controls zoneToEnableControls;
	[HideInInspector] public zone_controls zone1ToDisableControls;
	[HideInInspector] public zone_controls zone2ToDisableControls;
	
	[HideInInspector] public bool zoneTriggerActivated;

	//PLATFORM COMPONENTS 
	void Start ()
	{
		//turn off rendered colour of the trigger
		spriteRenderer = renderer as SpriteRenderer;
		// Full transparency hides the trigger's sprite but keeps its renderer on, so visibility
		// callbacks still fire.
		transparent = new Color(1,1,1,0);
		spriteRenderer.color = transparent;
		
		//if a zone to enable is set, then we'll need to access its controls
		if(zoneToEnable) zoneToEnableControls = zoneToEnable.GetComponent(typeof(zone_controls)) as zone_controls;
		
		//if a zone to disable is set, then we'll need to access its controls
		if(zone1ToDisable) zone1ToDisableControls = zone1ToDisable.GetComponent(typeof(zone_controls)) as zone_controls;
		
		//if a zone to disable is set, then we'll need to access its controls
		if(zone2ToDisable) zone2ToDisableControls = zone2ToDisable.GetComponent(typeof(zone_controls)) as zone_controls;
	}
	
    //--------COLLISION HANDLER if trigger is visible, the player has entered camera bounds------
	void OnBecameVisible()
    {
		// The trigger acts only once. It only sets flags, and zone_controls does the switching in
		// its own next Update.
		if(!zoneTriggerActivated)
		{
			// Each controls field is filled in Start only if its object is assigned, and it is
			// used only under that same check.
			if(zone1ToDisable) zone1ToDisableControls.disableZone = true; 
			if(zone2ToDisable) zone2ToDisableControls.disableZone = true; 
			if(zoneToEnable) zoneToEnableControls.enableZone = true; 
			zoneTriggerActivated = true; 
		}
    }
}
