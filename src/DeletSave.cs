/*
 * While delet is true, deletes all PlayerPrefs keys on every frame, so any keys written in the
 * meantime are removed again.
 */
using System;
using UnityEngine;

[Serializable]
public class DeletSave : UnityEngine.MonoBehaviour
{
    public bool delet = false;
    public void Update()
    {
        if (this.delet)
        {
            UnityEngine.PlayerPrefs.DeleteAll();
        }
    }
}
