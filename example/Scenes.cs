/*
 * Garage and Town build the two scenes object by object, and each constructor first clears the
 * engine so only its own objects update and get scheduled calls. Town wires one TimeController to
 * its screens, timer text and arrow list, and gives the mission zone the shared start screen. It
 * also chains two hidden checkpoints that share one win screen and one money text. StartMission
 * then does what the start button does, and Program and the tests drive the rest through Engine.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The garage scene as its scene file lays it out.
/// </summary>
public class Garage {

	public CameraScript camera;
	public GarageDoor door;

	public Garage() {
		Engine.Clear();
		camera = new GameObject( "Main Camera" ).AddComponent<CameraScript>();
		camera.transform.position = new Vector3( 960.0f, 305.0f, 1160.0f );
		camera.transform.rotation = Quaternion.Euler( -10.0f, 150.0f, 0.0f );
		door = new GameObject( "GarageDoor" ).AddComponent<GarageDoor>();
		// Turned 90 degrees about y, the door's own forward (0, 0, 1) comes out as world (1, 0,
		// 0), so moving along its z moves it along world x.
		door.transform.rotation = Quaternion.Euler( 0.0f, 90.0f, 0.0f );
	}
}

/// <summary>
/// The town scene as its scene file lays it out.
/// </summary>
public class Town {

	public Collider car;
	public GameObject arrow;
	public TimeController time;
	public CilinderMission mission;
	public Cilinder first;
	public Cilinder last;
	public Text guide;

	public Town() {
		Engine.Clear();
		// The garage leaves the town between missions.
		CilinderMission.isAllowGetNewMission = true;

		car = new GameObject( "Car" ).AddComponent<Collider>();
		arrow = _Hidden( "Arrow" );
		arrow.tag = "Coursor";

		GameObject timeController = new GameObject( "TimeController" );
		timeController.tag = "TimeController";
		// AddComponent runs Awake at once, so TimeController's Awake runs before any of the fields
		// below are set.
		time = timeController.AddComponent<TimeController>();
		time.loseCanvas = _Hidden( "LoseCanvas" );
		time.canvasMissionStart = _Hidden( "CanvasMissionStart" );
		time.winCanvas = _Hidden( "WinCanvas" );
		time.textTimer = new GameObject( "TextTimer" ).AddComponent<Text>();
		time.textTimerGO = time.textTimer.gameObject;
		time.textTimerLeftGO = new GameObject( "TextTimerLeft" );
		time.ui = timeController.AddComponent<UserInterface_Game>();
		// The one arrow sits at index 0, which StartMission reaches only while
		// DataSaver.SelectedCar is 0, the value an unset key reads as.
		time.ui.coursor = new GameObject[] { arrow };

		mission = new GameObject( "CilinderMission" ).AddComponent<CilinderMission>();
		mission.canvasMissionStart = time.canvasMissionStart;
		mission.number = 1;

		Text textGetMoney = new GameObject( "TextGetMoney" ).AddComponent<Text>();
		// The last checkpoint is built first so the first can take it as nextCylinder.
		last = _Checkpoint( "Cilinder2", new Vector3( 100.0f, 0.0f, 300.0f ), null, textGetMoney );
		last.nextMission = 1;
		first = _Checkpoint( "Cilinder1", new Vector3( 50.0f, 0.0f, 100.0f ), last.gameObject, textGetMoney );

		guide = new GameObject( "TextGuid" ).AddComponent<Text>();
		guide.gameObject.AddComponent<TextGuid>();
		new GameObject( "Init_Game" ).AddComponent<Init_Game>();
	}

	/// <summary>
	/// The mission-start screen's button.
	/// </summary>
	public void StartMission( int trace, int limit ) {
		time.canvasMissionStart.SetActive( false );
		time.ui.coursor[ DataSaver.SelectedCar ].SetActive( true );
		first.gameObject.SetActive( true );
		Cilinder.selectedTrace = trace;
		CilinderMission.isAllowGetNewMission = false;
		time.API_SetLimit( limit );
		time.API_StartTimer();
	}

	Cilinder _Checkpoint( string name, Vector3 position, GameObject nextCylinder, Text textGetMoney ) {
		Cilinder checkpoint = _Hidden( name ).AddComponent<Cilinder>();
		checkpoint.transform.position = position;
		checkpoint.center = new GameObject( name + "Center" );
		// The center sits 3 units above the checkpoint: Cilinder1 at (50, 0, 100) gets its center
		// at (50, 3, 100).
		checkpoint.center.transform.position = position + new Vector3( 0.0f, 3.0f, 0.0f );
		checkpoint.nextCylinder = nextCylinder;
		checkpoint.winCanvas = time.winCanvas;
		checkpoint.textGetMoney = textGetMoney;
		return checkpoint;
	}

	static GameObject _Hidden( string name ) {
		GameObject gameObject = new GameObject( name );
		gameObject.SetActive( false );
		return gameObject;
	}
}
