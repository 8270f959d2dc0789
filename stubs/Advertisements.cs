// A stand-in for the engine's ad service: it plays no video and reports Advertisement.result.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult {
		Skipped,
		Finished
	}

	public class ShowOptions {

		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {

		// Finished, unless a test sets another result.
		public static ShowResult result = ShowResult.Finished;

		public static void Show( string placementId, ShowOptions showOptions ) {
			showOptions.resultCallback( result );
		}
	}
}
