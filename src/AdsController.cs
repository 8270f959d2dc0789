using System;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the rewarded video and calls onVideoFinished only when it was watched to the end.
/// </summary>
public class AdsController {

	static AdsController _instance;

	public Action onVideoFinished;

	public static AdsController Instance() {
		if ( _instance == null )
			_instance = new AdsController();
		return _instance;
	}

	public void TryToShowVideoBanner() {
		ShowOptions options = new ShowOptions();
		options.resultCallback = _HandleShowResult;
		Advertisement.Show( "rewardedVideo", options );
	}

	void _HandleShowResult( ShowResult result ) {
		if ( result == ShowResult.Finished )
			onVideoFinished();
	}
}
