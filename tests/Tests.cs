/*
 * xUnit tests drive Program.Run with the same text commands as the console, capture what is
 * printed and match it. The constructor resets the static match state that survives scene loads,
 * and seeds Random with 1 so the opponent's choices repeat. PlayerPrefs and the loaded scene are
 * not reset, so each test loads its own scene and compares result counts with their earlier
 * values.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Tests
{
	/// <summary>
	/// This is the player's spawn position from Body, so matching it checks only the velocity that
	/// follows.
	/// </summary>
	const string Player = "Player at (4.00, -3.00) moving ";

	public Tests()
	{
		PlayerScript.time = 60;
		PlayerScript.startTime = 3.2f;
		HealthScript.goal = false;
		HealthScript.playergoal = HealthScript.opponentgoal = 0;
		SoundEffectsHelper.Mute = false;
		UnityEngine.Random.seed = 1;
	}

	/// <summary>
	/// Console stays redirected to the new writer afterwards, so each call returns only the output
	/// of its own commands.
	/// </summary>
	static string Do(params string[] commands)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		foreach (var c in commands)
			Program.Run(c);
		return output.ToString();
	}

	[Fact]
	public void SplashLoadsTheMenuAfter200Frames()
	{
		// The menu load happens exactly on frame 200: none after 199 frames, and one after the
		// next frame.
		Assert.DoesNotContain("load Menu", Do("scene Splash", "frames 199"));
		Assert.Contains("load Menu", Do("frames 1"));
	}

	[Fact]
	public void CountdownThenClockWhichStopsWhileAGoalIsPending()
	{
		Assert.Contains("Time \"0 : 60\"  Goal \"0 - 0\"  Result \"\"  StartTime \"3\"", Do("scene Scene1", "frames 1"));
		// At a deltaTime of 0.02, 50 frames make one second, so the countdown drops one step per
		// 50 frames.
		Assert.Contains("StartTime \"2\"", Do("frames 50"));
		Assert.Contains("Time \"0 : 60\"  Goal \"0 - 0\"  Result \"\"  StartTime \"1\"", Do("frames 50"));
		Assert.Contains("Time \"0 : 58\"  Goal \"0 - 0\"  Result \"\"  StartTime \"\"", Do("frames 60"));
		// With a goal pending, 100 frames (2 s) leave the clock at 58.
		Assert.Contains("Time \"0 : 58\"", Do("enter LeftGoal", "frames 100"));
		Assert.Equal(57, Program.Find("Time").GetComponent<GUIText>().fontSize);
		Assert.Equal(72, Program.Find("Goal").GetComponent<GUIText>().fontSize);
	}

	[Fact]
	public void PlayerMovesByTouchOnceTheCountdownIsOver()
	{
		// Before the countdown ends, a left-edge touch does nothing; afterwards x 10 gives -5 and
		// x 790 gives +5. A middle touch at 400 keeps the last velocity, and release gives 0.
		Assert.Contains(Player + "(0.00, 0.00)", Do("scene Scene1", "touch 10 200", "frames 100"));
		Assert.Contains(Player + "(-5.00, 0.00)", Do("frames 12"));
		Assert.Contains(Player + "(5.00, 0.00)", Do("touch 790 200", "frames 2"));
		Assert.Contains(Player + "(5.00, 0.00)", Do("touch 400 200", "frames 2"));
		Assert.Contains(Player + "(0.00, 0.00)", Do("release", "frames 2"));
	}

	[Fact]
	public void JumpButtonWorksOnceTheCountdownIsOverAndNotWhileJumping()
	{
		// A tap at (750, 150) from the top left is ignored during the countdown. Later it gives an
		// upward 42, a tap during the jump changes nothing, and the velocity returns to 0.
		Assert.Contains(Player + "(0.00, 0.00)", Do("scene Scene1", "frames 100", "tap 750 150", "frames 11"));
		Assert.Contains(Player + "(0.00, 42.00)", Do("tap 750 150", "frames 20"));
		Assert.Contains(Player + "(0.00, 42.00)", Do("tap 750 150", "frames 19"));
		Assert.Contains(Player + "(0.00, 0.00)", Do("frames 5"));
	}

	[Fact]
	public void BallBouncesOffBothPlayersAndStopsWhileAGoalIsPending()
	{
		Do("scene Scene1");
		// The two velocities are 10 along (1, 1) and (-2, 1): 10/√2 = 7.07, and 20/√5 = 8.94 with
		// 10/√5 = 4.47. Thirty random kicks must show both.
		foreach (var (body, at, bounce, back) in new[] { ("Player", "4.50, -2.00", "7.07, 7.07", "-8.94, 4.47"), ("Opponent", "-4.50, -2.00", "-7.07, 7.07", "8.94, 4.47") })
		{
			Do("put Ball " + at.Replace(",", ""));
			var hits = Enumerable.Range(0, 30).Select(i => Do("hit " + body, "frames 1")).ToList();
			Assert.All(hits, h => Assert.Matches(@"^play kick\n[\s\S]*Ball at \(" + at + @"\) moving \((" + bounce + "|" + back + @")\)", h));
			Assert.Contains(hits, h => h.Contains(bounce));
			Assert.Contains(hits, h => h.Contains(back));
		}
		// Once a goal is pending, the ball's velocity is 0 in that same frame.
		Assert.Contains("moving (0.00, 0.00)\n", Do("enter LeftGoal", "frames 1"));
	}

	[Fact]
	public void OpponentHeadsForTheBallOrLeftAndJumpsNowAndThen()
	{
		// Runs n batches of 10 frames and collects each distinct velocity the opponent shows.
		Func<int, string[]> moves = n => Enumerable.Range(0, n).Select(i => Regex.Match(Do("frames 10"), @"Opponent at \S+ \S+ moving (.*)").Groups[1].Value).Distinct().ToArray();
		Do("scene Scene1");
		Assert.Equal(new[] { "(0.00, 0.00)", "(-5.00, 0.00)", "(5.00, 0.00)", "(0.00, 40.00)" }.OrderBy(m => m), moves(200).OrderBy(m => m));
		// With the ball at x -6, left of the opponent, it never moves right.
		Do("put Ball -6 0", "frames 100");
		Assert.DoesNotContain("(5.00, 0.00)", moves(100));
	}

	[Fact]
	public void GoalScoresOnceAndRestartsTheSceneKeepingScoreAndClock()
	{
		// Entering both goals in one frame counts once, because of the static goal flag.
		var goal = Do("scene Scene1", "frames 120", "enter LeftGoal", "enter RightGoal", "frames 1");
		Assert.Single(Regex.Matches(goal, "play goal"));
		Assert.Contains("Time \"0 : 59\"  Goal \"1 - 0\"", goal);
		// The restart comes between 240 and 250 frames later, and the score and clock survive it.
		Assert.DoesNotContain("load", Do("frames 240"));
		Assert.Contains("load Scene1", Do("frames 10"));
		Assert.Contains("Time \"0 : 59\"  Goal \"1 - 0\"  Result \"\"  StartTime \"2\"", Do("frames 10"));
		Assert.Contains("Goal \"1 - 1\"", Do("enter RightGoal", "frames 1"));
	}

	[Fact]
	public void FullTimeShowsAndCountsTheResultOnceThenLoadsGameOver()
	{
		foreach (var (player, opponent, result, count) in new[] { (1, 0, "You Win!", "Win"), (0, 1, "You Lose!", "Lose"), (0, 0, "Match Tied!", "Tie") })
		{
			int before = PlayerPrefs.GetInt(count);
			PlayerScript.time = 60;
			PlayerScript.startTime = 3.2f;
			HealthScript.playergoal = player;
			HealthScript.opponentgoal = opponent;
			// 3200 frames are 64 s, enough for the 3.2 s countdown plus the 60 s clock.
			var end = Do("scene Scene1", "frames 3200");
			Assert.Contains("Time \"0 : 0\"  Goal \"" + player + " - " + opponent + "\"  Result \"" + result + "\"", end);
			Assert.Single(Regex.Matches(end + Do("frames 10"), "play endwhistle"));
			Assert.Equal(before + 1, PlayerPrefs.GetInt(count));
			Assert.Contains("load GameOver", Do("frames 200"));
		}
	}

	[Fact]
	public void EscapeResetsTheMatchAndLoadsTheMenu()
	{
		Assert.Contains("load Menu", Do("scene Scene1", "frames 150", "enter LeftGoal", "escape", "frames 1"));
		Assert.Equal((0, 0, 60f, 3.2f), (HealthScript.playergoal, HealthScript.opponentgoal, PlayerScript.time, PlayerScript.startTime));
	}

	[Fact]
	public void SoundButtonTogglesMuteAndItsTexture()
	{
		// Reads the private showTexture field by reflection.
		Func<string> shown = () => ((Texture)typeof(SoundEffectsHelper).GetField("showTexture", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(SoundEffectsHelper.Instance)).name;
		Assert.Contains("sound on", Do("scene Scene1", "frames 3"));
		Assert.Contains("sound off", Do("tap 40 40", "frames 1"));
		Assert.Equal("Mute", shown());
		Assert.Contains("sound on", Do("tap 40 40", "frames 1"));
		Assert.Equal("Sound", shown());
	}

	[Fact]
	public void RendererIsVisibleWhenAnyPartIsInTheCameraView()
	{
		// The camera sits at z -10 with size 5 and aspect 1, so it sees x and y in [-5, 5]. The
		// box at x 5.2 reaches 4.7 and passes (-5.2 + 5 + 0.5 = 0.3). The box at y -6 fails (-6 +
		// 5 + 0.5 = -0.5).
		var camera = new GameObject("Camera").AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		var renderer = new GameObject("Renderer").AddComponent<Renderer>();
		var size = new Vector3(1, 1, 1);
		renderer.bounds = new Bounds(new Vector3(1, 1, 0), size);
		Assert.True(renderer.IsVisibleFrom(camera));
		renderer.bounds = new Bounds(new Vector3(5.2f, 0, 0), size);
		Assert.True(renderer.IsVisibleFrom(camera));
		renderer.bounds = new Bounds(new Vector3(0, -6, 0), size);
		Assert.False(renderer.IsVisibleFrom(camera));
	}
}
