/*
 * Slides this object back and forth along local X between its start and a point Distance away. A
 * looping coroutine switches the target every delay_Time seconds, and Update eases toward the
 * current target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
using UnityEngine.SceneManagement;

public class MoveObject : MonoBehaviour {

	float st, end;

	public bool right;

	bool Move = true;
	public float Distance = 20;

	public float delay_Time = 0.4f;
	public float Speed = 5f;

	public bool Left = true;

	// Use this for initialization
	void Start () {		

		st = transform.localPosition.x;

		// Left takes precedence: with it on, end lies Distance toward +X. Only when Left is off
		// and right is on does end lie toward -X, and with both off end stays 0.
		if (Left) {		
			end = transform.localPosition.x + Distance;
		}
		else if(right) {			
			end = transform.localPosition.x - Distance;
		}

		StartCoroutine (Delay_Move ());
	}
	void OnEnable()
	{
		StartCoroutine (Delay_Move ());
	}

	// Update is called once per frame
	void Update () {
		if (Move) {			
			// Each frame closes a fraction deltaTime*Speed of the remaining gap, about 8 percent
			// at Speed 5 and 60 fps, so the motion slows near the target.
			transform.localPosition = Vector3.Lerp (transform.localPosition, new Vector3 (st, transform.localPosition.y, transform.localPosition.z), Time.deltaTime*Speed);
		} else {
			transform.localPosition = Vector3.Lerp (transform.localPosition, new Vector3 (end, transform.localPosition.y, transform.localPosition.z), Time.deltaTime * Speed);
		}
	}

	IEnumerator Delay_Move()
	{		
		Move = false;
		yield return new WaitForSeconds (delay_Time);
		Move = true;
		yield return new WaitForSeconds (delay_Time);

		StartCoroutine (Delay_Move ());
	}
}
