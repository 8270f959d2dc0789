/*
 * After API_OpenGarageDoor, slides the door along local z at 4 units per second and stops once the
 * total passes 4. A later call moves it one more frame's step.
 */
using UnityEngine;

public class GarageDoor : MonoBehaviour {

	bool _isOpenGarageDoor;
	float _garageDistance;

	void Awake() {
		_Init();
	}

	void Update() {
		if ( _isOpenGarageDoor ) {
			float step = 2.0f * 2.0f * Time.deltaTime;
			transform.Translate( 0, 0, step );
			_garageDistance += step;
			if ( _garageDistance > 4.0f )
				_isOpenGarageDoor = false;
		}
	}

	void _Init() {
		_isOpenGarageDoor = false;
	}

	public void API_OpenGarageDoor() {
		_isOpenGarageDoor = true;
	}
}
