/*
 * Spawns a copy of cubee at the position and rotation of poss when a touch hits this object's
 * GUITexture. This happens only on an object named centre, and at most once per reloadTime
 * seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class touchrocket : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject cubee;
    private UnityEngine.GUITexture gui;
    private UnityEngine.Rect defaultRect;
    private UnityEngine.Vector2 guiTouchOffset;
    /// <summary>
    /// Starting at -10 lets the first touch fire at once.
    /// </summary>
    private float lastShot = -10.0f;
    public float reloadTime = 0.2f;
    public UnityEngine.Transform poss;

    public void Start()
    {
        this.gui = (UnityEngine.GUITexture)this.GetComponent(typeof(UnityEngine.GUITexture));
        this.defaultRect = this.gui.pixelInset;
        this.guiTouchOffset.x = this.defaultRect.width * 0.5f;
        this.guiTouchOffset.y = this.defaultRect.height * 0.5f;
    }

    public void Update()
    {
        for (int i = 0; i < UnityEngine.Input.touchCount; i++)
        {
			UnityEngine.Touch touch = UnityEngine.Input.GetTouch(i);
            if (this.gui.HitTest(touch.position) && this.gameObject.name == "centre" && UnityEngine.Time.time > this.reloadTime + this.lastShot)
            {
                // lastShot is updated straight away, so any other touches in the same frame fail
                // the reload check and at most one copy spawns per frame.
                UnityEngine.Object.Instantiate(this.cubee, this.poss.transform.position, this.poss.transform.rotation);
                this.lastShot = UnityEngine.Time.time;
            }
        }
    }
}
