/*
 * While new missions are allowed, entering this trigger stores its number as the shared current
 * mission and shows the start canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class CilinderMission : MonoBehaviour {

	public GameObject canvasMissionStart;

	public int number;

	public static bool isAllowGetNewMission = false;

	public static int currentMission = 0;

	void OnTriggerEnter( Collider other ) {
		if ( !isAllowGetNewMission )
			return;

		currentMission = number;
		canvasMissionStart.SetActive( true );
	}

}
