/*
 * Update loads LevelMainMenu once Time.time, counted from game start, passes two seconds; pause
 * separately sets next after three.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class unitylogo : MonoBehaviour {
	
	public bool next;

	public virtual IEnumerator pause(){
        yield return new WaitForSeconds(3);
        next = true;
    }
	public virtual void Update () {
	
		if(Time.time > 2) 
			Application.LoadLevel("LevelMainMenu");
	}
	
	public virtual void Main (){
	
	}
}
