/*
 * Empty component; its only method is Main, which Unity never calls, so it adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class CarSlipPrefab : MonoBehaviour {

	public virtual void Main ()
	{
	
	}
}
