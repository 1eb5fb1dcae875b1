using UnityEngine;

/// <summary>
/// Hides its first numOfPowerUps children at start and shows them all once activateGroup is set.
/// </summary>
public class power_up_group_controls : MonoBehaviour 
{
    //Hide these variables in inspector, but still be accessible to other scripts
    [HideInInspector] public bool activateGroup;
    [HideInInspector] public int groupIndex;
    
    public int numOfPowerUps; 
    
    GameObject[] powerUps = new GameObject[3];

	// Use this for initialization
	void Start () 
    {
        // Resized to the inspector count; the object needs at least that many children or GetChild
        // throws.
        System.Array.Resize(ref powerUps, numOfPowerUps);

        for (groupIndex = 0; groupIndex < numOfPowerUps; groupIndex++)
        {
            // Children are taken in hierarchy order, so only the first numOfPowerUps are
            // controlled.
            powerUps[groupIndex] = transform.GetChild(groupIndex).gameObject;
            powerUps[groupIndex].SetActive(false);
        }
	}

	
	// Update is called once per frame
	void Update () 
    {
        if (activateGroup == true)
        {
            for (groupIndex = 0; groupIndex < numOfPowerUps; groupIndex++)
            {
                powerUps[groupIndex].SetActive(true);
            }

            // Reset so activation happens once per request.
            activateGroup = false;
        }
    }
}
