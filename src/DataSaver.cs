/*
 * Wraps five PlayerPrefs integer keys as typed properties and stores each flag as 1 or 0. An unset
 * key reads as 0, so money starts at 0 and every map flag starts at false.
 */
using UnityEngine;

/// <summary>
/// The player's progress, saved in PlayerPrefs.
/// </summary>
public static class DataSaver {

	public static int Money {
		get { return PlayerPrefs.GetInt( "Money" ); }
		set { PlayerPrefs.SetInt( "Money", value ); }
	}

	public static int SelectedCar {
		get { return PlayerPrefs.GetInt( "SelectedCar" ); }
		set { PlayerPrefs.SetInt( "SelectedCar", value ); }
	}

	public static bool IsMap2Allow {
		// Only a stored 1 reads as true, and any other value reads as false.
		get { return PlayerPrefs.GetInt( "IsMap2Allow" ) == 1; }
		set { PlayerPrefs.SetInt( "IsMap2Allow", value ? 1 : 0 ); }
	}

	public static bool IsMap3Allow {
		get { return PlayerPrefs.GetInt( "IsMap3Allow" ) == 1; }
		set { PlayerPrefs.SetInt( "IsMap3Allow", value ? 1 : 0 ); }
	}

	public static bool IsMap4Allow {
		get { return PlayerPrefs.GetInt( "IsMap4Allow" ) == 1; }
		set { PlayerPrefs.SetInt( "IsMap4Allow", value ? 1 : 0 ); }
	}
}
