/*
 * Component whose Awake is empty, so it adds no behaviour.
 */
using UnityEngine;

public class Init_Game : MonoBehaviour {

	void Awake() {

	}
}
