using UnityEngine;

/// <summary>
/// The town's interface: one guide arrow per car, indexed by DataSaver.SelectedCar.
/// </summary>
public class UserInterface_Game : MonoBehaviour {

	public GameObject[] coursor;
}
