/*
 * Plays the Unity Ads "rewardedVideo" placement. When it closes, VideoFinished passes goldReward
 * and silverReward to IAPManager.AddMoney, with a flag that is true only if the ad played to the
 * end.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class VideoReward : MonoBehaviour {

	public IAPManager manager;

	public int goldReward = 100;
	public int silverReward = 1000;

	// Use this for initialization
	void Start () {
		this.enabled = false;
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void ShowVideo()
	{
		ShowOptions so = new ShowOptions ();
		so.resultCallback = VideoFinished;
		Advertisement.Show ("rewardedVideo", so);

	}

	public void VideoFinished(ShowResult result)
	{
		manager.AddMoney (goldReward, silverReward, (result == ShowResult.Finished), false);
	}
}
