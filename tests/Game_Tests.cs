using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state: one test at a time, each on a fresh scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Game_Tests {

	/// <summary>
	/// Each frame is 0.25 s, so four frames make one simulated second.
	/// </summary>
	static void Frames (int count) {
		for (int k = 0; k < count; k++) Engine.Frame (0.25f);
	}

	static bool[] Active (GameObject[] objs) { return objs.Select (o => o.activeSelf).ToArray (); }

	/// <summary>
	/// Sets the level before Play_Scene is built and clears the completion and game-over flags left
	/// by earlier tests; the first of the two frames runs every Start.
	/// </summary>
	static Play_Scene Play (int lvl) {
		PlayerPrefs.SetInt ("LVL_NO", lvl);
		PlayArea.CHK_LEVEL_Complete = PlayArea.CHK_GameOver = 0;
		var play = new Play_Scene ();
		Frames (2);
		return play;
	}

	[Fact]
	public void Loading_Screen_Plays_Music_Lights_Wheels_And_Loads_Play_Area_When_Bar_Fills () {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetFloat ("MUSIC_VOLUME", 0.5f);
		var loading = new Loading_Scene ();
		Frames (3);
		// After three frames, 0.75 s, the first two wheel markers are lit.
		Assert.Equal (new[] { true, true, false }, Active (loading.Wheel_Obj));
		// After 98 frames the bar reads 96 and the scene is still Loading; the 99th frame switches
		// to the play area with the music playing.
		Frames (95);
		Assert.Equal ("Loading", Application.loadedLevelName);
		Assert.Equal (96, loading.Bar.value);
		Frames (1);
		Assert.Equal ("PlayArea_Final", Application.loadedLevelName);
		Assert.True (loading.Music.isPlaying);
		Assert.Equal (0.3f, loading.Music.volume, 3);
	}

	[Fact]
	public void Home_Flag_Loads_Splash_Once_And_Music_Off_Stays_Silent () {
		PlayerPrefs.DeleteAll ();
		// CHK_HOME=1 sends loading to Splash and is cleared back to 0, while MUSIC=1 keeps the
		// music off.
		PlayerPrefs.SetInt ("CHK_HOME", 1);
		PlayerPrefs.SetInt ("MUSIC", 1);
		var loading = new Loading_Scene ();
		Frames (99);
		Assert.Equal ("Splash", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("CHK_HOME"));
		Assert.False (loading.Music.isPlaying);
	}

	[Fact]
	public void Level_Set_Up_Enables_Its_Track_Time_Coins_And_Points () {
		var play = Play (3);
		// Level 3 activates only track index 2 and sets 105 s, a coin count from 450 to 529 and
		// three points, with the character hidden.
		Assert.Equal (new[] { false, false, true, false, false, false, false, false, false, false }, Active (play.Lvl_Track));
		Assert.Equal (105, PlayArea.timeLeft);
		Assert.InRange (PlayArea.LVL_Coin, 450, 529);
		Assert.Equal (3, PlayArea.Total_point);
		Assert.False (play.Character_Obj.activeSelf);
	}

	[Fact]
	public void Character_Shows_On_Its_Levels () {
		// Level 4 gives 115 s and shows the character.
		var play = Play (4);
		Assert.Equal (115, PlayArea.timeLeft);
		Assert.True (play.Character_Obj.activeSelf);
	}

	[Fact]
	public void Checkpoints_Open_In_Order_And_The_Last_Still_Counts () {
		// Track index 2 belongs to level 3.
		var points = Play (3).Lvl_Track [2].GetComponent<LVL_Check_Points> ();
		Assert.Equal (new[] { true, false, false }, Active (points.CheckPoint_Obj));
		// Each call activates the next checkpoint and raises Current_Point; the third call, with
		// no checkpoint after it, still counts.
		points.Next_Point_True ();
		Assert.Equal (new[] { true, true, false }, Active (points.CheckPoint_Obj));
		Assert.Equal (1, PlayArea.Current_Point);
		points.Next_Point_True ();
		points.Next_Point_True ();
		Assert.Equal (3, PlayArea.Current_Point);
	}

	[Fact]
	public void Parking_Completes_The_Level_After_Five_Seconds () {
		var play = Play (1);
		Play_Scene.Contact (play.Zone, "OnTriggerEnter", play.Wheels [0]);
		// Twenty frames are 5 s and the level is not yet complete; the 21st frame completes it.
		Frames (20);
		Assert.Equal (0, PlayArea.CHK_LEVEL_Complete);
		Frames (1);
		Assert.Equal (1, PlayArea.CHK_LEVEL_Complete);
	}

	[Fact]
	public void A_Wheel_Leaving_The_Zone_Resets_The_Countdown () {
		var play = Play (1);
		Play_Scene.Contact (play.Zone, "OnTriggerEnter", play.Wheels [2]);
		Frames (12);
		// Leaving after 3 s stops the countdown: 3 s later the counter reads 6 and the level is
		// still incomplete.
		Play_Scene.Contact (play.Zone, "OnTriggerExit", play.Wheels [2]);
		Frames (12);
		Assert.Equal (6, LVL_Complete_CHK.counter);
		Assert.Equal (0, PlayArea.CHK_LEVEL_Complete);
		// Out and back in while another wheel stays: the old countdown stops, the new one takes 5 s.
		Play_Scene.Contact (play.Zone, "OnTriggerEnter", play.Wheels [0]);
		Play_Scene.Contact (play.Zone, "OnTriggerEnter", play.Wheels [2]);
		Frames (2);
		Play_Scene.Contact (play.Zone, "OnTriggerExit", play.Wheels [2]);
		Play_Scene.Contact (play.Zone, "OnTriggerEnter", play.Wheels [2]);
		Frames (20);
		// The first entry was 22 frames (5.5 s) ago, past the 21 frames completion took above, so
		// a flag still at 0 shows that countdown was stopped.
		Assert.Equal (1, LVL_Complete_CHK.counter);
		Assert.Equal (0, PlayArea.CHK_LEVEL_Complete);
	}

	[Fact]
	public void A_Hazard_Touched_Ends_The_Game () {
		var play = Play (1);
		// A body collision on the hammer and a wheel trigger on the pole each set CHK_GameOver; it
		// is cleared in between so the second check counts on its own.
		Play_Scene.Contact (play.Hammer.gameObject, "OnCollisionEnter", play.Body);
		Assert.Equal (1, PlayArea.CHK_GameOver);
		PlayArea.CHK_GameOver = 0;
		Play_Scene.Contact (play.Pole.gameObject, "OnTriggerEnter", play.Wheels [3]);
		Assert.Equal (1, PlayArea.CHK_GameOver);
	}

	[Fact]
	public void Other_Tags_Neither_Park_Nor_End_The_Game () {
		var play = Play (1);
		// A part tagged CONE reaches the zone and the block both ways; the counter keeps 6 and no
		// game over follows.
		var cone = Play_Scene.Car_Part ("CONE");
		Play_Scene.Contact (play.Zone, "OnTriggerEnter", cone);
		Play_Scene.Contact (play.Block.gameObject, "OnCollisionEnter", cone);
		Play_Scene.Contact (play.Block.gameObject, "OnTriggerEnter", cone);
		Frames (1);
		Assert.Equal (6, LVL_Complete_CHK.counter);
		Assert.Equal (0, PlayArea.CHK_GameOver);
	}

	[Fact]
	public void Target_Arrow_Shows_Per_Camera_Mode_And_Turns_To_The_Minimap_Item () {
		var play = Play (1);
		Assert.True (play.Camera_Arrow.Arrow.activeSelf);
		Assert.False (play.Top_Arrow.Arrow.activeSelf);
		// Switching to TOP swaps the arrows; the top arrow at the origin faces the target at (10,
		// 0, 0), atan2(10, 0) = 90 degrees.
		play.Camera.cameraMode = RCC_Camera.CameraMode.TOP;
		Frames (1);
		Assert.False (play.Camera_Arrow.Arrow.activeSelf);
		Assert.True (play.Top_Arrow.Arrow.activeSelf);
		Assert.Equal (90, play.Top_Arrow.transform.localEulerAngles.y, 3);
	}

	[Fact]
	public void Without_A_Minimap_Item_The_Arrow_Keeps_Its_Target () {
		var play = Play (1);
		// With Target inactive no active object holds a bl_MiniMapItem, and the arrow aims at
		// target_Point at (0, 0, -10): atan2(0, -10) = 180 degrees.
		play.Target.SetActive (false);
		play.Top_Arrow.target_Point = new GameObject ("Behind").transform;
		play.Top_Arrow.target_Point.localPosition = new Vector3 (0, 0, -10);
		Frames (1);
		Assert.Equal (180, play.Top_Arrow.transform.localEulerAngles.y, 3);
	}

	[Fact]
	public void Block_Slides_Out_And_Back () {
		var play = Play (1);
		// Set-up leaves the block at x 20; one more frame brings it to 0.
		Assert.Equal (20, play.Block.transform.localPosition.x);
		Frames (1);
		Assert.Equal (0, play.Block.transform.localPosition.x);
	}

	[Fact]
	public void Pole_Lowers_After_A_Second_Then_Rises () {
		var play = Play (1);
		// After one second the pole has dropped to -0.2; three frames later it is at its lowest,
		// and then it rises.
		Assert.Equal (0, play.Pole.transform.localPosition.y);
		Frames (4);
		Assert.Equal (-0.2f, play.Pole.transform.localPosition.y, 3);
		Frames (3);
		float lowest = play.Pole.transform.localPosition.y;
		Frames (1);
		Assert.True (play.Pole.transform.localPosition.y > lowest);
	}

	[Fact]
	public void Hammer_Tips_Back_Then_Swings_Through_After_Three_Seconds () {
		var play = Play (1);
		// Tipped back to 350, that is -10 degrees, the hammer holds there for 11 frames, then two
		// frames swing it to 10.
		Assert.Equal (350, play.Hammer.transform.localEulerAngles.x);
		Frames (11);
		Assert.Equal (350, play.Hammer.transform.localEulerAngles.x);
		Frames (2);
		Assert.Equal (10, play.Hammer.transform.localEulerAngles.x);
		// A step that never lands on 270 still stops once the swing reads 270 to 280.
		play = Play (1);
		play.Hammer.value = 12;
		Frames (61);
		// With a step of 12 the angle settles at 274 and still reads 274 ten frames later.
		Assert.Equal (274, play.Hammer.transform.localEulerAngles.x);
		Frames (10);
		Assert.Equal (274, play.Hammer.transform.localEulerAngles.x);
	}

	[Fact]
	public void Image_And_Label_Fade_In_And_Out () {
		var play = Play (1);
		// Time.time is reset because earlier tests advanced it; the alphas track elapsed time,
		// 0.25 at 0.25 s and 0.75 at 1.25 s.
		Time.time = 0;
		Frames (1);
		Assert.Equal (0.25f, play.Image.color.a);
		Assert.Equal (0.25f, play.Label.color.a);
		Frames (4);
		Assert.Equal (0.75f, play.Image.color.a);
		Assert.Equal (0.75f, play.Label.color.a);
	}
}
