/*
 * Each frame, reports to the console which phase the first touch is in while it lies over the
 * assigned GUI texture.
 */
using UnityEngine;

public class TouchExample : MonoBehaviour {

    public GUITexture myImg;

    void Update() {
        // Checking touchCount first keeps GetTouch(0) from being called with no touches; only the
        // first touch is tested.
        if (Input.touchCount > 0 && myImg.HitTest(Input.GetTouch(0).position)) {
            // A touch has one phase per frame, so at most one message prints; Canceled prints
            // nothing.
            if (Input.GetTouch(0).phase == TouchPhase.Began) {
                print("Touch has began on image");
            }
            if (Input.GetTouch(0).phase == TouchPhase.Stationary) {
                print("Touch is on image");
            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                print("Touch is moving on image");
            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended) {
                print("Touch has been ended on image");
            }

        }
    }

}
