/*
 * Runs the opening sequence of clips 0 to 8 with the same flow as the second scene's controller.
 * Each progress click, or a timer after a one-time clip, holds the button off briefly and calls
 * PlayNextVideo. PlayNextVideo plays the clip and voice at currentVideoIndex, pauses and later
 * deactivates the previous clip, and advances the index. Once index 9 is reached, the end overlay
 * is shown instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainSceneController : MonoBehaviour
{
    private Dictionary<VideoInfo, int> numOfVideoInfo = new Dictionary<VideoInfo, int>();

    [SerializeField]
    private VideoInfoDatabase videoInfoDatabase;

    public VideoHolder videoHolder;
    public VoiceHolder voiceHolder;
    public UIController ui;


    private int currentVideoIndex = 0;

    // Start is called before the first frame update
    void Start()
    {

        OnProgressButtonClicked();
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnProgressButtonClicked()
    {

        if(currentVideoIndex >= 31)
        {
            SceneManager.LoadScene("Main2");
        }

        Debug.Log("currentVI:" + currentVideoIndex);
        
        CancelInvoke("OnProgressButtonClicked");

        ProgressButtonDisinteractable();
        Invoke("ProgressButtonInteractable", 0.2f);
        PlayNextVideo();


    }

    public void OnReturnButtonClicked()
    {
        SceneManager.LoadScene("Main");
    }


    public void PlayNextVideo()
    {

        // The index stops growing at 9, so every later click only shows the end overlay again.
        if(currentVideoIndex >= 9)
        {
            ui.activateEndPointUI();
            return;
        }


        VideoInfo t_VideoInfo = videoInfoDatabase.GetVideoInfoLists()[currentVideoIndex];
        VideoInfo.VideoType videoType = t_VideoInfo.GetVideoType();


        if(videoType == VideoInfo.VideoType.NORMAL)
        {
            videoHolder.PlayVideoByIndex(currentVideoIndex);
            // Only NORMAL clips pause the previous one here; after a ONETIME clip, the previous
            // clip is only deactivated a second later by SleepPreviousVideo.
            StopPreviousVideo();
            voiceHolder.StopAllVoices();
            voiceHolder.PlayVoiceByIndex(t_VideoInfo.GetVoiceId());
        }
        else if(videoType == VideoInfo.VideoType.ONETIME)
        {
            float t_Delay = t_VideoInfo.GetVideoLength();
            videoHolder.PlayVideoByIndex(currentVideoIndex);
            Invoke("OnProgressButtonClicked", t_Delay);
            voiceHolder.StopAllVoices();
            voiceHolder.PlayVoiceOneTimeByIndex(t_VideoInfo.GetVoiceId());
            
        }

        SleepPreviousVideo();

        

        // Enables return while clip 8, the last one, plays: at index 8 the button unlocks, then
        // the index becomes 9.
        if(currentVideoIndex >= 8)
        {
            ui.returnButtonInteractable();
        }


        currentVideoIndex++;
        
    }

   
    public void StopPreviousVideo()
    {
        // At index 0 nothing has played yet, so there is no previous clip to stop.
        if (currentVideoIndex <= 0)
        {
            return;
        }
        videoHolder.StopVideoByIndex(currentVideoIndex-1);
    }

    public void StopCurrentVideo()
    {
        videoHolder.StopVideoByIndex(currentVideoIndex);
    }

    public void SleepPreviousVideo()
    {
        if(currentVideoIndex <= 0)
        {
            return;
        }
        videoHolder.SleepVideoWithDelayByIndex(currentVideoIndex-1);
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
