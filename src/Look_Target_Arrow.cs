/*
 * Turns this object each frame to face the first bl_MiniMapItem found, rotating about the vertical
 * axis only. It also shows or hides Arrow by camera mode.
 */
using UnityEngine;

public class Look_Target_Arrow : MonoBehaviour {

	public Transform target_Point;
	public GameObject Arrow;

	public bool Camera_Obj;

	// Use this for initialization
	void Start () {			

	}

	// Update is called once per frame
	void Update () {
		// In TOP mode the arrow shows only when Camera_Obj is off; in other modes it shows only
		// when Camera_Obj is on.
		if (RCC_Camera.instance.cameraMode == RCC_Camera.CameraMode.TOP) {
			if (Camera_Obj) {
				Arrow.SetActive (false);
			} else {
				Arrow.SetActive (true);
			}
		} else {
			if (Camera_Obj) {
				Arrow.SetActive (true);
			} else {
				Arrow.SetActive (false);
			}
		}

		if (FindObjectOfType<bl_MiniMapItem> ()) {
			GameObject minimapObj = FindObjectOfType<bl_MiniMapItem> ().gameObject;			

			if (minimapObj) {	
				target_Point = minimapObj.transform;
			} 			
		}		
		if (target_Point) {						
			transform.LookAt (target_Point);
			// Keeping only the yaw holds the arrow level when the target sits higher or lower.
			transform.localEulerAngles = new Vector3 (0, transform.localEulerAngles.y, 0);
		}
	}
}
