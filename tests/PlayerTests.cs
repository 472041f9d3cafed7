using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Xunit;

/// <summary>
/// One test a job, through the player's start-up and scene builder and the stand-in's clock.
/// </summary>
public class PlayerTests
{
    static VideoPlayer Clip(int index)
    {
        return Player.videoHolder.videoList[index].videoPlayer;
    }

    // The voice of a database entry.
    static AudioSource Voice(int index)
    {
        // Picked by the entry's voice id, which need not equal its position.
        return Player.voiceHolder.audioSources[Player.database.GetVideoInfoLists()[index].GetVoiceId()];
    }

    // Clicks progress once the 0.2 s lock of the click before is over.
    static void Progress(int clicks)
    {
        for (int i = 0; i < clicks; i++)
        {
            // Waiting first lets the lock of the click before run out; Progress(3) from clip 0
            // ends on clip 3.
            Time.Pass(0.2f);
            Player.Command("progress");
        }
    }

    [Fact]
    public void StartUpSetsAWindowed1280x720Screen()
    {
        // Player never sets the screen; these values come from the start-up methods StartGame
        // runs.
        Player.StartGame();

        Assert.Equal(1280, Screen.width);
        Assert.Equal(720, Screen.height);
        Assert.False(Screen.fullScreen);
    }

    [Fact]
    public void MainOpensOnClip0WithItsVoice()
    {
        Player.StartGame();

        Assert.False(Player.ui.returnButton.interactable);
        Assert.Equal(0f, Player.ui.black.color.a);
        Assert.Equal(0f, Player.ui.trialEnd.color.a);
        Assert.All(Player.videoHolder.videoList, mp => Assert.Equal(VideoAudioOutputMode.None, mp.videoPlayer.audioOutputMode));
        for (int i = 0; i < 7; i++)
        {
            Assert.Equal(0.5f, Player.voiceHolder.audioSources[i].volume);
        }
        Assert.Equal(0.9f, Player.voiceHolder.audioSources[7].volume);
        Assert.True(Clip(0).isPlaying);
        Assert.True(Voice(0).isPlaying);
    }

    [Fact]
    public void ProgressOnANormalClipPlaysTheNextAndLocksTheButtonFor0Point2Seconds()
    {
        Player.StartGame();
        // A click straight after start is expected not to reach clip 1; the wait inside
        // Progress(1) lets the next click through.
        Player.Command("progress");
        Assert.False(Clip(1).isPlaying);

        Progress(1);

        Assert.True(Clip(1).isPlaying);
        Assert.True(Clip(0).isPaused);
        Assert.True(Voice(1).isPlaying && Voice(1).loop);
        Assert.False(Voice(0).isPlaying);
        Assert.False(Player.ui.progressButton.interactable);
        // 0.2 s after the click the button is free but clip 0 is still active; 0.8 s later it is
        // hidden.
        Time.Pass(0.2f);
        Assert.True(Player.ui.progressButton.interactable);
        Assert.True(Player.videoHolder.videoList[0].gameObject.activeSelf);
        Time.Pass(0.8f);
        Assert.False(Player.videoHolder.videoList[0].gameObject.activeSelf);
    }

    [Fact]
    public void AOneTimeClipAdvancesByItselfUnlessClickedOnFirst()
    {
        float t_Delay = Player.database.GetVideoInfoLists()[3].GetVideoLength();
        Player.StartGame();
        Progress(3);
        Assert.True(Voice(3).isPlaying && !Voice(3).loop);

        Time.Pass(t_Delay);
        Assert.True(Clip(4).isPlaying);

        Player.StartGame();
        // Here clip 3 is clicked away 0.2 s in, so its own advance is expected to be dropped:
        // after its length passes, clip 4 still plays and clip 5 has not started.
        Progress(4);
        Time.Pass(t_Delay);
        Assert.True(Clip(4).isPlaying);
        Assert.False(Clip(5).isPlaying);
    }

    [Fact]
    public void MainUnlocksReturnAtClip8AndEndsInTheTrialEndOverlay()
    {
        Player.StartGame();
        Progress(7);
        Assert.False(Player.ui.returnButton.interactable);

        Progress(1);
        Assert.True(Clip(8).isPlaying);
        Assert.True(Player.ui.returnButton.interactable);

        Progress(1);
        // The ninth click shows the end overlay instead of a clip 9.
        Assert.Equal(0.5f, Player.ui.black.color.a);
        Assert.Equal(1f, Player.ui.trialEnd.color.a);
        Assert.False(Clip(9).isPlaying);
    }

    [Fact]
    public void ReturnReloadsMainFromClip0()
    {
        Player.StartGame();
        Progress(9);

        Player.Command("return");

        // These read the reloaded scene's objects, since BuildScene replaced Player.ui and the
        // holders.
        Assert.Equal("Main", Player.sceneName);
        Assert.True(Clip(0).isPlaying);
        Assert.False(Clip(8).isPlaying);
        Assert.Equal(0f, Player.ui.trialEnd.color.a);
    }

    [Fact]
    public void Main2PlaysClips24To30AndStartsOver()
    {
        Player.StartGame();
        SceneManager.LoadScene("Main2");
        Assert.True(Clip(24).isPlaying);
        Assert.True(Player.ui.returnButton.interactable);

        for (int i = 25; i <= 30; i++)
        {
            Progress(1);
            Assert.True(Clip(i).isPlaying);
        }
        // The click after clip 30 is expected to wrap to clip 24 within Main2.
        Progress(1);

        Assert.Equal("Main2", Player.sceneName);
        Assert.True(Clip(24).isPlaying);
        Assert.False(Clip(30).isPlaying);
    }

    [Fact]
    public void AClipIsFoundAndPlayedByName()
    {
        Player.StartGame();

        VideoInfo t_VideoInfo = Player.controller.GetVideoInfoByName("Clip05");
        Assert.Equal(5, t_VideoInfo.GetVideoID());
        Player.videoHolder.PlayVideoByName("Clip05");
        Assert.True(Clip(5).isPlaying);
    }
}
