/*
 * Bobs this object vertically between its start height and a point value units below or above it,
 * reversing every second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Move_Pole : MonoBehaviour {

	float st, end;

	public float value;

	public bool up;

	bool Move = true;
	public bool down = true;

	// Use this for initialization
	void Start () {		

		st = transform.localPosition.y;

		// down takes precedence over up; with both off, end stays 0 as an absolute local height.
		if (down) {
			end = transform.localPosition.y - value;
		} else if(up) {			
			end = transform.localPosition.y + value;
		}

		StartCoroutine (Delay_Move ());
	}
	
	// Update is called once per frame
	void Update () {
		if (Move) {			
			// A fixed factor of 0.1 covers a tenth of the remaining gap per frame, so the pace
			// follows the frame rate.
			transform.localPosition = Vector3.Lerp (transform.localPosition, new Vector3 (transform.localPosition.x,st, transform.localPosition.z), 0.1f);
		} else {
			transform.localPosition = Vector3.Lerp (transform.localPosition, new Vector3 (transform.localPosition.x, end, transform.localPosition.z), 0.1f);
		}
	}

	IEnumerator Delay_Move()
	{		
		yield return new WaitForSeconds (1f);
		// Move starts true, so the object holds at its start for the first second.
		Move = !Move;

		yield return new WaitForSeconds (1f);
		Move = !Move;

		StartCoroutine (Delay_Move ());
	}
}
