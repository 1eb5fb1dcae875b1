/*
 * Tells the group_to_respawn object to respawn its group when the hero enters this trigger
 * carrying a key. After each respawn it waits before accepting another.
 */
using UnityEngine;
[System.Serializable]
public class knight_respawn_controls : MonoBehaviour {
	[HideInInspector] public group_respawn_scr groupRespawnControls;
	[HideInInspector] public bool groupRespawned;
	[HideInInspector] public float timeSinceGroupRespawned;
	[HideInInspector] public float spawnDelay;
	[HideInInspector] public hero_lucas_scr heroControls;
	// Use this for initialization
	public virtual void Start () {
		groupRespawnControls = (group_respawn_scr)(GameObject.Find("group_to_respawn")).GetComponent(typeof(group_respawn_scr));
		timeSinceGroupRespawned = 0;
		spawnDelay = 7.0f;
		heroControls = (hero_lucas_scr)(GameObject.Find("hero_lucas")).GetComponent(typeof(hero_lucas_scr));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(groupRespawned){
			timeSinceGroupRespawned += Time.deltaTime;
			// The cooldown lasts seven seconds of scaled time. After that, a new entry with the
			// key can trigger another respawn.
			if(timeSinceGroupRespawned > spawnDelay){
				timeSinceGroupRespawned = 0;
				groupRespawned = false;
			}
		}
	}

	public virtual void OnTriggerEnter2D (Collider2D other) {
		if(!groupRespawned && other.CompareTag("hero") && heroControls.carryingKey){
			groupRespawnControls.respawnGroup = true;
			groupRespawned = true; 
		}
	}
}
