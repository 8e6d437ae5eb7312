/*
 * Component whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;

[System.Serializable]
public class transitionfromadstolevel : MonoBehaviour {

	public virtual void Start ()
	{
	
	}
	
	public virtual void Update ()
	{
	
	}
	
	public virtual void Main ()
	{
	
	}
}
