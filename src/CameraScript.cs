/*
 * Moves the camera smoothly to one of two fixed poses for a limited time after a public call.
 * API_SetPosition2 and API_SetPosition3 each set a flag and use Invoke to schedule a method that
 * clears it (after 1.5 s or 1.3 s). While a flag is set, Update damps every position and Euler
 * component toward that pose each frame. Both branches share the same six velocity fields, and if
 * both flags are set they run one after the other in the same frame.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	bool _isSetPosition2;
	bool _isSetPosition3;

	/// <summary>
	/// Damping time for the door pose; _smoothTime2 is the damping time for the map pose, and a
	/// smaller value reaches the target sooner.
	/// </summary>
	float _smoothTime = 0.5f;
	float _smoothTime2 = 0.3f;

	Vector3 _positionAgainstDoor;
	Vector3 _angleAgainstDoor;

	Vector3 _positionAgainstMap;
	Vector3 _angleAgainstMap;

	void Awake() {
		_isSetPosition2 = false;
		_isSetPosition3 = false;
		_positionAgainstDoor = new Vector3( 967.19f, 302.718f, 1171.011f );
		_angleAgainstDoor = new Vector3( 0.0f, 180.0f, 0.0f );

		_positionAgainstMap = new Vector3( 962.4f, 303.7118f, 1166.6f );
		_angleAgainstMap = new Vector3( 0.0f, 180.0f, 0.0f );
	}

	/// <summary>
	/// Velocity state that SmoothDamp reads and writes by ref. It is never reset, so a new move
	/// starts with whatever velocity the last one left.
	/// </summary>
	float smoothDampHelperX;
	float smoothDampHelperY;
	float smoothDampHelperZ;
	float smoothDampHelperAngleX;
	float smoothDampHelperAngleY;
	float smoothDampHelperAngleZ;

	void Update() {
		if ( _isSetPosition2 ) {
			float x = Mathf.SmoothDamp( transform.position.x, _positionAgainstDoor.x, ref smoothDampHelperX, _smoothTime );
			float y = Mathf.SmoothDamp( transform.position.y, _positionAgainstDoor.y, ref smoothDampHelperY, _smoothTime );
			float z = Mathf.SmoothDamp( transform.position.z, _positionAgainstDoor.z, ref smoothDampHelperZ, _smoothTime );
			transform.position = new Vector3( x, y, z );

			// SmoothDampAngle wraps at 360. From y = 350 it turns down through 270 toward 180, the
			// 170 degree way, rather than up past 360.
			float angleX = Mathf.SmoothDampAngle( transform.rotation.eulerAngles.x, _angleAgainstDoor.x, ref smoothDampHelperAngleX, _smoothTime );
			float angleY = Mathf.SmoothDampAngle( transform.rotation.eulerAngles.y, _angleAgainstDoor.y, ref smoothDampHelperAngleY, _smoothTime );
			float angleZ = Mathf.SmoothDampAngle( transform.rotation.eulerAngles.z, _angleAgainstDoor.z, ref smoothDampHelperAngleZ, _smoothTime );
			transform.rotation = Quaternion.Euler( angleX, angleY, angleZ );
		}

		if ( _isSetPosition3 ) {
			float x = Mathf.SmoothDamp( transform.position.x, _positionAgainstMap.x, ref smoothDampHelperX, _smoothTime2 );
			float y = Mathf.SmoothDamp( transform.position.y, _positionAgainstMap.y, ref smoothDampHelperY, _smoothTime2 );
			float z = Mathf.SmoothDamp( transform.position.z, _positionAgainstMap.z, ref smoothDampHelperZ, _smoothTime2 );
			transform.position = new Vector3( x, y, z );

			float angleX = Mathf.SmoothDampAngle( transform.rotation.eulerAngles.x, _angleAgainstMap.x, ref smoothDampHelperAngleX, _smoothTime2 );
			float angleY = Mathf.SmoothDampAngle( transform.rotation.eulerAngles.y, _angleAgainstMap.y, ref smoothDampHelperAngleY, _smoothTime2 );
			float angleZ = Mathf.SmoothDampAngle( transform.rotation.eulerAngles.z, _angleAgainstMap.z, ref smoothDampHelperAngleZ, _smoothTime2 );
			transform.rotation = Quaternion.Euler( angleX, angleY, angleZ );
		}
	}

	void _FinishChangePosition2() {
		_isSetPosition2 = false;
	}
	void _FinishChangePosition3() {
		_isSetPosition3 = false;
	}

	public void API_SetPosition2() {
		_isSetPosition2 = true;
		// The callback is found by its string name. The move stops after 1.5 s of scaled time even
		// if the pose is not reached. A repeat call adds a second callback, and the earlier one
		// clears the flag first.
		Invoke( "_FinishChangePosition2", 1.5f );
	}

	public void API_SetPosition3() {
		_isSetPosition3 = true;
		Invoke( "_FinishChangePosition3", 1.3f );
	}
}
