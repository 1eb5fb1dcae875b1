/*
 * Arms the boss once, on the hero's first entry into this trigger. If the game manager reports the
 * realm cables collected, it sets the boss's activated flag. Otherwise it makes the boss sprite
 * fully transparent. Either way the trigger object then disables itself.
 */
using UnityEngine;
[System.Serializable]
public class boss_activation_controls : MonoBehaviour {
	[HideInInspector] public pope_boss_controls bossControls;
	[HideInInspector] public bool bossActivated;
	// Use this for initialization
	public virtual void Start () {
		bossControls = (pope_boss_controls)(GameObject.Find("pope_boss")).GetComponent(typeof(pope_boss_controls));
	}
	
	public virtual void OnTriggerEnter2D (Collider2D other) {
		if(!bossActivated && other.CompareTag("hero")){
			if(((GameSetup)(GameObject.Find("_GM")).GetComponent(typeof(GameSetup))).GM_RealmCablesCollected){
				bossControls.activated = true;
				bossActivated = true;
			}else{
				// The color is copied to a local, its alpha zeroed, then written back as a whole.
				var color = ((SpriteRenderer)(GameObject.Find("pope_boss")).GetComponent(typeof(SpriteRenderer))).color;
				color.a = 0;
				((SpriteRenderer)(GameObject.Find("pope_boss")).GetComponent(typeof(SpriteRenderer))).color = color;
			}
			gameObject.SetActive(false);
		}
	}
}
