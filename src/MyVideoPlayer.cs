/*
 * Wraps one VideoPlayer and mutes its own audio so that sound comes from the voice sources; on
 * request it shows, hides, plays or pauses its game object.
 */
using UnityEngine;
using UnityEngine.Video;

public class MyVideoPlayer : MonoBehaviour
{
    public VideoPlayer videoPlayer;
    public string videoName;


    // Start is called before the first frame update
    void Start()
    {
        videoPlayer.audioOutputMode = VideoAudioOutputMode.None;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Init()
    {
        gameObject.SetActive(true);
    }
    public void Sleep()
    {
        gameObject.SetActive(false);
    }

    public void DelaySleep()
    {
        // Deactivates the object one second later rather than at once.
        Invoke("Sleep", 1f);
    }
    public void Play()
    {
        videoPlayer.Play();
        
        Debug.Log("PlayVideo");
    }

    public void Stop()
    {
        
        // Pausing keeps the playback position, so a later Play resumes rather than restarts.
        videoPlayer.Pause();

    }

    public string VideoName()
    {
         return gameObject.name;
    }
}
