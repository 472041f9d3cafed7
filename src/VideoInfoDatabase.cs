/*
 * Editor-created asset holding the ordered clip list; the controllers read it by position, so its
 * order sets the playback sequence.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "VideoInfoDatabase", menuName ="CreateVideoInfoDatabase")]
public class VideoInfoDatabase : ScriptableObject
{
    [SerializeField]
    private List<VideoInfo> videoInfoLists = new List<VideoInfo>();


    public List<VideoInfo> GetVideoInfoLists()
    {
        return videoInfoLists;
    }


}
