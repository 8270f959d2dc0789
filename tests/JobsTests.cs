using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The tests share the engine's static scene, so run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

public class GarageTests {

	Garage _garage = new Garage();

	/// <summary>
	/// Passes when the summed absolute differences of the three axes fall below the tolerance, and
	/// the failure message shows the actual vector.
	/// </summary>
	internal static void AssertNear( Vector3 expected, Vector3 actual, float tolerance ) {
		Vector3 d = actual - expected;
		Assert.True( System.MathF.Abs( d.x ) + System.MathF.Abs( d.y ) + System.MathF.Abs( d.z ) < tolerance, actual.ToString() );
	}

	[Fact]
	public void CameraEasesToTheDoorAndStaysThenToTheMap() {
		Transform camera = _garage.camera.transform;
		_garage.camera.API_SetPosition2();
		Engine.Play( 1.5f );
		AssertNear( new Vector3( 967.19f, 302.718f, 1171.011f ), camera.position, 0.4f );
		// Euler angles are kept in [0, 360), so an x of 360 within 0.8 accepts a camera pitched
		// just below zero, such as 359.5.
		AssertNear( new Vector3( 360.0f, 180.0f, 0.0f ), camera.rotation.eulerAngles, 0.8f );
		Vector3 end = camera.position;
		Engine.Play( 1.0f );
		// This is exact struct equality, so the camera must not move at all once it has arrived.
		Assert.Equal( end, camera.position );
		_garage.camera.API_SetPosition3();
		Engine.Play( 1.3f );
		AssertNear( new Vector3( 962.4f, 303.7118f, 1166.6f ), camera.position, 0.03f );
	}

	[Fact]
	public void GarageDoorSlidesAlongItsOwnAxisAndStopsPastFourUnits() {
		_garage.door.API_OpenGarageDoor();
		Engine.Play( 0.5f );
		// The door is turned 90 degrees, so its own z axis is the world's x.
		AssertNear( new Vector3( 2.0f, 0.0f, 0.0f ), _garage.door.transform.position, 0.001f );
		Engine.Play( 2.0f );
		// 2 units after 30 frames means 4 units a second, so the upper bound allows one 4/60 ≈
		// 0.067 step past 4 before the door stops.
		Assert.InRange( _garage.door.transform.position.x, 4.0f, 4.07f );
	}
}

public class TownTests {

	static Color _white = new Color( 1.0f, 1.0f, 1.0f );
	Town _town = new Town();

	TimeController _time {
		get { return _town.time; }
	}

	/// <summary>
	/// Wins the mission, with the win screen expected about a second after the last checkpoint:
	/// still hidden at 0.9 s and shown by 1.1 s.
	/// </summary>
	void _Win() {
		_town.StartMission( 3, 60 );
		Engine.Enter( _town.first.gameObject, _town.car );
		Engine.Play( 1.0f );
		Engine.Enter( _town.last.gameObject, _town.car );
		Engine.Play( 0.9f );
		Assert.False( _time.winCanvas.activeSelf );
		Engine.Play( 0.2f );
	}

	void _AssertTimer( string text, Color color ) {
		Assert.Equal( text, _time.textTimer.text );
		Assert.Equal( color, _time.textTimer.color );
	}

	[Fact]
	public void GuideTextFadesInWhiteUntilItIsClear() {
		Engine.Play( 2.5f );
		Assert.Equal( "RGBA(1.00, 1.00, 1.00, 0.50)", _town.guide.color.ToString() );
		Engine.Play( 5.0f );
		Assert.InRange( _town.guide.color.a, -0.004f, 0.0f );
	}

	[Fact]
	public void MissionZoneOffersItsMissionOnlyBetweenMissions() {
		// The static mission number persists across tests, so it is reset before checking that
		// entering the zone sets it to 1.
		CilinderMission.currentMission = 0;
		Engine.Enter( _town.mission.gameObject, _town.car );
		Assert.True( CilinderMission.currentMission == 1 && _time.canvasMissionStart.activeSelf );
		_town.StartMission( 1, 60 );
		Engine.Enter( _town.mission.gameObject, _town.car );
		Assert.False( _time.canvasMissionStart.activeSelf );
	}

	[Fact]
	public void CheckpointTurnsTheLaterArrowToItsCenterAtItsHeightAndHidesBetweenMissions() {
		// The arrow shows only when the mission starts, after the checkpoints woke.
		_town.StartMission( 1, 60 );
		Engine.Play( 0.1f );
		// From the origin towards (50, 0, 100), level.
		GarageTests.AssertNear( new Vector3( 0.0f, 26.57f, 0.0f ), _town.arrow.transform.rotation.eulerAngles, 0.02f );
		_time.API_Home();
		Engine.Play( 0.1f );
		Assert.False( _town.first.gameObject.activeSelf );
	}

