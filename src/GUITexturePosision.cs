using UnityEngine;

[System.Serializable]
public class GUITexturePosision : MonoBehaviour {

	public Rect pixelInset ;

	// Update is called once per frame
	public virtual void Update ()
	{
		// Rebuilt every frame so the texture follows screen resizes, shifted 7 pixels left.
		guiTexture.pixelInset =  new Rect (-7 , 0 , Screen.width ,Screen.height);
	}
	
	public virtual void Main ()
	{
	
	}
}
