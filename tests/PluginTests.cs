using BrightItems;
using UnityEngine;
using Xunit;

// Hooks and settings are static: one load is shared, and each test sets the settings it relies on.
public class PluginTests
{
    static PluginTests()
    {
        new Plugin().OnEnable();
        new RainWorld().OnModsInit();
    }

    static void AssertColor(Color expected, Color actual)
    {
        Assert.Equal(expected.r, actual.r, 0.001f);
        Assert.Equal(expected.g, actual.g, 0.001f);
        Assert.Equal(expected.b, actual.b, 0.001f);
    }

    [Fact]
    public void LoadRegistersOptionsAndRecolorsRocks()
    {
        Assert.IsType<Options>(MachineConnector.GetRegisteredOI("brightitems"));
        Options.DynamicColor.Value = true;
        var rock = new Rock();
        var sLeaser = new RoomCamera.SpriteLeaser(2);
        rock.ApplyPalette(sLeaser, new RoomCamera(0f), new RoomPalette { fogColor = Color.white, blackColor = new Color(0f, 0f, 0f) });
        AssertColor(Color.white, rock.color);
        AssertColor(Color.white, sLeaser.sprites[0].color);
    }
}
