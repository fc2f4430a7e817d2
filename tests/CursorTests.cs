/*
 * Checks the cursor graphic at event 3: Selected while over the arm, Pressed while the button is
 * held, Normal once the pointer leaves, even across a click.
 */
using UnityEngine;
using Xunit;

public class CursorTests : Play
{
    [Fact]
    public void Cursor_IsPressedWhileHeldSelectedOverAnObjectAndNormalElsewhere()
    {
        StartAt(3);
        Do("Arm OnPointerEnter");
        Assert.Equal("Selected", Cursor.current.name);
        Do("down");
        Assert.Equal("Pressed", Cursor.current.name);
        Do("wait 1");
        Assert.Equal("Pressed", Cursor.current.name);
        Do("up");
        Assert.Equal("Selected", Cursor.current.name);
        Do("Arm OnPointerExit");
        Assert.Equal("Normal", Cursor.current.name);
        // Away from any object, a whole click leaves the cursor at Normal.
        Do("down", "up");
        Assert.Equal("Normal", Cursor.current.name);
    }
}
