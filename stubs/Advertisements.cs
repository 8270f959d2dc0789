// A stand-in for the engine's ad service: it plays no video and reports Advertisement.result.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult {
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions {

		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {

		/// <summary>
		/// What every video reports: watched to the end, unless a test sets another result.
		/// </summary>
		public static ShowResult result = ShowResult.Finished;

		public static void Show( string placementId, ShowOptions showOptions ) {
			showOptions.resultCallback( result );
		}
	}
}
