/*
 * Describes one clip as an editor-created asset: its name, its length, whether it waits for a
 * click or auto-advances, and which voice source accompanies it.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "VideoInfo", menuName ="CreateVideoInfo")]
public class VideoInfo : ScriptableObject
{
    public enum VideoType { NORMAL, ONETIME }

    [SerializeField]
    private int videoID;

    [SerializeField]
    private string videoName;

    /// <summary>
    /// In seconds; for ONETIME clips the controllers pass it straight to Invoke as the auto-advance
    /// delay.
    /// </summary>
    [SerializeField]
    private float videoLength;

    [SerializeField]
    private VideoType videoType;

    /// <summary>
    /// Index into VoiceHolder.audioSources.
    /// </summary>
    [SerializeField]
    private int voiceID;
    






    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public int GetVideoID()
    {
        return videoID;
    }


    public string GetVideoName()
    {
        return videoName;
    }

    public VideoType GetVideoType()
    {
        return videoType;
    }

    public float GetVideoLength()
    {
        return videoLength;
    }

    public int GetVoiceId()
    {
        return voiceID;
    }

}
