/*
 * Steps sessions opened with Begin(4) or StartAt(4) through timed waits, asserting Clock text and
 * animation states against times taken from DateTime.Now.
 */
using System;
using Xunit;

public class TimeTests : Play
{
    [Fact]
    public void NewDay_ShowsNowAMinuteLaterThenEightAndEnds()
    {
        Begin(4);
        DateTime now = DateTime.Now;
        Assert.Equal(now.ToString("HH:mm"), TextOf("Clock"));
        Do("wait 1");
        Assert.Equal("TextFadeIn", AnimOf("Clock").state);
        Do("wait 1");
        Assert.Equal(now.AddMinutes(1).ToString("HH:mm"), TextOf("Clock"));
        Do("wait 3");
        Assert.Equal("TextFadeOut", AnimOf("Clock").state);
        Do("wait 3");
        // "7:59" has no leading zero while "08:00" has one, so each string is asserted exactly.
        Assert.Equal("7:59", TextOf("Clock"));
        Do("wait 2");
        Assert.Equal("08:00", TextOf("Clock"));
        Do("wait 3");
        // The TimeTransition state stays empty here and becomes EndTransition only half a second
        // later.
        Assert.Equal("", AnimOf("TimeTransition").state);
        Do("wait 0.5");
        Assert.Equal("EndTransition", AnimOf("TimeTransition").state);
    }

    [Fact]
    public void IniTime_CountsUpToEight()
    {
        StartAt(4);
        Do("wait 14", "TimeTransition IniTime", "wait 145");
        // Already at 8 there is nothing to count, and the transition's "08:00" stays.
        Assert.Equal(DateTime.Now.Hour == 8 ? "08:00" : "8:0", TextOf("Clock"));
    }
}
