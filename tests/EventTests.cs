using Xunit;

public class EventTests : Play
{
    [Fact]
    public void NewGameWithoutIntroReachesMatt001()
    {
        StartAt(0);
        Assert.Equal("Good morning. Matt is resting; let him be for now.", TextOf("ClarisseText"));
    }
}
