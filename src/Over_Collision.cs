/*
 * Ends the game when a wheel or the car body touches this object, whether its collider is solid or
 * a trigger, by setting PlayArea.CHK_GameOver to 1.
 */
using UnityEngine;

public class Over_Collision : MonoBehaviour {

	// Use this for initialization
	void Start () {		
	}

	// Update is called once per frame
	void Update () {
	}

	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.CompareTag ("FL_WHEEL") || other.gameObject.CompareTag ("FR_WHEEL") || other.gameObject.CompareTag ("RL_WHEEL") || other.gameObject.CompareTag ("RR_WHEEL") || other.gameObject.CompareTag ("CAR_BODY")) {
			PlayArea.CHK_GameOver = 1;
		}
	}
	void OnTriggerEnter(Collider other)
	{
		// The same five-tag test is repeated here so the check also works when this collider is a
		// trigger.
		if (other.gameObject.CompareTag ("FL_WHEEL") || other.gameObject.CompareTag ("FR_WHEEL") || other.gameObject.CompareTag ("RL_WHEEL") || other.gameObject.CompareTag ("RR_WHEEL") || other.gameObject.CompareTag ("CAR_BODY")) {
			PlayArea.CHK_GameOver = 1;
		}
	}
}
