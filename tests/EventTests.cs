/*
 * Starts the game at each of the five events through the options menu, then checks what Clarisse
 * says and which flags each event opens. The Theory runs one case per event. The Fact visits the
 * events in turn and calls GameScene.New between them, so each StartAt replays its intro commands
 * on a new game.
 */
using Xunit;

public class EventTests : Play
{
    [Theory]
    [InlineData(0, "Good morning. Matt is resting; let him be for now.")]
    [InlineData(1, "Switch on the scanner and scan Matt.")]
    [InlineData(2, "You have new mail. Check the computer.")]
    [InlineData(3, "Scan the arm and the laser, then check the main device.")]
    [InlineData(4, "The day is over. See you tomorrow.")]
    public void EachEvent_ClarisseSaysItsLineUntilTheClick(int e, string line)
    {
        Begin(e);
        Assert.Equal(line, TextOf("ClarisseText"));
        Assert.Equal("Clarisse", SpriteOf("ClarisseIcon"));
        Assert.True(AnimOf("ButtonAnim").GetBool("On"));

        // The click plays ClarisseOut alone; Do joins sounds with spaces, so a single name means
        // nothing else sounded.
        Assert.Equal("ClarisseOut", Do("down", "up", "wait 1"));
        Assert.False(AnimOf("ButtonAnim").GetBool("On"));
        Assert.Equal("", TextOf("ClarisseText"));
    }

    [Fact]
    public void EachEvent_OpensItsStep()
    {
        StartAt(0);
        Assert.True(PlayerScript.PlayerActivate);
        Assert.False(PlayerScript.CanScann || PlayerScript.CanPc || PlayerScript.CanInformation);

        GameScene.New();
        StartAt(1);
        Assert.True(PlayerScript.CanScann && EventManager.FirsMattScan);
        Assert.False(PlayerScript.CanPc);

        GameScene.New();
        StartAt(2);
        Assert.True(PlayerScript.CanPc && PlayerScript.CanInformation);
        Assert.True(EventManager.JackBlowMailOpen && EventManager.Mail_Alice_1 && EventManager.CheckNews && EventManager.ClosePC);
        Assert.True(EventManager.JackBlowPolite && EventManager.JackBlowInPolite && EventManager.JackBlowNotReply);
        // Event 2 starts with two unread mails: Jack's and Alice's, which PcTests opens as Mail3
        // and Mail2.
        Assert.Equal(2, EventManager.nMessageUnRead);

        GameScene.New();
        StartAt(3);
        Assert.True(PlayerScript.CanScann && PlayerScript.CanInformation && PlayerScript.CanMainDevice && PlayerScript.CanGenerator);
        Assert.True(ScannerObjectTrigger.CanScannObjects);
        // Event 3 sets FirsMattScan false, while event 1 sets it true, so Matt's first scan is no
        // longer open here.
        Assert.False(EventManager.FirsMattScan);
    }
}
