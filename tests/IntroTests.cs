/*
 * Drives the title screen and the intro. The first key shows the language buttons, and Tab toggles
 * the options where the intro and the starting event are chosen. With the intro on, StartGame
 * plays the logo and Clarisse's tutorial, and a click opens the scene. With the intro off,
 * StartGame goes straight to the scene. Either way, the event line appears two seconds after the
 * scene opens, in the language passed to StartGame.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class IntroTests : Play
{
    const string Tutorial = "Hello, I am Clarisse, the station's AI. Click to begin.";

    [Fact]
    public void IntroScreen_FirstKeyShowsTheLanguagesAndTabTogglesTheOptions()
    {
        Assert.True(Camera.main.GetComponent<GlitchesContScript>().enabled);
        Assert.True(Shown("Press"));
        Assert.False(Shown("EN"));

        Do("key Space");
        Assert.False(Shown("Press"));
        Assert.True(Shown("EN"));
        Assert.True(Shown("ES"));

        Do("key Tab");
        Assert.True(Shown("IntroToggle"));
        Assert.True(Shown("EventDropdown"));
        Do("key Tab");
        Assert.False(Shown("IntroToggle"));
    }

    [Fact]
    public void StartWithoutIntro_OpensTheSceneAndTheChosenEventTwoSecondsLaterInThatLanguage()
    {
        // Tab opens the options so the toggle and dropdown can be set; dropdown value 1 picks the
        // scanner event, whose line is then checked in Spanish.
        Do("key Space", "key Tab", "IntroToggle isOn false", "EventDropdown value 1", "GameManager StartGame ES");
        Assert.False(Camera.main.GetComponent<GlitchesContScript>().enabled);
        Assert.False(Shown("SHW"));
        Assert.False(Shown("IA"));
        Assert.True(Shown("Matt"));
        // The cursor stays hidden, and the text empty, until the event line appears after the
        // two-second wait.
        Assert.False(Cursor.visible);
        Assert.Equal("", TextOf("ClarisseText"));

        Do("wait 2");
        Assert.Equal("Enciende el escáner y escanea a Matt.", TextOf("ClarisseText"));
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void StartGame_RunsOnce()
    {
        Do("key Space", "GameManager StartGame EN");
        Assert.True(Shown("Logo"));
        Assert.False(Shown("Scene"));

        // A second StartGame, in Spanish, changes nothing: three seconds on the scene is still
        // hidden, and the tutorial later appears in English.
        Do("GameManager StartGame ES", "wait 3");
        Assert.False(Shown("Scene"));
        Do("Logo StartIA");
        Assert.Equal(Tutorial, TextOf("IAText"));
    }

    [Fact]
    public void LogoAndIa_PlayTheMusicAndTheClickOpensTheSceneAndTheEvent()
    {
        Do("key Space", "GameManager StartGame EN");
        Assert.Equal("LogoMusic", Do("Logo LogoMusic"));
        Do("Logo Distorted");
        Assert.True(Camera.main.GetComponent<CameraFilterPack_TV_Distorted>().enabled);

        // StartIA plays two sounds in this order and sets the intro music channel to loop.
        Assert.Equal("ComandosConFundidoFinal IntroMusic", Do("Logo StartIA"));
        Assert.True(SoundManager._IntroMusicCanal1.loop);
        Assert.False(Shown("Logo"));
        Assert.Equal(Tutorial, TextOf("IAText"));

        Do("wait 3");
        Assert.False(Shown("Scene"));
        Do("down", "up");
        Assert.False(Shown("IA"));
        Assert.True(Shown("Scene"));
        Do("wait 2");
        Assert.Equal("Good morning. Matt is resting; let him be for now.", TextOf("ClarisseText"));
    }

    [Fact]
    public void Quit_EndsTheGame()
    {
        Do("key Space", "GameManager StartGame EN");
        // Both commands go in one script; after Quit, StartIA has no effect, so the logo stays
        // shown and the IA text stays empty.
        GameScene.Run(new StringReader("Logo Quit\nLogo StartIA\n"));
        Assert.True(Shown("Logo"));
        Assert.Equal("", TextOf("IAText"));
    }
}
