/*
 * Runs a three-bus picker. Start resets the static BusId to 1, and nextPress or prevPress step it
 * and show only that bus's model and specification panel. For buses 2 and 3 a PlayerPrefs flag
 * decides whether the lock overlay, LockSelection and price are shown. The unlock methods open
 * either a buy box or an insufficient-points box by comparing TOTAL_POINTS with 5000 or 8000. The
 * buy methods deduct that price, store the flag and hide the lock, and the back methods close
 * those boxes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusSelection2 : MonoBehaviour {
	/// <summary>
	/// Static, so the chosen id outlives this component and stays readable from other classes after
	/// LoadLevel moves on; Start resets it to 1.
	/// </summary>
	public static int BusId=1;
	public GameObject Bus1,Bus2,Bus3;
	public GameObject PreviousStop,NextStop;
	public Text pointstext;
	//Unlock
	public GameObject Bus2Unlock,Bus3Unlock;
	//Unlock Button
	public GameObject Bus2Box,Bus2BoxInSufficient,Bus3Box,Bus3BoxInSufficient;
	//Specification
	public GameObject Bus1_Specification,Bus2_Specification,Bus3_Specification;
	public GameObject LockSelection;

	public GameObject priceBus2,priceBus3;
	// Use this for initialization
	void Start () {
		BusId = 1;
		Debug.Log ("Level No:" + BusId);

		pointstext.text=""+PlayerPrefs.GetInt("TOTAL_POINTS");
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshed every frame, so a purchase's deduction shows without an explicit update.
		pointstext.text=""+PlayerPrefs.GetInt("TOTAL_POINTS");

	}
	public void nextPress()
	{
		BusId++;	 
		
		// Only landing on 2 or 3 changes the display; PreviousStop is hidden at 2 and NextStop
		// shown at 3.
		if (BusId == 2)
		{
			// GetInt gives 0 for a missing key, so a bus counts as locked until its flag is set to
			// 1.
			if (PlayerPrefs.GetInt ("Bus2Unlock") == 1) {
				Bus2Unlock.SetActive(false);
				LockSelection.SetActive(false);
				priceBus2.SetActive(false);
			}else
				{
				Bus2Unlock.SetActive(true);
				LockSelection.SetActive(true);
				priceBus2.SetActive(true);
				}
				Bus1_Specification.SetActive(false);
				Bus2_Specification.SetActive(true);
				Bus3_Specification.SetActive(false);
                Bus1.SetActive(false);
                Bus2.SetActive(true);
                Bus3.SetActive(false);
                PreviousStop.SetActive(false);
			}
			else if (BusId == 3)
			{
				// Hides bus 2's lock overlay and price left over from id 2.
				Bus2Unlock.SetActive(false);
				priceBus2.SetActive(false);
				if (PlayerPrefs.GetInt ("Bus3Unlock") == 1) {
					Bus3Unlock.SetActive(false);
					LockSelection.SetActive(false);
					priceBus3.SetActive(false);
				}
				else {
					Bus3Unlock.SetActive(true);
					LockSelection.SetActive(true);
					priceBus3.SetActive(true);
				}

				Bus1.SetActive(false);
				Bus2.SetActive(false);
				Bus3.SetActive(true);
				NextStop.SetActive(true);
				Bus1_Specification.SetActive(false);
				Bus2_Specification.SetActive(false);
				Bus3_Specification.SetActive(true);

			}
			Debug.Log ("Level No:" + BusId);
	}
	public void prevPress()
	{
		BusId--;
		// Bus 1 needs no unlock, so every lock overlay and both prices are hidden here.
		if (BusId == 1)
		{
			Bus1_Specification.SetActive(true);
			Bus2_Specification.SetActive(false);
			Bus3_Specification.SetActive(false);
            Bus1.SetActive(true);
            Bus2.SetActive(false);
            Bus3.SetActive(false);
            PreviousStop.SetActive(true);
            Bus2Unlock.SetActive(false);
            Bus3Unlock.SetActive(false);
            LockSelection.SetActive(false);
			priceBus2.SetActive(false);
			priceBus3.SetActive(false);
		}
		else if (BusId == 2) 
		{
			if (PlayerPrefs.GetInt ("Bus2Unlock") == 1) {
					Bus2Unlock.SetActive(false);
					LockSelection.SetActive(false);
					priceBus2.SetActive(false);
					// priceBus3 is hidden in both branches because stepping back from 3 would
					// otherwise leave it showing.
					priceBus3.SetActive(false);
				}
				else {
					Bus2Unlock.SetActive(true);
					LockSelection.SetActive(true);
					priceBus2.SetActive(true);
					priceBus3.SetActive(false);
				}
				Bus1_Specification.SetActive(false);
				Bus2_Specification.SetActive(true);
				Bus3_Specification.SetActive(false);
				Bus3Unlock.SetActive(false);
                Bus1.SetActive(false);
                Bus2.SetActive(true);
                Bus3.SetActive(false);
                NextStop.SetActive(false);
			}
			
			Debug.Log ("Level No:" + BusId);
	}
	public void backToMenu()
	{
		Application.LoadLevel ("MainMenu");

	}
	public void forward()
	{
		Application.LoadLevel ("LevelSelection");
	}
	public void unlock2()
	{
		// The thresholds match the prices the buy methods deduct; with 4999 points the
		// insufficient box opens instead.
		if (PlayerPrefs.GetInt ("TOTAL_POINTS") < 5000) {
			Bus2BoxInSufficient.SetActive(true);
		}
		else
			Bus2Box.SetActive (true);
	}
	public void unlock3()
	{
		if (PlayerPrefs.GetInt ("TOTAL_POINTS") < 8000) {
			Bus3BoxInSufficient.SetActive(true);
		}
		else
			Bus3Box.SetActive (true);
	}
	public void backBus2Insuffient()
	{
		Bus2BoxInSufficient.SetActive (false);
	}
	public void backBus3Insuffient()
	{
		Bus3BoxInSufficient.SetActive (false);
	}
	public void backBus2BuyBox()
	{
		Bus2Box.SetActive (false);
	}
	public void backBus3BuyBox()
	{
		Bus3Box.SetActive (false);
	}
	public void BuyBus2BuyBox()
	{
		// No balance check here; this relies on unlock2 having opened Bus2Box only at 5000 points
		// or more. With 6200 points, 1200 remain.
		PlayerPrefs.SetInt ("TOTAL_POINTS", PlayerPrefs.GetInt ("TOTAL_POINTS") - 5000);
		PlayerPrefs.SetInt ("Bus2Unlock", 1);
		Bus2Unlock.SetActive (false);
		LockSelection.SetActive(false);
		priceBus2.SetActive(false);


	}
	public void BuyBus3BuyBox()
	{
		PlayerPrefs.SetInt ("TOTAL_POINTS", PlayerPrefs.GetInt ("TOTAL_POINTS") - 8000);
		PlayerPrefs.SetInt ("Bus3Unlock", 1);
		Bus3Unlock.SetActive (false);
		LockSelection.SetActive(false);
		priceBus3.SetActive(false);

	}
}
