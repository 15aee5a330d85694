/*
 * Keeps the first live Sound_Manager in instance and plays BG_Sound on request; a destroyed one
 * reads null, so the next scene's replaces it.
 */
using UnityEngine;

public class Sound_Manager : MonoBehaviour {

	public static Sound_Manager instance;
	public AudioSource BG_Sound;

	void Awake () {
		if (instance == null) {
			instance = this;
		}
	}

	public void BG_Play ()
	{
		BG_Sound.Play ();
	}
}
