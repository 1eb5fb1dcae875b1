using UnityEngine;

[System.Serializable]
public class zone_controls : MonoBehaviour
{
	public bool startDisabled;

	[HideInInspector] public bool enableZone;
	[HideInInspector] public bool disableZone;

	[HideInInspector] public int zoneIndex;
	[HideInInspector] public Transform zone;
	[HideInInspector] public GameObject zoneObj;
	
	/// <summary>
	/// The child count is taken once in Start, so children added or removed later are not covered
	/// by the loops.
	/// </summary>
	[HideInInspector] public int numOfZoneObjects;
	
	//PLATFORM COMPONENTS 
	void Start ()
	{
		zoneIndex = 0; 
		
		zone = GetComponent(typeof(Transform)) as Transform;
		
		//save the number of child objects in the zone
		numOfZoneObjects = zone.childCount;
		
		//disable zone
		if(startDisabled)
		{
			//disable all the child objects of hidden zone
			for(zoneIndex=0; zoneIndex<numOfZoneObjects; zoneIndex++)
			{
				zoneObj = zone.GetChild(zoneIndex).gameObject;
				zoneObj.SetActive(false);
			}
			
		}
	}
	
	//---if enabled, disable/enable all child objects of this parent zone
	void Update()
	{
		// If both flags are set in the same frame, enabling runs first, so the zone ends up
		// disabled.
		if(enableZone)
		{
			//enable all the child objects of hidden zone
			zoneIndex = 0; 
			// Only the direct children are switched; objects further down follow only through
			// their parents.
			for(zoneIndex=0; zoneIndex<numOfZoneObjects; zoneIndex++)
			{
				zoneObj = zone.GetChild(zoneIndex).gameObject;
				zoneObj.SetActive(true);
			}
			
			enableZone = false;
		}
		
		if(disableZone)
		{
			//disable all the child objects of hidden zone
			zoneIndex = 0; 
			for(zoneIndex=0; zoneIndex<numOfZoneObjects; zoneIndex++)
			{
				zoneObj = zone.GetChild(zoneIndex).gameObject;
				zoneObj.SetActive(false);
			}
			
			disableZone = false;
		}
	}
}
