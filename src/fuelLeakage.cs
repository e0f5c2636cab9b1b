using UnityEngine;
using UnityEngine.UI;

public class fuelLeakage : MonoBehaviour {

	public GameObject gameOverDialog;
	public Image fullFuel;
	public Image leakageWarning;
	public float speed = .04f;
	int count=-1;
	bool canWarn = true;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Fuel drains on every 51st frame, scaled by that frame's deltaTime. At 60 fps with speed
		// 0.04, that is about 0.0008 fill per second.
		if(count == 50){
			LeakFuelContinously ();
			count=-1;
		}
		count++;
	}
	void LeakFuelContinously(){
		fullFuel.fillAmount -= speed*Time.deltaTime;
		// canWarn lets the warning play once per component lifetime. refillFuel does not reset it.
		if(fullFuel.fillAmount <= 0.3 && canWarn){
			canWarn = false;
			leakageWarning.gameObject.SetActive(true);
			leakageWarning.GetComponent<Animation>().Play("fuelLeakageAnim");
			Invoke("disableWarning",5f);
		}
		// fillAmount clamps at 0, so this fires on every later leak call.
		if(fullFuel.fillAmount <= 0){
			
			
			gameOverDialog.SetActive(true);
			
		}
	}

	void disableWarning(){
		leakageWarning.gameObject.SetActive(false);
	}
	public void refillFuel(){
		fullFuel.fillAmount = 1f;

	}
}
