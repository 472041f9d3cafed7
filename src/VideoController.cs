using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// Holds a VideoPlayer reference but has no behaviour.
/// </summary>
public class VideoController : MonoBehaviour
{

    public VideoPlayer vp1;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


}
