/*
 * Starts a session with Begin(2), then asserts the exact space-separated string that each batch of
 * Do steps returns.
 */
using Xunit;

public class SoundTests : Play
{
    [Fact]
    public void Sounds_NewMailClarisseAndThePcPlayTheirClips()
    {
        Assert.Equal("Mensaje ClarisseIn Mensaje", Begin(2));
        Assert.Equal("ClarisseOut", Do("down", "up", "wait 1"));
        Assert.Equal("EntrarPc", Do("Computer OnClick"));
        Assert.Equal("Mensaje ClarisseIn", Do("ClarisseButton OnPointerEnter"));
    }
}
