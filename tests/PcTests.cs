/*
 * Exercises the station computer opened at event 2: desktop windows and their sounds, the
 * system-error lock, mail reading and replies, news, projects, Matt's diary and the scroll reset.
 * Each test starts with the desktop already open on a new game. Progress is read through
 * EventManager flags. Many of these flags start true at event 2 and turn false once the matching
 * action is done.
 */
using System;
using UnityEngine;
using Xunit;

public class PcTests : Play
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this setup runs before every one.
    /// </summary>
    public PcTests()
    {
        StartAt(2);
        Do("Computer OnClick");
    }

    [Fact]
    public void Desktop_WindowsOpenAndCloseWithSoundsAndThePcCloses()
    {
        // The clock label shows local time as hours and minutes, e.g. 14:05.
        Assert.Equal(DateTime.Now.ToString("HH:mm"), TextOf("Hour"));
        foreach (string window in new[] { "Mails", "News", "Projects", "ScannedFiles" })
        {
            // Each name builds both commands, e.g. PC OpenMails and PC CloseMails, and each plays
            // one sound.
            Assert.Equal("EntrarVentana", Do("PC Open" + window));
            Assert.True(Shown(window));
            Assert.Equal("CerrarVentana", Do("PC Close" + window));
            Assert.False(Shown(window));
        }

        Assert.Equal("CerrarPc", Do("PC ClosePc"));
        Assert.False(Shown("Desktop"));
        Assert.False(PlayerScript.PcMode || EventManager.interfaceMode || EventManager.ClosePC);
        // Shutdown plays the same closing sound first, then its own.
        Assert.Equal("CerrarPc Shutdown", Do("PC ShutDown"));
    }

    [Fact]
    public void Desktop_ShowsTheSystemErrorForEveryWindowWhileSecurityIsOn()
    {
        // Opening the empty Mail0 slot turns SystemSecurity on, which locks the desktop for this
        // test.
        Do("PC OpenMails", "Mail0 OpenMail", "PC CloseMails");
        Assert.True(EventManager.SystemSecurity);
        foreach (string window in new[] { "Mails", "News", "Projects", "ScannedFiles" })
        {
            // While the lock holds, opening a window plays no sound and shows the error popup
            // instead.
            Assert.Equal("", Do("PC Open" + window));
            Assert.False(Shown(window));
            Assert.Equal("System error: access locked.", TextOf("PopUpText"));
            Do("SystemPopUp SetActive false");
            Assert.False(Shown("SystemPopUp"));
        }
        // Clicking an object in the room also brings the popup back while the lock holds.
        Do("Arm OnClick");
        Assert.True(Shown("SystemPopUp"));

        // Ten seconds later the lock has lifted and a window opens again.
        Do("wait 10", "PC OpenNews");
        Assert.False(EventManager.SystemSecurity);
        Assert.True(Shown("News"));
    }

    [Fact]
    public void Mails_ListJackAndAliceAndOpeningMarksReadAndCountsDown()
    {
        Do("PC OpenMails");
        // Two objects are named Label; skip picks them in walk order, with Alice's mail first and
        // Jack's second.
        Assert.Equal("Dr. Alice Brook - Monday 9:30", TextOf("Label", 0));
        Assert.Equal("Jack Blow - Monday 9:00", TextOf("Label", 1));
        Assert.Equal("MailNoLeido", SpriteOf("Mail3"));
        Assert.Equal("2", TextOf("UnreadCount"));

        // Mail3 is Jack's slot: opening it hides the list, fills the reader and swaps the slot
        // sprite to read.
        Do("Mail3 OpenMail");
        Assert.False(Shown("Mails"));
        Assert.Equal("Jack Blow", TextOf("Remitente"));
        Assert.Equal("Send me the report today.", TextOf("Message"));
        Assert.Equal("JackIcon", SpriteOf("Icon"));
        Assert.Equal("MailLeido", SpriteOf("Mail3"));
        Assert.Equal("1", TextOf("UnreadCount"));
        Assert.False(EventManager.JackBlowMailOpen);

        // Reopening a read mail leaves the count at 1, so each mail is counted only once.
        Do("PC BackMailRead", "Mail3 OpenMail");
        Assert.Equal("1", TextOf("UnreadCount"));

        Do("PC BackMailRead", "Mail2 OpenMail");
        Assert.Equal("AliceIcon", SpriteOf("Icon"));
        Assert.Equal("0", TextOf("UnreadCount"));
        Assert.False(EventManager.Mail_Alice_1);
    }

    [Fact]
    public void Mails_AnEmptySlotMakesClarisseWarnAndOpensNothing()
    {
        // Mail0 holds no mail: Clarisse warns and the lock comes on, while the reader stays closed
        // and the count stays at 2.
        Do("PC OpenMails", "Mail0 OpenMail");
        Assert.Equal("There is nothing there. Do as I say.", TextOf("ClarisseText"));
        Assert.True(EventManager.SystemSecurity);
        Assert.False(Shown("MailRead"));
        Assert.Equal("2", TextOf("UnreadCount"));
    }

    [Fact]
    public void Reply_SendsJacksAnswerWhichShowsWhenReopened()
    {
        Do("PC OpenMails", "Mail3 OpenMail", "MailRead Reply");
        Assert.True(Shown("ReplyPanel"));
        // ImPolite and Polite only set the shown answer; the choice made last before Send, Polite
        // here, is the one sent.
        Do("MailRead ImPolite");
        Assert.Equal("Do it yourself.", TextOf("Answer"));
        Do("MailRead Polite");
        Assert.Equal("RespuestaEmail", Do("PC Send"));
        Assert.True(Shown("Mails"));
        Assert.False(Shown("MailRead"));
        Assert.False(EventManager.JackBlowPolite);
        Assert.True(EventManager.JackBlowInPolite && EventManager.JackBlowNotReply);

        // Once a reply is sent, Reply shows the sent answer without the reply panel.
        Do("Mail3 OpenMail", "MailRead Reply");
        Assert.Equal("Of course, you will have it today.", TextOf("Answer"));
        Assert.False(Shown("ReplyPanel"));

        Do("MailRead NotReply", "PC Send");
        Assert.True(EventManager.JackBlowNotReply);
    }

    [Fact]
    public void Reply_ToAliceMakesClarisseWarn()
    {
        // Alice's mail cannot be answered: Reply opens no panel, Clarisse warns and the lock comes
        // on.
        Do("PC OpenMails", "Mail2 OpenMail", "MailRead Reply");
        Assert.False(Shown("ReplyPanel"));
        Assert.Equal("You must not answer Dr. Brook.", TextOf("ClarisseText"));
        Assert.True(EventManager.SystemSecurity);
    }

    [Fact]
    public void News_ShowTheHeadlineAndStoryAndClearCheckNews()
    {
        Assert.True(EventManager.CheckNews);
        Do("PC OpenNews");
        Assert.Equal("Station opens a new lab", TextOf("Titular"));
        Assert.Equal("The station has opened a new laboratory for its research.", TextOf("Noticia"));
        Assert.False(EventManager.CheckNews);
    }

    [Fact]
    public void Projects_TechArmOpensGoesBackAndCloses()
    {
        Do("PC OpenProjects", "PC OpenProjectsTechArm");
        Assert.True(Shown("TechArm"));
        Assert.False(Shown("Projects"));
        // Back returns to the project list with a sound; Close hides both the project and the
        // list.
        Assert.Equal("VolverAtras", Do("PC BackProjectOpen"));
        Assert.True(Shown("Projects"));
        Assert.False(Shown("TechArm"));
        Do("PC OpenProjectsTechArm", "PC CloseProjectOpen");
        Assert.False(Shown("TechArm") || Shown("Projects"));
    }

    [Fact]
    public void MattsDiary_TurnsBetweenItsTwoEntriesAndStopsAtTheEnds()
    {
        Do("PC OpenScannedFiles", "PC OpenMattDiarie", "wait 1");
        Assert.False(Shown("ScannedFiles"));
        Assert.Equal("Matt's personal diary - March 1", TextOf("DiaryTitle"));
        Assert.Equal("01", TextOf("PageNumber"));
        Assert.Equal("Today Clarisse would not let me in.", TextOf("DiaryText"));

        // Right twice from page 01 ends on 02, and Left twice ends on the first entry, so paging
        // stops at both ends rather than wrapping.
        Do("MattDiary Right", "MattDiary Right");
        Assert.Equal("02", TextOf("PageNumber"));
        Assert.Equal("Something is wrong with the main device.", TextOf("DiaryText"));
        Do("MattDiary Left", "MattDiary Left");
        Assert.Equal("Matt's personal diary - March 1", TextOf("DiaryTitle"));

        Assert.Equal("VolverAtras", Do("PC BackMattDiarie"));
        Assert.True(Shown("ScannedFiles"));
        Do("PC OpenMattDiarie", "PC CloseMattDiarie");
        Assert.False(Shown("MattDiary"));
    }

    [Fact]
    public void ScrollReset_ClosingAWindowPutsItsTextBack()
    {
        // The command moves the news text to y = -4, as a scroll would; closing and reopening the
        // window puts it back at 0.
        Do("PC OpenNews", "Noticia position 0,-4,0");
        Assert.Equal(-4, Any("Noticia").transform.position.y);
        Do("PC CloseNews", "PC OpenNews");
        Assert.Equal(0, Any("Noticia").transform.position.y);
    }
}
