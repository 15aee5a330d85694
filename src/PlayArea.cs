/*
 * Holds the play area's shared static state: checkpoint, points, time left, coins, completion and
 * game-over flags.
 */
using UnityEngine;

public class PlayArea : MonoBehaviour {

	public static int Current_Point;
	public static int Total_point;
	public static float timeLeft;
	public static int LVL_Coin;
	public static int CHK_LEVEL_Complete;
	public static int CHK_GameOver;
}
