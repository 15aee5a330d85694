/*
 * Runs a loading screen. It resets game time, restarts background music when the MUSIC setting is
 * 0, and loads either Splash or PlayArea_Final in the background. Activation waits until a timed
 * counter fills the slider. A second coroutine loops three wheel objects through a cycle of one,
 * two, three, then none lit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading_Script : MonoBehaviour {

	AsyncOperation async;	
	public Slider SliderBar;
	float counter;

	public GameObject[] Wheel_Obj;

	// Use this for initialization
	void Start () {	

		Time.timeScale = 1;
		if (PlayerPrefs.GetInt ("MUSIC") == 0) {
			GameObject music = GameObject.Find ("SOUND");
			if (music) {
				music.GetComponent<Sound_Manager> ().BG_Play ();
			}
			if (Sound_Manager.instance) {
				Sound_Manager.instance.BG_Sound.volume = PlayerPrefs.GetFloat ("MUSIC_VOLUME")*0.6f;
			}
		}

		// A CHK_HOME of 1 sends the player to Splash, and the flag is cleared right after so the
		// next load goes to PlayArea_Final.
		if (PlayerPrefs.GetInt ("CHK_HOME") == 1) {
			async = Application.LoadLevelAsync ("Splash");
		}	else {		
			async = Application.LoadLevelAsync ("PlayArea_Final");			
		}

		PlayerPrefs.SetInt ("CHK_HOME", 0);

		StartCoroutine (LoadNewScene ());
		// Holding activation keeps the new scene from replacing this one before the counter
		// reaches 98.
		async.allowSceneActivation = false;

		StartCoroutine (Wheel_On_Off ());
	}

	// Update is called once per frame
	void Update () {	
		SliderBar.value = counter;	
	}

	IEnumerator LoadNewScene()
	{		
		// Each tick waits at least one frame, so at 60 frames per second the 98 ticks fill the bar
		// in about 1.6 seconds.
		yield return new WaitForSeconds (0.01f);
		counter++;
		if (counter >= 98) {
			async.allowSceneActivation = true;
			StopCoroutine (LoadNewScene ());
		} else {
			StartCoroutine (LoadNewScene ());
		}
	}

	IEnumerator Wheel_On_Off()
	{		
		yield return new WaitForSeconds (0.2f);
		Wheel_Obj [0].SetActive (true);
		Wheel_Obj [1].SetActive (false);
		Wheel_Obj [2].SetActive (false);

		yield return new WaitForSeconds (0.2f);
		Wheel_Obj [0].SetActive (true);
		Wheel_Obj [1].SetActive (true);
		Wheel_Obj [2].SetActive (false);

		yield return new WaitForSeconds (0.2f);
		Wheel_Obj [0].SetActive (true);
		Wheel_Obj [1].SetActive (true);
		Wheel_Obj [2].SetActive (true);

		yield return new WaitForSeconds (0.2f);
		Wheel_Obj [0].SetActive (false);
		Wheel_Obj [1].SetActive (false);
		Wheel_Obj [2].SetActive (false);

		// Starting a new copy repeats the 0.8-second cycle while this object stays active.
		StartCoroutine (Wheel_On_Off ());
	}
}
