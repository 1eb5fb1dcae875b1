using System;
using UnityEngine;

[System.Serializable]
public class maze_doors_scr : MonoBehaviour
{
	public virtual void  Start (){
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	}

 public virtual void  Main (){
 }


 
}
