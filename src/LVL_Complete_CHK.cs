/*
 * Finishes a level once a car wheel stays inside this trigger through a countdown. Trigger events
 * set one flag per wheel tag. Update starts a one-second coroutine countdown while any flag is
 * set, and a wheel leaving resets it. The static counter holds 6 when idle and steps down from 5,
 * and at 0 it sets PlayArea.CHK_LEVEL_Complete to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LVL_Complete_CHK : MonoBehaviour {

	public static float counter = 6;
	int FL, FR, RL, RR;	

	// Use this for initialization
	void Start () {
		counter = 6;
		FL = 0;
		FR = 0;
		RL = 0;
		RR = 0;
	}

	// Update is called once per frame
	void Update () {	
		if (FL == 1 || FR == 1 || RL == 1 || RR == 1) {
			// A counter of 6 means no countdown is running, so only one is started.
			if (counter >= 6) {				
				counter = 5;
				StartCoroutine (LVL_COMP());				
			}
		}
		if (FL == 0 && FR == 0 && RL == 0 && RR == 0) {
			counter = 6;	
			StopAllCoroutines ();
		}

	}
		
	IEnumerator LVL_COMP()
	{
		Debug.Log ("Count" + counter);
		yield return new WaitForSeconds (1f);	
		// From 5, five ticks bring counter to 0, so a level completes about five seconds after a
		// wheel enters.
		if (counter <= 5) {
			counter--;
			if (counter <= 0) {
				StopCoroutine (LVL_COMP ());
				PlayArea.CHK_LEVEL_Complete = 1;
				Debug.Log ("Level... Completed....");
			} else {
				StartCoroutine (LVL_COMP ());
			}
		} else {
			StopCoroutine (LVL_COMP ());
			counter = 6;	
		}

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag ("FL_WHEEL")) {
			FL = 1;		
		}
		if (other.gameObject.CompareTag ("FR_WHEEL")) {
			FR = 1;		
		}
		if (other.gameObject.CompareTag ("RL_WHEEL")) {
			RL = 1;		
		}
		if (other.gameObject.CompareTag ("RR_WHEEL")) {
			RR = 1;		
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag ("FL_WHEEL")) {
			FL = 0;					
			// A single wheel leaving cancels the countdown even if others remain inside; Update
			// restarts it on the next frame while another flag is still 1.
			counter = 6;	
			StopAllCoroutines ();
		}
		if (other.gameObject.CompareTag ("FR_WHEEL")) {
			FR = 0;		
			counter = 6;	
			StopAllCoroutines ();
		}
		if (other.gameObject.CompareTag ("RL_WHEEL")) {
			RL = 0;		
			counter = 6;	
			StopAllCoroutines ();
		}
		if (other.gameObject.CompareTag ("RR_WHEEL")) {
			RR = 0;		
			counter = 6;
			StopAllCoroutines ();
		}
	}
}