	[Fact]
	public void LastCheckpointPausesTheTimerThenPaysAndUnlocksTheNextMapASecondLater() {
		// Money persists in PlayerPrefs across tests, so the payout is checked against the balance
		// read before the win.
		int money = DataSaver.Money;
		DataSaver.IsMap2Allow = false;
		_Win();
		Assert.False( _town.first.gameObject.activeSelf || _town.last.gameObject.activeSelf );
		// A 60-second limit shown as 59 means one second was counted before the last checkpoint
		// stopped the timer.
		Assert.Equal( "59", _time.textTimer.text );
		Assert.Equal( money + 3000, DataSaver.Money );
		Assert.Equal( "You have completed the job and received $3000", _town.last.textGetMoney.text );
		Assert.True( DataSaver.IsMap2Allow && _time.winCanvas.activeSelf && Time.timeScale == 0.0f );
		Assert.Equal( 0, Cilinder.selectedTrace );
	}

	[Theory]
	[InlineData( 3, false, true )]
	[InlineData( 0, false, false )]
	public void NextMissionUnlocksOnlyItsMap( int nextMission, bool map3, bool map4 ) {
		DataSaver.IsMap3Allow = DataSaver.IsMap4Allow = false;
		_town.last.nextMission = nextMission;
		_Win();
		Assert.Equal( new[] { map3, map4 }, new[] { DataSaver.IsMap3Allow, DataSaver.IsMap4Allow } );
	}

	[Fact]
	public void TimerShowsTheLimitThenCountsDownTurningYellowThenRedAndLosesAtZero() {
		_town.StartMission( 1, 45 );
		_AssertTimer( "45", _white );
		// 45 minus these 15 seconds leaves 30, by then yellow; 20 more seconds leave 10 in red,
		// and the last 10 reach 0.
		Engine.Play( 15.0f );
		_AssertTimer( "30", new Color( 0.8f, 0.73f, 0.15f ) );
		Assert.True( _time.textTimerLeftGO.activeSelf && _time.textTimerGO.activeSelf );
		Engine.Play( 20.0f );
		_AssertTimer( "10", new Color( 0.8f, 0.15f, 0.15f ) );
		Engine.Play( 10.0f );
		Assert.True( _time.textTimer.text == "0" && _time.loseCanvas.activeSelf && Time.timeScale == 0.0f );
	}

	[Fact]
	public void PausedTimerDoesNotCountAndTheNextMissionCountsOneASecond() {
		_town.StartMission( 1, 60 );
		Engine.Play( 2.0f );
		_time.API_PauseTimer();
		Engine.Play( 3.0f );
		// Two seconds were counted, then the pause holds 58 over three more.
		Assert.Equal( "58", _time.textTimer.text );
		_town.StartMission( 2, 60 );
		Engine.Play( 3.0f );
		Assert.Equal( "57", _time.textTimer.text );
	}

	[Fact]
	public void AdWatchedToTheEndGivesFortySecondsAndAnotherResultNothing() {
		_town.StartMission( 1, 3 );
		Engine.Play( 3.0f );
		// The stub's Show calls back at once, so the skipped result is settled before
		// API_ResumeTimer returns.
		Advertisement.result = ShowResult.Skipped;
		_time.API_ResumeTimer();
		Advertisement.result = ShowResult.Finished;
		Assert.True( _time.loseCanvas.activeSelf && Time.timeScale == 0.0f );
		_time.API_ResumeTimer();
		Engine.Play( 1.0f );
		// One second after a watched ad the timer reads 39, so the ad grants 40 seconds.
		_AssertTimer( "39", _white );
		Assert.False( _time.loseCanvas.activeSelf );
	}

	[Theory]
	[InlineData( true )]
	[InlineData( false )]
	public void HomeAndContinueGoBetweenMissionsWhereTheTimerNeitherCountsNorShows( bool home ) {
		_Win();
		_time.canvasMissionStart.SetActive( true );
		_time.loseCanvas.SetActive( true );
		if ( home )
			_time.API_Home();
		else
			_time.Action_Continue();
		Engine.Play( 2.0f );
		Assert.True( CilinderMission.isAllowGetNewMission && Time.timeScale == 1.0f );
		Assert.False( _time.winCanvas.activeSelf || _town.arrow.activeSelf || _time.textTimerLeftGO.activeSelf );
		_AssertTimer( "120", _white );
		// Only Continue hides the mission-start and lose screens.
		Assert.Equal( home, _time.canvasMissionStart.activeSelf && _time.loseCanvas.activeSelf );
	}

	[Fact]
	public void ProgressIsKeptInPlayerPrefs() {
		DataSaver.Money = 1234;
		DataSaver.IsMap3Allow = true;
		Assert.Equal( 1234, PlayerPrefs.GetInt( "Money" ) );
		Assert.True( DataSaver.IsMap3Allow && PlayerPrefs.GetInt( "IsMap3Allow" ) == 1 );
	}
}
