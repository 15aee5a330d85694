using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Move_Hammer : MonoBehaviour {

	float st, end;

	public float value;

	public bool up;

	bool Move = true;
	public bool down = true;

	// Use this for initialization
	void Start () {		

		st = 90f;
		end = 270;

		StartCoroutine (Delay_Move ());
	}
	
	// Update is called once per frame
	void Update () {
		
		Debug.Log ("..."+transform.localEulerAngles.x);
		if (Move) {
			// Rotation is compared with localEulerAngles, whose pitch Unity reports only as 0 to 90 or
			// 270 to 360: past 90 it folds back, so a swing through 260 to 270 degrees reads 280 to 270.
			if (transform.localEulerAngles.x <= 80) {
				transform.Rotate (-value, 0, 0);
			}
		} else {			
			if (transform.localEulerAngles.x > 280 || transform.localEulerAngles.x < 270) {
				transform.Rotate (value, 0, 0);
			}
		}
	}

	/// <summary>
	/// Flips direction every three seconds, forever.
	/// </summary>
	IEnumerator Delay_Move()
	{		
		yield return new WaitForSeconds (3f);
		Move = !Move;

		yield return new WaitForSeconds (3f);
		Move = !Move;

		StartCoroutine (Delay_Move ());
	}
}
