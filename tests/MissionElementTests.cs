/*
 * Exercises single mission elements, each test starting a mission with Mission(n) and driving it
 * through Run command strings (move, look, wait, send, key). The elements are the bomb in mission
 * 2, the computers in 3, the hostage in 4, the bomber and mine in 5, and the enemy bars, slow
 * motion and props in 1 and 5. Results are read back from scene objects found by name and from the
 * PlayerPref statics. Mesh reads the text of a named TextMesh.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionElementTests : InMission
{
	static string Mesh(string name) { return Get<TextMesh>(name).text; }

	[Fact]
	public void J36_TheTimeBombIsDefusedByAimingAtItFromCloseBy()
	{
		Mission(2);
		Run("wait 1");
		// One second in, the bomb clock has dropped one second from 02:00, so it counts down, and
		// the bar stays empty until the player aims at the bomb.
		Assert.Equal("01:59", Mesh("TxtTimeBump"));
		Assert.Equal("", Mesh("TimeBomb/Bar"));
		// Moving to 0 0 17 puts the player close enough that one second of aim shows the bar.
		Run("move FPS Player 0 0 17", "wait 1");
		Assert.Equal("----", Mesh("TimeBomb/Bar"));
		// A further 2.1 s of aim, 3.1 s in all, finishes the defusing and records the extra task.
		Run("wait 2.1");
		Assert.Equal(1, PlayerPref.ExtraTask_achivement);
		Assert.Equal("STOP", Mesh("TxtTimeBump"));
		Assert.True(Active("SparkEffect"));
		Assert.Null(GameObject.Find("TimeBomb/MMIcon"));
		Assert.Equal("拆除炸弹  1/1", Text("TxtExtraTaskComple"));
		Run("wait 2");
		Assert.True(Active("TxtDiffuse"));
		Assert.False(Active("SparkEffect"));
		// Mission 2 has six enemies, and with the extra task done, killing them completes the
		// mission.
		Kill(1, 6);
		Run("wait 2");
		Assert.True(Active("GameCompleted"));
	}

	[Fact]
	public void TheBombsClockStopsAtZeroWhenItsTimeIsOut()
	{
		Mission(2);
		// The wait runs past the 120 s countdown, and the clock holds at 00:00 instead of going
		// negative.
		Run("wait 122");
		Assert.Equal("00:00", Mesh("TxtTimeBump"));
	}

	[Fact]
	public void DefusingPausesWhenTheAimLeavesAndResumesWhereItStopped()
	{
		Mission(2);
		// One second of aim, then two seconds looking away at 90 degrees: the bar stays shown but
		// the task is not recorded.
		Run("move FPS Player 0 0 17", "wait 1", "look Weapon Camera 0 90", "wait 2");
		Assert.Equal("----", Mesh("TimeBomb/Bar"));
		Assert.Equal(0, PlayerPref.ExtraTask_achivement);
		// Another 2.3 s of aim adds to the earlier second rather than restarting, so the bomb
		// stops.
		Run("look Weapon Camera 0 0", "wait 2.3");
		Assert.Equal("STOP", Mesh("TxtTimeBump"));
	}

	[Fact]
	public void J37_AComputerHitCountsOnceFlickersAndGoesDark()
	{
		Mission(3);
		// The second FireAtComputer to the same computer is not counted again, so the achievement
		// stays at 1.
		Run("send Computer1 FireAtComputer", "send Computer1 FireAtComputer");
		Assert.Equal(1, PlayerPref.ExtraTask_achivement);
		Assert.Equal("摧毁目标  1/2", Text("TxtExtraTaskComple"));
		Assert.Null(GameObject.Find("Computer1/MMIcon"));
		var screen = Get<Renderer>("Computer1/lcd");
		// Samples the screen renderer four times at 0.1 s steps, so the flicker must show both on
		// and off states.
		bool[] seen = Enumerable.Range(0, 4).Select(i => { Run("wait 0.1"); return screen.enabled; }).ToArray();
		Assert.Contains(true, seen);
		Assert.Contains(false, seen);
		Run("wait 1");
		Assert.False(screen.enabled);
		// Only the hit computer goes dark; Computer2's screen stays on.
		Assert.True(Get<Renderer>("Computer2/lcd").enabled);
	}

	[Fact]
	public void J38_TheHostageWaitsForItsKillsThenRunsToItsTargetAndIdles()
	{
		Mission(4);
		Kill(1, 1);
		Run("wait 1");
		// With only Enemy1 dead, the hostage has not left its start point.
		Assert.Equal(new Vector3(-20, 0, 10), Object("Hostage").transform.position);
		// Killing Enemy2 as well releases the hostage, which then runs.
		Kill(2, 2);
		Run("wait 1");
		Assert.Equal("Run", Get<Animator>("Hostage").state);
		Run("wait 3");
		Assert.Equal("Idle", Get<Animator>("Hostage").state);
		Vector3 there = Object("Hostage").transform.position;
		// After four seconds it idles within one unit of HostageTarget and then stays exactly
		// there.
		Assert.True(Vector3.Distance(there, Object("HostageTarget").transform.position) <= 1);
		Run("wait 1");
		Assert.Equal(there, Object("Hostage").transform.position);
	}

	[Fact]
	public void J38_AKilledHostageEndsTheMission()
	{
		Mission(4);
		// The death animation plays for 1.9 s without the game-over panel, which appears within
		// the next 0.2 s.
		Run("send Hostage Die", "wait 1.9");
		Assert.Equal("Death", Get<Animator>("Hostage").state);
		Assert.False(Active("GameOver"));
		Run("wait 0.2");
		Assert.True(Active("GameOver"));
	}

	[Fact]
	public void J39_TheSuicideBomberWarnsThenEndsTheMissionUpClose()
	{
		Mission(5);
		// At x 15 the bomber warning is already shown.
		Run("move FPS Player 15 0 0");
		Assert.True(Active("TextExtraWarning"));
		// Closing in to x 38 sets off the bomber at its own position, (40, 0, 0), and removes it.
		Assert.Contains("explosion at (40.0, 0.0, 0.0)", Run("move FPS Player 38 0 0"));
		Assert.False(Active("SuicideBomber"));
		Run("wait 1");
		Assert.True(Active("GameOver"));
	}

	[Fact]
	public void J40_TheMinePulsesAndWarnsWhenNear()
	{
		Mission(5);
		Material light = Get<Renderer>("Mine").material;
		// Reads the mine shader's _InnerColorPower ten times at 0.1 s steps; a pulse must reach
		// below 0.5 and above 0.75.
		float[] power = Enumerable.Range(0, 10).Select(i => { Run("wait 0.1"); return light.GetFloat("_InnerColorPower"); }).ToArray();
		Assert.True(power.Min() < 0.5f && power.Max() > 0.75f);
		Assert.False(Active("TextMinesNearby"));
		// Moving to 0 0 -12 brings the player near the mine and shows the mine warning.
		Run("move FPS Player 0 0 -12");
		Assert.True(Active("TextMinesNearby"));
	}

	[Fact]
	public void AMineStartedWithoutThePlayerOnlyPulses()
	{
		Mission(5);
		// With the player inactive, a new mine with MineLight must only pulse, and no exception
		// may appear in the run output.
		Object("FPS Player").SetActive(false);
		GameObject mine = new GameObject("Mine");
		mine.AddComponent<Renderer>();
		mine.AddComponent<MineLight>();
		Assert.DoesNotContain("Exception", Run("wait 0.2"));
	}

	[Fact]
	public void WarningsShowOnce()
	{
		Mission(5);
		// Both warnings show, then hide after 3.1 s.
		Run("move FPS Player 15 0 -5", "move FPS Player 0 0 -12", "wait 3.1");
		Assert.False(Active("TextExtraWarning") || Active("TextMinesNearby"));
		// Leaving and coming back does not show either warning again.
		Run("move FPS Player 0 0 0", "move FPS Player 15 0 -5", "move FPS Player 0 0 -12");
		Assert.False(Active("TextExtraWarning") || Active("TextMinesNearby"));
	}

	[Fact]
	public void J41_EnemiesShowTheirHealthBarWithinFifteenAndTheBodyDies()
	{
		// The startup output of mission 1 must hold no exception.
		string said = Mission(1);
		Assert.DoesNotContain("Exception", said);
		Assert.Equal(100, Get<EPower>("Enemy3").health);
		Assert.False(Active("Enemy3/HealthBar"));
		// At 5 0 20 only Enemy3 is within fifteen units, so only its bar shows, and it hides again
		// when the player moves back.
		Run("move FPS Player 5 0 20");
		Assert.True(Active("Enemy3/HealthBar"));
		Assert.False(Active("Enemy1/HealthBar"));
		Run("move FPS Player 0 0 0");
		Assert.False(Active("Enemy3/HealthBar"));
		Assert.StartsWith("Die ", Get<Animator>("DeadBody").state);
	}

	[Fact]
	public void J42_SlowMotionSlowsTheMissionClock()
	{
		Mission(1);
		// Slow motion sets timeScale 0.05 and fixedDeltaTime 0.001.
		Run("send TimeManager DoSlowmotion");
		Assert.Equal(0.05f, Time.timeScale);
		Assert.Equal(0.001f, Time.fixedDeltaTime, 5);
		float before = GP_manager.timer;
		Run("wait 2");
		// Two seconds of waiting advance the mission timer by 0.1, which is 2 × 0.05.
		Assert.Equal(0.1f, GP_manager.timer - before, 2);
	}

	[Fact]
	public void J43_PropsTheCursorAndTheMarkers()
	{
		// Unlocks the cursor first, so the locked state that follows must come from the mission.
		Cursor.lockState = CursorLockMode.None;
		// The mission's startup output reports the package id.
		Assert.Contains("pack id   =   " + AndroidMainfestConfig.packageName, Mission(5));
		Assert.Equal(AndroidMainfestConfig.packageName, Application.identifier);
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		// MovePointout's height, read eight times at 0.1 s steps, must bob across 7 and 8 while
		// staying within 5 to 10.
		float[] heights = Enumerable.Range(0, 8).Select(i => { Run("wait 0.1"); return Object("MovePointout").transform.position.y; }).ToArray();
		Assert.True(heights.Min() < 7 && heights.Max() > 8);
		Assert.True(heights.All(y => y >= 5 && y <= 10));
		// The markers draw only in the editor: nothing at run time.
		Assert.True(Object("LookPoint") && Object("LookTarget") && Object("MovePoint"));
		Assert.Equal(default(Color), Gizmos.color);
		// Escape releases the cursor lock.
		Run("key Escape");
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
	}
}
