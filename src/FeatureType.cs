/*
 * Serializable enumeration of three feature kinds, storable in Unity-serialized fields.
 */
using UnityEngine;

[System.Serializable]
public enum FeatureType
{
Mountains, 
Hills, 
Plateaus
}
