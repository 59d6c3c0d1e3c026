using System;
using UnityEngine.Advertisements;

public class AdsController
{
	private static AdsController instance = new AdsController ();

	public Action onVideoFinished;

	public static AdsController Instance () {
		return instance;
	}

	// Shows a rewarded video and calls onVideoFinished once it has been watched to its end.
	public void TryToShowVideoBanner () {
		Advertisement.Show ("rewardedVideo", new ShowOptions { resultCallback = result => {
			if (result == ShowResult.Finished && onVideoFinished != null)
				onVideoFinished ();
		} });
	}
}
