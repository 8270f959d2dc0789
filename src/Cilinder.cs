/*
 * One checkpoint in a chain. Each frame it aims the tagged cursor at center. On trigger entry it
 * hides itself and shows nextCylinder. If that throws, it is treated as the last checkpoint: it
 * pauses the timer, pays out, unlocks a map and freezes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cilinder : MonoBehaviour {

	public GameObject center;
	public GameObject nextCylinder;
	public GameObject winCanvas;

	GameObject _coursor;

	public Text textGetMoney;

	void Awake() {
		_coursor = GameObject.FindWithTag( "Coursor" );
	}

	void Update() {
		if ( CilinderMission.isAllowGetNewMission )
			gameObject.SetActive( false );

		// Until the tagged cursor exists, each frame retries the search and skips aiming.
		if ( !_coursor ) {
			_coursor = GameObject.FindWithTag( "Coursor" );
			return;
		}

		Vector3 target = center.transform.position;
		// The target takes this cylinder's height, not center's.
		target.y = transform.position.y;
		_coursor.transform.LookAt( target );

	}

	void OnTriggerEnter( Collider other ) {
		try {
			gameObject.SetActive( false );
			nextCylinder.SetActive( true );
		} catch ( System.Exception ) {
			GameObject.FindWithTag( "TimeController" ).GetComponent<TimeController>().API_PauseTimer();
			Invoke( "_Win", 1.0f );

		}
	}

	public static int selectedTrace = 0;

	public int nextMission = 0;

	void _Win() {
		// With selectedTrace = 3, this pays 3000. It is then reset to 0, so a later win pays
		// nothing until it is set again.
		DataSaver.Money += selectedTrace * 1000;
		textGetMoney.text = "You have completed the job and received $" + ( selectedTrace * 1000 );
		selectedTrace = 0;
		// nextMission 1, 2 or 3 unlocks map 2, 3 or 4; any other value unlocks nothing.
		switch ( nextMission ) {
		case 1:
			DataSaver.IsMap2Allow = true;
			break;

		case 2:
			DataSaver.IsMap3Allow = true;
			break;

		case 3:
			DataSaver.IsMap4Allow = true;
			break;
		}
		winCanvas.SetActive( true );
		Time.timeScale = 0.0f;
	}
}
