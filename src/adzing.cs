/*
 * Shows a Unity ad at most once per arming. The flag starts set, and entering a trigger whose
 * collider is tagged TruckBody2 through TruckBody7 sets it again. Update retries every frame until
 * an ad is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class adzing : MonoBehaviour
{
    /// <summary>
    /// Starts true, so the first ad that becomes ready after this object starts is shown even
    /// without any trigger.
    /// </summary>
    bool armed = true;

    // Use this for initialization
    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }

    // Update is called once per frame
    void Update()
    {
        // Polling each frame means an arming that happened while no ad was ready still shows one
        // once the ad becomes ready.
        showAdIfArmed();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "TruckBody2")
        {
            armed = true;
            showAdIfArmed();    
        }

        if (other.gameObject.tag == "TruckBody3")
        {
            armed = true;
            showAdIfArmed();
        }

        if (other.gameObject.tag == "TruckBody4")
        {
            armed = true;
            showAdIfArmed();
        }

        if (other.gameObject.tag == "TruckBody5")
        {
            armed = true;
            showAdIfArmed();
        }
        if (other.gameObject.tag == "TruckBody6")
        {
            armed = true;
            showAdIfArmed();
        }
        if (other.gameObject.tag == "TruckBody7")
        {
            armed = true;
            showAdIfArmed();
        }
        
    }

    void showAdIfArmed() {
        if (armed == true)
            if (Advertisement.isReady())
            {
                Advertisement.Show();
                // Cleared only after Show is called, so when no ad is ready the flag stays set for
                // the next frame's retry.
                armed = false;
            }
    }
}
