/*
 * An empty MonoBehaviour: Start and Main do nothing.
 */
using UnityEngine;

[System.Serializable]
public class moving_platform_scr : MonoBehaviour {
 public moving_platform_scr() {
}
 public void Start () {
	 }
 public void Main () {
	 }
}
