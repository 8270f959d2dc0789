/*
 * Fades the attached Text at 0.2 alpha per second, about five seconds from full, and forces its
 * colour to white.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextGuid : MonoBehaviour {

	Text textGuid;

	void Awake() {
		textGuid = GetComponent<Text>();
	}

	void Update() {
		if ( textGuid.color.a > 0 ) {
			textGuid.color = new Color( 1.0f, 1.0f, 1.0f, ( textGuid.color.a - Time.deltaTime * 0.2f ) );
		}
	}
}
