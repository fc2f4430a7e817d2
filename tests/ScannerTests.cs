/*
 * Covers scanner mode and the room's objects. Switching the mode toggles the camera edge filter,
 * the scanner panel and the scanner's own cursor. In scanner mode, a click on an object starts a
 * sweep. About two seconds later, Clarisse gives the result with an arrow that closes it. Results
 * set EventManager check flags, and the main device's hover layers and load bars follow which of
 * the arm and the laser were checked. Outside scanner mode, a click gives Clarisse's description
 * or opens the PC or the generator.
 */
using UnityEngine;
using Xunit;

public class ScannerTests : Play
{
    const string ArmScan = "Mechanical arm: load checked.";

    [Fact]
    public void ScannerMode_SwitchesTheFilterPanelAndCursorOnAndBack()
    {
        StartAt(1);
        Assert.Equal("ScannerSwap", Do("Player SwitchScannerMode"));
        var edge = Camera.main.GetComponent<EdgeFilterScript>();
        Assert.True(edge.enabled);
        Assert.Equal(1.5f, edge.GreenAmplifier);
        Assert.True(Shown("ScannerPanel"));
        Assert.Equal("ButtonNormal", SpriteOf("ScannerButton"));
        Assert.False(Cursor.visible);
        // Moving the mouse to 960,648 places the scanner cursor, whose world y is checked to three
        // decimals.
        Do("mouse 960 648");
        Assert.Equal(1.4f, Any("ScannerCursor").transform.position.y, 3);

        Do("Player SwitchScannerMode");
        Assert.False(edge.enabled);
        Assert.False(Shown("ScannerPanel"));
        Assert.False(Shown("ScannerCursor"));
        Assert.Equal("ButtonScanner", SpriteOf("ScannerButton"));
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void ScannerMode_StaysOffUntilScanningIsAllowed()
    {
        StartAt(0);
        // At event 0 scanning is not allowed, so the switch plays no sound and shows no panel.
        Assert.Equal("", Do("Player SwitchScannerMode"));
        Assert.False(Shown("ScannerPanel"));
    }

    [Fact]
    public void ScanAnObject_SweepsThenClarisseTellsUntilTheArrowClosesIt()
    {
        StartAt(3);
        Do("Player SwitchScannerMode", "Arm OnPointerEnter");
        // A hover in scanner mode starts the object's scan animation; the click then moves it to
        // the sweep.
        Assert.Equal("Escaner_Start", AnimOf("ArmAnim").state);
        Do("Arm OnClick");
        Assert.Equal("Escaner_Barrido", AnimOf("ArmAnim").state);
        // The result arrives between 1.5 and 2 seconds after the click: still empty at 1.5, shown
        // at 2.
        Do("wait 1.5");
        Assert.Equal("", TextOf("ClarisseText"));
        Do("wait 0.5");
        Assert.Equal(ArmScan, TextOf("ClarisseText"));
        Assert.True(Shown("Flechita"));
        Assert.True(EventManager._CheckArm);

        // Leaving the arm or Clarisse's button does not close a scan result; only the arrow
        // command does.
        Do("Arm OnPointerExit", "ClarisseButton OnPointerExit", "wait 1");
        Assert.Equal(ArmScan, TextOf("ClarisseText"));
        Do("Player CloseScannerTextPanel");
        Assert.False(Shown("Flechita"));
        Assert.Equal("", TextOf("ClarisseText"));
        // After closing, the animation goes back to Escaner_Start and falls to Escaner_Null a
        // second later, and a new click sweeps again.
        Assert.Equal("Escaner_Start", AnimOf("ArmAnim").state);
        Do("wait 1");
        Assert.Equal("Escaner_Null", AnimOf("ArmAnim").state);

        Do("Arm OnClick");
        Assert.Equal("Escaner_Barrido", AnimOf("ArmAnim").state);
    }

    [Fact]
    public void ScanAnObject_IsDroppedWhenTheScannerIsLeftDuringTheSweep()
    {
        StartAt(3);
        // Leaving scanner mode during the sweep drops the scan: no text after three seconds, and
        // the arm stays unchecked.
        Do("Player SwitchScannerMode", "Arm OnClick", "Player SwitchScannerMode", "wait 3");
        Assert.Equal("", TextOf("ClarisseText"));
        Assert.False(EventManager._CheckArm);
    }

    [Fact]
    public void ScanMatt_GivesHisDiaryOnce()
    {
        StartAt(1);
        Do("Player SwitchScannerMode", "Matt OnPointerEnter");
        Assert.Equal("Escaner_Start", AnimOf("MattAnim").state);
        // Matt's first scan at event 1 shows his vitals, activates his diary file and clears
        // FirsMattScan.
        Do("Matt OnClick", "wait 2");
        Assert.Equal("Matt: vital signs stable.", TextOf("ClarisseText"));
        Assert.True(Any("MattDiaryFile").activeSelf);
        Assert.False(EventManager.FirsMattScan);

        // With FirsMattScan cleared, the hover only reaches Escaner_Null and a second click gives
        // no text, so the diary is given once.
        Do("Player CloseScannerTextPanel", "Matt OnPointerExit", "wait 1", "Matt OnPointerEnter");
        Assert.Equal("Escaner_Null", AnimOf("MattAnim").state);
        Do("Matt OnClick", "wait 2");
        Assert.Equal("", TextOf("ClarisseText"));
    }

    [Fact]
    public void ScanMatt_IsIgnoredOutsideHisEvent()
    {
        StartAt(3);
        // At event 3 Matt reacts to nothing: no animation, no text, and the cursor stays Normal.
        Do("Player SwitchScannerMode", "Matt OnPointerEnter", "Matt OnClick", "wait 2");
        Assert.Equal("", AnimOf("MattAnim").state);
        Assert.Equal("", TextOf("ClarisseText"));
        Assert.Equal("Normal", Cursor.current.name);
    }

    [Fact]
    public void ObjectInformation_ClarisseTellsAboutItAndTheComputerOpensThePc()
    {
        StartAt(3);
        // Outside scanner mode a click gives a description rather than a scan, so the laser stays
        // unchecked.
        Do("Laser OnClick");
        Assert.Equal("A cutting laser.", TextOf("ClarisseText"));
        Assert.True(Shown("Flechita"));
        Assert.False(EventManager._CheckLaser);
        // At event 3 the computer is only described; at event 2, where CanPc is on, the same click
        // opens the desktop.
        Do("Player CloseScannerTextPanel", "wait 1", "Computer OnClick");
        Assert.Equal("The station's computer.", TextOf("ClarisseText"));
        Assert.False(Shown("Desktop"));

        GameScene.New();
        StartAt(2);
        Assert.Equal("EntrarPc", Do("Computer OnClick"));
        Assert.True(Shown("Desktop"));
        Assert.True(PlayerScript.PcMode && EventManager.interfaceMode);
        Assert.False(ScannerObjectTrigger.ObjectActivate);
    }

    [Fact]
    public void Generator_OpensItsCanvasesAndLaserAndCanBeScanned()
    {
        StartAt(3);
        Do("Generator OnPointerEnter");
        // Outside scanner mode, hovering the generator plays Seleccionado; the click opens both
        // canvases and its laser and sets interfaceMode.
        Assert.Equal("Seleccionado", AnimOf("GeneratorAnim").state);
        Do("Generator OnClick");
        Assert.True(Shown("CanvasGenerator") && Shown("CanvasGenerator2") && Shown("GeneratorLaser"));
        Assert.True(EventManager.interfaceMode);

        Do("Player SwitchScannerMode", "Generator OnClick", "wait 2");
        Assert.Equal("Escaner_Barrido", AnimOf("GeneratorAnim").state);
        Assert.Equal("Generator: output stable.", TextOf("ClarisseText"));
    }

    [Fact]
    public void MainDevice_HoverFollowsTheChecksAndTheClickOpensItsPanelOnce()
    {
        StartAt(3);
        Do("MainDevice OnPointerEnter");
        // Before any check, hovering the main device plays no animation.
        Assert.Equal("", AnimOf("MainDeviceAnim").state);

        // With the arm checked, the hover starts the scan, turns layer 2 on and leaves layer 1
        // off.
        Do("Player SwitchScannerMode", "Arm OnClick", "wait 2", "Player CloseScannerTextPanel", "wait 1", "MainDevice OnPointerEnter");
        Assert.Equal("Escaner_Start", AnimOf("MainDeviceAnim").state);
        Assert.Equal(1, AnimOf("MainDeviceAnim").GetLayerWeight(2));
        Assert.Equal(0, AnimOf("MainDeviceAnim").GetLayerWeight(1));

        // With the laser checked as well, layer 1 is on and layer 2 off.
        Do("Laser OnClick", "wait 2", "Player CloseScannerTextPanel", "wait 1", "MainDevice OnPointerEnter");
        Assert.Equal(1, AnimOf("MainDeviceAnim").GetLayerWeight(1));
        Assert.Equal(0, AnimOf("MainDeviceAnim").GetLayerWeight(2));

        // Out of scanner mode the click opens the panel, and the load bars appear half a second
        // later, one for each checked object.
        Do("Player SwitchScannerMode", "MainDevice OnClick");
        Assert.True(Shown("MainDevicePanel"));
        Assert.False(Shown("ArmLoad"));
        Do("wait 0.5");
        Assert.True(Shown("ArmLoad") && Shown("LaserLoad"));

        // After the panel is hidden, a second click gives only Clarisse's description, so the
        // panel opens once.
        Do("MainDevicePanel SetActive false", "MainDevice OnClick");
        Assert.False(Shown("MainDevicePanel"));
        Assert.Equal("The main device.", TextOf("ClarisseText"));
    }

    [Fact]
    public void MainDevice_ShowsTheLoadOfTheLaserAlone()
    {
        StartAt(3);
        // With only the laser checked, layer 3 carries the hover, and the panel shows LaserLoad
        // without ArmLoad.
        Do("Player SwitchScannerMode", "Laser OnClick", "wait 2", "Player CloseScannerTextPanel", "wait 1", "MainDevice OnPointerEnter");
        Assert.Equal(1, AnimOf("MainDeviceAnim").GetLayerWeight(3));
        Do("Player SwitchScannerMode", "MainDevice OnClick", "wait 0.5");
        Assert.False(Shown("ArmLoad"));
        Assert.True(Shown("LaserLoad"));
    }

    [Fact]
    public void MainDevice_ScansOnAClickAfterAHoverThatAnotherScanHeldBack()
    {
        StartAt(3);
        // The hover comes while the arm scan is still running and is held back; the later click
        // still sweeps, and the result is ready within four seconds.
        Do("Player SwitchScannerMode", "Arm OnClick", "MainDevice OnPointerEnter", "wait 2", "Player CloseScannerTextPanel", "wait 1", "MainDevice OnClick");
        Assert.Equal("Escaner_Barrido", AnimOf("MainDeviceAnim").state);
        Do("wait 4");
        Assert.Equal("Main device: waiting for its loads.", TextOf("ClarisseText"));
    }

    [Fact]
    public void ClarisseButton_OpensOnHoverClosesOnExitAndHighlights()
    {
        StartAt(1);
        // Hovering plays the message sound, then ClarisseIn; ActivarModuloIzquierda shows the
        // left-module highlight.
        Assert.Equal("Mensaje ClarisseIn", Do("ClarisseButton OnPointerEnter", "ClarisseButton ActivarModuloIzquierda"));
        Assert.True(AnimOf("ButtonAnim").GetBool("On"));
        Assert.True(Shown("ModuloIzquierdaActivado"));
        Assert.Equal("ClarisseOut", Do("ClarisseButton OnPointerExit"));
        Assert.False(AnimOf("ButtonAnim").GetBool("On"));
        Assert.False(Shown("ModuloIzquierdaActivado"));
        Do("wait 0.5");
        Assert.Equal("trans", SpriteOf("ClarisseIcon"));

        Do("ClarisseButton HighlightedOn");
        Assert.True(Shown("HighlightedNormal"));
        // The highlight shown depends on the mode: HighlightedScanner in scanner mode,
        // HighlightedNormal otherwise.
        Do("ClarisseButton HighlightedOff", "Player SwitchScannerMode", "ClarisseButton HighlightedOn");
        Assert.True(Shown("HighlightedScanner"));
        Assert.False(Shown("HighlightedNormal"));
        Do("ClarisseButton HighlightedOff");
        Assert.False(Shown("HighlightedScanner"));
    }

    [Fact]
    public void ClarisseButton_StaysClosedInAnInterfaceAndOpenDuringADialogue()
    {
        StartAt(3);
        Do("Generator OnClick");
        // With the generator interface open, hovering plays only the message sound and the button
        // stays closed.
        Assert.Equal("Mensaje", Do("ClarisseButton OnPointerEnter"));
        Assert.False(AnimOf("ButtonAnim").GetBool("On"));

        GameScene.New();
        StartAt(3);
        Do("Player SwitchScannerMode", "Arm OnClick", "wait 2");
        // While a scan result is shown, leaving the button plays no ClarisseOut, and the button
        // stays open.
        Assert.Equal("", Do("ClarisseButton OnPointerExit", "wait 1"));
        Assert.True(AnimOf("ButtonAnim").GetBool("On"));
    }
}
