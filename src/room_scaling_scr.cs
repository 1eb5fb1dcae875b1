/*
 * A component with no behaviour: its one method is empty.
 */
using UnityEngine;

[System.Serializable]
public class room_scaling_scr : MonoBehaviour
{
	public virtual void Main ()
	{
		
	}
}
