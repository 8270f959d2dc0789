using UnityEngine;
using UnityEngine.UI;

// This class is using to perfom action about game's time such as calculate time.
// It support pause time or end game
public class TimeController : MonoBehaviour {


	////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Public variable
	/// 
	/// loseCanvas
	/// if given limit time equal 0 , show loseCanvas for mark end game event.
	/// 
	/// textTimer
	/// keep text handle for show current time each second
	/// </summary>
	////////////////////////////////////////////////////////////////////////////////////////
	public GameObject loseCanvas;
	public GameObject canvasMissionStart;
	public GameObject winCanvas;

	public Text textTimer;

	public GameObject textTimerLeftGO;
	public GameObject textTimerGO;

	public UserInterface_Game ui;

	////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Private variable
	/// 
	/// _limit
	/// Limit time in second of each mode
	/// 
	/// _isPause
	/// flag indicate that is game pause.
	/// </summary>
	////////////////////////////////////////////////////////////////////////////////////////
	int _limit;

	bool _isPause;

	void Awake() {
		_limit = 0;
		_isPause = false;
	}

	////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Update call per frame
	/// </summary>
	////////////////////////////////////////////////////////////////////////////////////////
	void Update() {
		// Timer labels are shown only while a mission is running.
		textTimerLeftGO.SetActive( !CilinderMission.isAllowGetNewMission );
		textTimerGO.SetActive( !CilinderMission.isAllowGetNewMission );
	}

	// Routine function for count down
	void _Timer() {
		// The repeating call keeps firing. These checks stop the count during the lose screen,
		// between missions and while paused.
		if ( loseCanvas.activeSelf )
			return;

		if ( CilinderMission.isAllowGetNewMission )
			return;

		if ( _isPause )
			return;

		--_limit;

		// Yellow from 30 s left, red from 10 s. Red is checked second so it overrides yellow.
		if ( _limit < 31 )
			textTimer.color = new Color( 0.8f, 0.73f, 0.15f );

		if ( _limit < 11 )
			textTimer.color = new Color( 0.8f, 0.15f, 0.15f );

		textTimer.text = _limit.ToString();

		// Time.timeScale 0 also halts this scaled-time InvokeRepeating until time is resumed.
		if ( _limit < 1 )
			_Lose();
	}

	// Show loseCanvas and freeze time
	void _Lose() {
		Time.timeScale = 0.0f;
		loseCanvas.SetActive( true );
	}

	/// <summary>
	/// After the ad the run continues with 40 s and normal time.
	/// </summary>
	void _ResumeTimer() {
		textTimer.color = new Color( 1.0f, 1.0f, 1.0f );
		_limit = 40;
		textTimer.text = _limit.ToString();
		Time.timeScale = 1.0f;
		loseCanvas.SetActive( false );
	}

	/// <summary>
	/// This function must call first for define limit time
	/// </summary>
	public void API_SetLimit( int limit ) {
		// Must come before API_StartTimer, which shows this value at once.
		_limit = limit;
	}

	/// <summary>
	/// Start timer by using repeat action for 1 sec.
	/// Every second call _Timer
	/// </summary>
	public void API_StartTimer() {
		textTimer.color = new Color( 1.0f, 1.0f, 1.0f );
		textTimer.text = _limit.ToString();
		// First tick after 1 s. Calling this again replaces the repeat and ends a pause, so the
		// count drops one per second.
		_isPause = false;
		CancelInvoke( "_Timer" );
		InvokeRepeating( "_Timer", 1, 1 );
	}

	/// <summary>
	/// Pause timer by set flag
	/// </summary>
	public void API_PauseTimer() {
		_isPause = true;
	}

	/// <summary>
	/// Show video ad, then resume timer with extra time
	/// </summary>
	public void API_ResumeTimer() {
		// Extra time is given from the video-finished callback, not here.
		AdsController.Instance().onVideoFinished = _ResumeTimer;
		AdsController.Instance().TryToShowVideoBanner();
	}

	public void API_Home() {
		CilinderMission.isAllowGetNewMission = true;
		Time.timeScale = 1.0f;
		winCanvas.SetActive( false );
		// ui.coursor needs an entry for every SelectedCar index.
		ui.coursor[ DataSaver.SelectedCar ].SetActive( false );

		// 120 is shown while between missions. The next mission's limit is expected to come from
		// API_SetLimit.
		_limit = 120;
		textTimer.color = new Color( 1.0f, 1.0f, 1.0f );
		textTimer.text = _limit.ToString();
	}

	/// <summary>
	/// Same reset as API_Home, but it also hides the mission-start and lose screens.
	/// </summary>
	public void Action_Continue() {
		canvasMissionStart.SetActive( false );
		CilinderMission.isAllowGetNewMission = true;
		Time.timeScale = 1.0f;
		winCanvas.SetActive( false );
		ui.coursor[ DataSaver.SelectedCar ].SetActive( false );

		_limit = 120;
		textTimer.color = new Color( 1.0f, 1.0f, 1.0f );
		textTimer.text = _limit.ToString();

		loseCanvas.SetActive( false );
	}
}
