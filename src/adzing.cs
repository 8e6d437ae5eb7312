using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows one ad per arming. It starts armed, and a truck tagged TruckBody2 to TruckBody7 entering
/// the trigger re-arms it.
/// </summary>
public class adzing : MonoBehaviour
{
    bool Showwing = true;

    // Use this for initialization
    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }

    // Update is called once per frame
    void Update()
    {
        // Polling each frame lets an armed ad show once it becomes ready after the trigger.
        adsmec();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "TruckBody2")
        {
            Showwing = true;
            adsmec();    
        }

        if (other.gameObject.tag == "TruckBody3")
        {
            Showwing = true;
            adsmec();
        }

        if (other.gameObject.tag == "TruckBody4")
        {
            Showwing = true;
            adsmec();
        }

        if (other.gameObject.tag == "TruckBody5")
        {
            Showwing = true;
            adsmec();
        }
        if (other.gameObject.tag == "TruckBody6")
        {
            Showwing = true;
            adsmec();
        }
        if (other.gameObject.tag == "TruckBody7")
        {
            Showwing = true;
            adsmec();
        }
        
    }

    void adsmec() {
        if (Showwing == true)
            if (Advertisement.isReady())
            {
                Advertisement.Show();
                // Disarms after one show, so polling does not repeat it.
                Showwing = false;
            }
    }
}
