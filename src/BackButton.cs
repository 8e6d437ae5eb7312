/*
 * Each frame while Escape is held, acts on the name of the object this sits on: MainmenuBack
 * quits, LevelLoad opens LevelMainMenu, LevelBackButton opens LevelLoad, and any other name does
 * nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class BackButton : UnityEngine.MonoBehaviour
{
    public void Update()
    {
        if ((this.gameObject.name == "MainmenuBack") && Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
        if ((this.gameObject.name == "LevelLoad") && Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("LevelMainMenu");
        }
        if ((this.gameObject.name == "LevelBackButton") && Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("LevelLoad");
        }
    }
}
