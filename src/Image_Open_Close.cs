/*
 * Pulses the alpha of a RawImage, or of a Text when RAW_IMG is off and TXT is on, every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using InTouchInteractive;
using PathologicalGames;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class Image_Open_Close : MonoBehaviour {

    public bool TXT;
    public bool RAW_IMG = true;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha rises from 0 to 1 over one second and falls back over the next, so at time 1.5 it
		// is 0.5.
		float alpha = Mathf.PingPong (Time.time, 1.0f);
		if (RAW_IMG) {
			GetComponent<RawImage> ().color = new Color (255, 255, 255, alpha);
		} else if (TXT) {
			GetComponent<Text> ().color = new Color (255, 0, 0, alpha);
		}


	}
}
