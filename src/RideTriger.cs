using DarkTonic.MasterAudio;
using System.Collections;
using UnityEngine;

public class RideTriger : MonoBehaviour
{
    public GameObject car;
    public bool havePeople;
    // Start is called before the first frame update
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // V rides only the car whose trigger holds the player; C is read by every instance.
        if (havePeople && Input.GetKeyDown(KeyCode.V))
        {
            // The fade calls DoRide by name on this object, so renaming that method breaks riding
            // silently.
            FadeEffect.DoFade(1, this.gameObject, "DoRide", 0);
            MasterAudio.PlaySound("Ride");
            
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            FadeEffect.DoFade(1, this.gameObject, "DoUnRide", 0);
            MasterAudio.PlaySound("Ride");
        }
    }
    void DoUnRide()
    {
        Hashtable h = new Hashtable();
        h.Add("RideCar", this);
   
        // Unlike DoRide, this checks for VehicleController before disabling it, so unriding a car
        // without one still posts UnRideCar.
        if (car.GetComponent<VehicleController>())
        {
            car.GetComponent<VehicleController>().isCanUse=false;

        }
        NotificationCenter.DefaultCenter.PostNotification(this, "UnRideCar", h);
    }
    void DoRide()
    {
      car.GetComponent<VehicleController>().isCanUse = true;
        Hashtable h = new Hashtable();
        h.Add("RideCar", this);
        NotificationCenter.DefaultCenter.PostNotification(this, "RideCar",h);
    }

    /// <summary>
    /// Any collider sets or clears the flag; with several overlapping, the first exit clears it.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        havePeople = true;
    }
    private void OnTriggerExit(Collider other)
    {
        havePeople = false;
    }
}
