/*
 * Reveals checkpoint objects one at a time. Start hides all but the first, and each
 * Next_Point_True call shows the next one and publishes its index to PlayArea.Current_Point.
 */
using UnityEngine;

public class LVL_Check_Points : MonoBehaviour {

	/// <summary>
	/// Only the first instance to run Start sets this.
	/// </summary>
	public static LVL_Check_Points instance;
	public GameObject[] CheckPoint_Obj;

	int Point_Index;

	// Use this for initialization
	void Start () {
		if (instance == null) {
			instance = this;
		}
		for (int k = 0; k < CheckPoint_Obj.Length; k++) {
			CheckPoint_Obj [k].SetActive (false);
		}
		Point_Index = 0;
		if (CheckPoint_Obj.Length > 0) {
			CheckPoint_Obj [Point_Index].SetActive (true);
		}
	}

	// Update is called once per frame
	void Update () {

	}

	public void Next_Point_True()
	{
		Point_Index++;
		// Past the last checkpoint nothing more is shown, but the index still grows and is still
		// published.
		if (Point_Index < CheckPoint_Obj.Length && CheckPoint_Obj.Length > 0) {
			CheckPoint_Obj [Point_Index].SetActive (true);
		}
		PlayArea.Current_Point = Point_Index;

	}
}
