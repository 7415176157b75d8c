/*
 * Checks pooled sound players, a chance-based random sound, a stroke's looping sound and music
 * that survives a scene change. GetComponentsInChildren skips inactive objects by default, so
 * Players() lists only active pool players, and an empty result means all have been put away.
 */
using System.Linq;
using SoundPlugin;
using UnityEngine;
using Xunit;

public class SoundTests
{
    static AudioSource[] Players() =>
        SoundPool.Instance.GetComponentsInChildren<SoundPlayer>().Select(p => p.GetComponent<AudioSource>()).ToArray();

    [Fact]
    public void PooledPlayersPlayOneShotsAndReturnToThePoolWhenDone()
    {
        Play.Level("Train");
        // One click gives exactly one active player, carrying the click clip.
        Host.Click(Play.Find("Top"));
        var playing = Players().Single();
        Assert.True(playing.isPlaying);
        Assert.Equal("click", playing.clip.name);
        Host.Frame();
        // Focus loss pauses the clip and focus return resumes it.
        Host.Focus(false);
        Assert.False(playing.isPlaying);
        Host.Focus(true);
        Assert.True(playing.isPlaying);
        // After 0.2 s the clip has ended and its player is deactivated.
        Host.Run(0.2f);
        Assert.Empty(Players());
        Host.Click(Play.Find("Left"));
        // The next click reuses that same player; the pool holds three SoundPlayer children in
        // all.
        Assert.Same(playing, Players().Single());
        Assert.Equal(3, SoundPool.Instance.transform.Cast<Transform>().Count(t => t.name == "SoundPlayer"));
    }

    [Fact]
    public void ARandomSoundPlaysAtItsChance()
    {
        Play.Level("Train");
        var random = Play.Get<OneShotRandom>("Sounds");
        // At chance 0.5, 400 calls should start the win clip about 200 times. The range 160 to 240
        // allows for random spread.
        random.chancePlay = 0.5f;
        for (int k = 0; k < 400; k++) random.PlaySound();
        Assert.InRange(Players().Count(p => p.isPlaying && p.clip.name == "win"), 160, 240);
    }

    [Fact]
    public void AStrokePlaysALoopUntilItEndsAndMusicSurvivesScenes()
    {
        Play.Level("Train");
        AudioSource loop = null;
        // The listener grabs the looping player when drawing starts, because it is inactive once
        // the drag ends.
        Play.Get<TouchState>("Grid").runDrawEvent.AddListener(() => loop = Players().Single(p => p.loop));
        var music = MusicPlayer.Instance;
        // In Tap coordinates the drag runs from cell (0,0) to cell (0,4).
        Play.Do("drag Grid 5 95 45 95");
        Assert.Equal("click", loop.clip.name);
        Assert.False(loop.gameObject.activeSelf);
        Play.Do("click Menu");
        Assert.Equal("menu", Play.Scene);
        // The same MusicPlayer instance keeps playing after the change to the menu.
        Assert.Same(music, MusicPlayer.Instance);
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
    }
}
