/*
 * Owns the voice audio sources addressed by each clip's voice ID, and plays one either looped or
 * once after callers stop all of them.
 */
using UnityEngine;

public class VoiceHolder : MonoBehaviour
{

    public AudioSource[] audioSources;
    AudioSource currentAudioSource;



    // Start is called before the first frame update
    void Start()
    {
        // Sets every source to half volume and the eighth source to 0.9, so at least eight sources
        // must be assigned.
        foreach(AudioSource s in audioSources)
        {
            s.volume = 0.5f;
            audioSources[7].volume = 0.9f;
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayVoiceByIndex(int id)
    {
        currentAudioSource = audioSources[id];

        currentAudioSource.loop = true;
        currentAudioSource.Play();

    }

    public void PlayVoiceOneTimeByIndex(int id)
    {
        currentAudioSource = audioSources[id];

        currentAudioSource.loop = false;
        currentAudioSource.Play();

    }

    public void StopAllVoices()
    {
        foreach(AudioSource s in audioSources)
        {
            s.Stop();
        }
    }

}
