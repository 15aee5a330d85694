/*
 * Sets up the level stored under LVL_NO when the scene starts. It activates that level's track,
 * passes the track's checkpoint count to PlayArea, and sets a time limit and a random coin reward
 * for the level.
 */
using UnityEngine;

public class Level_Manager : MonoBehaviour {

	public Material[] Sky;

	public GameObject[] Lvl_Track;

	public GameObject Character_Obj;

	// Use this for initialization
	void Start () {
		LVL_Track_Enable ();
	}

	// Update is called once per frame
	void Update () {

	}

	void LVL_Track_Enable()
	{
		// Levels count from 1, so level 3 uses Lvl_Track[2].
		int Lvl = PlayerPrefs.GetInt ("LVL_NO");

		if (Lvl_Track [Lvl - 1] != null) {
			Lvl_Track [Lvl - 1].SetActive (true);

			PlayArea.Current_Point = 0;

			// Current_Point is reset to 0 first, then Total_point takes the length of the track's
			// checkpoint array.
			PlayArea.Total_point = Lvl_Track [Lvl - 1].GetComponent<LVL_Check_Points> ().CheckPoint_Obj.Length;

		}

		if (Lvl == 1) {			
			PlayArea.timeLeft = 75;
			// Random.Range with int arguments excludes the upper bound, so level 1 pays 250 to 299
			// coins.
			PlayArea.LVL_Coin = Random.Range (250, 300);
		}
		if (Lvl == 2) {			
			PlayArea.timeLeft = 85;
			PlayArea.LVL_Coin = Random.Range (370, 420);
		}
		if (Lvl == 3) {			
			PlayArea.timeLeft = 105;
			PlayArea.LVL_Coin = Random.Range (450, 530);
		}
		if (Lvl == 4) {		
			PlayArea.timeLeft = 115;
			PlayArea.LVL_Coin = Random.Range (550, 620);
			// Character_Obj is shown for levels 4, 5, 6, 8, 9 and 10, but not for 1 to 3 or 7; a
			// level outside 1 to 10 leaves timeLeft and LVL_Coin unchanged.
			Character_Obj.SetActive (true);
		}
		if (Lvl == 5) {			
			PlayArea.timeLeft = 115;
			PlayArea.LVL_Coin = Random.Range (650, 750);
			Character_Obj.SetActive (true);
		}
		if (Lvl == 6) {			
			PlayArea.timeLeft = 125;
			PlayArea.LVL_Coin = Random.Range (800, 920);
			Character_Obj.SetActive (true);
		}
		if (Lvl == 7) {			
			PlayArea.timeLeft = 130;
			PlayArea.LVL_Coin = Random.Range (925, 1050);
		}
		if (Lvl == 8) {			
			PlayArea.timeLeft = 150;
			PlayArea.LVL_Coin = Random.Range (1100, 1300);
			Character_Obj.SetActive (true);
		}
		if (Lvl == 9) {			
			PlayArea.timeLeft = 180;
			PlayArea.LVL_Coin = Random.Range (1320, 1500);
			Character_Obj.SetActive (true);
		}
		if (Lvl == 10) {			
			PlayArea.timeLeft = 180;
			PlayArea.LVL_Coin = Random.Range (1500, 1800);
			Character_Obj.SetActive (true);
		}
	}
}
