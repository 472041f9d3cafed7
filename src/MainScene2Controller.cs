/*
 * Drives a click-through sequence of clips from index 24 to 30, pairing each VideoHolder clip with
 * the database entry at the same position and a voice in VoiceHolder. Each progress click, or a
 * timer after a one-time clip, runs OnProgressButtonClicked, which holds the button off briefly
 * and calls PlayNextVideo. PlayNextVideo starts the current clip and voice, retires the previous
 * clip and advances currentVideoIndex. Past index 30 the scene Main2 is loaded.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainScene2Controller : MonoBehaviour
{
    private Dictionary<VideoInfo, int> numOfVideoInfo = new Dictionary<VideoInfo, int>();

    [SerializeField]
    private VideoInfoDatabase videoInfoDatabase;

    public VideoHolder videoHolder;
    public VoiceHolder voiceHolder;
    public UIController ui;

    /// <summary>
    /// Serves as the next clip to play and, minus one, as the clip now showing; 24 is the first, so
    /// the stop and sleep helpers do nothing while it is still 24.
    /// </summary>
    private int currentVideoIndex = 24;


    // Start is called before the first frame update
    void Start()
    {
        ui.returnButtonInteractable();

        OnProgressButtonClicked();
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnProgressButtonClicked()
    {

        // After clip 30 the scene is loaded anew, and this method ends there.
        if (currentVideoIndex >= 31)
        {
            SceneManager.LoadScene("Main2");
            return;
        }

        Debug.Log("currentVI:" + currentVideoIndex);

        // Cancels a pending auto-advance from a one-time clip so that a manual click does not
        // advance twice.
        CancelInvoke("OnProgressButtonClicked");

        ProgressButtonDisinteractable();
        // Holds the button off for 0.2 seconds to absorb repeated clicks.
        Invoke("ProgressButtonInteractable", 0.2f);
        PlayNextVideo();


    }

    public void OnReturnButtonClicked()
    {
        SceneManager.LoadScene("Main");
    }


    public void PlayNextVideo()
    {

        VideoInfo t_VideoInfo = videoInfoDatabase.GetVideoInfoLists()[currentVideoIndex];
        VideoInfo.VideoType videoType = t_VideoInfo.GetVideoType();


        if(videoType == VideoInfo.VideoType.NORMAL)
        {
            videoHolder.PlayVideoByIndex(currentVideoIndex);
            StopPreviousVideo();
            voiceHolder.StopAllVoices();
            voiceHolder.PlayVoiceByIndex(t_VideoInfo.GetVoiceId());
        }
        else if (videoType == VideoInfo.VideoType.ONETIME)
        {
            float t_Delay = t_VideoInfo.GetVideoLength();
            videoHolder.PlayVideoByIndex(currentVideoIndex);
            // Advances on its own once the clip length in seconds has passed.
            Invoke("OnProgressButtonClicked", t_Delay);
            voiceHolder.StopAllVoices();
            voiceHolder.PlayVoiceOneTimeByIndex(t_VideoInfo.GetVoiceId());

        }

        SleepPreviousVideo();

        

        if (currentVideoIndex >= 24)
        {
            ui.returnButtonInteractable();
        }


        currentVideoIndex++;
        


    }


    public void StopPreviousVideo()
    {
        
        if (currentVideoIndex <= 24)
        {
            return;
        }
        videoHolder.StopVideoByIndex(currentVideoIndex - 1);
    }

    public void StopCurrentVideo()
    {
        videoHolder.StopVideoByIndex(currentVideoIndex);
    }

    public void SleepPreviousVideo()
    {
        if (currentVideoIndex <= 24)
        {
            return;
        }
        videoHolder.SleepVideoWithDelayByIndex(currentVideoIndex - 1);
    }

    public void ProgressButtonInteractable()
    {
        ui.progressButtonInteractable();
    }
    public void ProgressButtonDisinteractable()
    {
        ui.progressButtonDisInteractable();
    }

    public VideoInfo GetVideoInfoByName(string searchName)
    {

        return videoInfoDatabase.GetVideoInfoLists().Find(videoName => videoName.GetVideoName() == searchName);
    }



}
