using System.Collections;
using UnityEngine;
 
/// <summary>
/// Fills the parking gauge while the truck stays inside the ParkingSpot trigger, and finishes the
/// level once the gauge is full. Hitching the trailer is what reveals the parking spot.
/// </summary>
public class TruckCollisionScript : MonoBehaviour
{
    public GameObject levelCompleteDialog;
    public GameObject levelCompleteAnimation;
    public GameObject controls;

    private UnityEngine.UI.Image parkingFiller;
    private GameObject parkingSpot;

    void Start()
    {
        // find the parkingFiller game object
        parkingFiller = GameObject.Find("ParkingFiller").GetComponent<UnityEngine.UI.Image>();
        
        parkingSpot = GameObject.Find("ParkingSpot");
        if (transform.name.Contains("Truck"))
        {
            Transform trailerTruck = GameObject.Find("TrailerTruck").transform;
            Transform trailer = trailerTruck.GetChild(1);
            // Child index 1 of TrailerTruck must be the trailer. The spot stays hidden until that
            // child is active.
            if (!trailer.gameObject.activeSelf)
            {
                parkingSpot.SetActive(false);
            }    
        }
    }

    void OnTriggerStay(Collider other) {
        // check if this object is the park spot
        if (other.transform.name.Equals("ParkingSpot")) {
            // increment parking filler
            parkingFiller.fillAmount += 0.2f * Time.deltaTime;

            if (parkingFiller.fillAmount >= 1) {

                // Removing the spot's collider is meant to stop further trigger stays, so the
                // completion steps do not repeat on later frames.
                Destroy(GameObject.Find("ParkingSpot").GetComponent<BoxCollider>());
                GameObject.FindWithTag("Truck").rigidbody.isKinematic = true;
                controls.SetActive(false);
                parkingFiller.gameObject.SetActive(false);
               
                // Both delays count from this moment: the animation appears at 1 s and the dialog
                // at 4.5 s.
                StartCoroutine(ShowLevelCompleteAnimation(1f)); 
                StartCoroutine(ShowLevelCompleteDialog(4.5f));
            }
        }
    }

    void OnTriggerExit(Collider other) {
        // check if this object is the park spot
        if (other.transform.name.Equals("ParkingSpot")) {
            // clear parking filler
            parkingFiller.fillAmount = 0;
        }
    }


    void OnCollisionEnter(Collision collision)
    {
        //Check if this is the entry point for the trailer
        if (collision.transform.name.Equals("TrailerCollider"))
        {
            Transform trailerTruck = GameObject.Find("TrailerTruck").transform;
            //Show the trailer on the back
            Transform trailer = trailerTruck.GetChild(1);
            // This relies on the same child index 1 that Start checks.
            trailer.gameObject.SetActive(true);
            //Remove the trailer that was called in
            collision.transform.root.gameObject.SetActive(false);
            //Show the parking spot
            parkingSpot.SetActive(true);
        }
    }

    IEnumerator ShowLevelCompleteAnimation(float delay) {
        yield return new WaitForSeconds(delay);
        levelCompleteAnimation.SetActive(true);
    }

    IEnumerator ShowLevelCompleteDialog(float delay) {
        yield return new WaitForSeconds(delay);
        levelCompleteDialog.SetActive(true);
    }
}
