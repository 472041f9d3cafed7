/*
 * Keeps the scene's clip players in a list whose order must match the video database, since the
 * controllers index both with the same number. It forwards play, pause and delayed-hide requests
 * to those players.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

public class VideoHolder : MonoBehaviour
{
    public List<MyVideoPlayer> videoList;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayVideoByName(string videoName)
    {
        // Matches on the game object name that VideoName returns, not on the videoName field; with
        // no match, Find returns null.
        MyVideoPlayer mp = videoList.Find(x => x.VideoName() == videoName);
        Debug.Log("search result: " + mp.VideoName());
        mp.Play();
    }

    public void PlayVideoByIndex(int videoIndex)
    {
        MyVideoPlayer mp = videoList[videoIndex];
        Debug.Log(mp.videoName);
        Debug.Log("PlayVideoByIndex: " + videoIndex);
        mp.Play();
        

    }

    public void StopVideoByIndex(int videoIndex)
    {
        MyVideoPlayer mp = videoList[videoIndex];
        mp.Stop();
    }

    public void StopVideoWithDelayByIndex(int videoIndex)
    {
        MyVideoPlayer mp = videoList[videoIndex];
        mp.Stop();
    }

    public void SleepVideoWithDelayByIndex(int videoIndex)
    {
        MyVideoPlayer mp = videoList[videoIndex];
        mp.DelaySleep();
    }


}
