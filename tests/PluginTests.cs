using BrightItems;
using Menu.Remix.MixedUI;
using UnityEngine;
using Xunit;

// Hooks and settings are static: one load is shared, and each test sets the settings it relies on.
public class PluginTests
{
    static readonly Color Red = new Color(1f, 0f, 0f);

    static PluginTests()
    {
        // OnEnable runs before OnModsInit so that its hooks are in place when the game initializes
        // mods, and the static constructor makes this happen only once per test run.
        new Plugin().OnEnable();
        new RainWorld().OnModsInit();
    }

    static void AssertColor(Color expected, Color actual)
    {
        // Alpha is not compared, and each channel may differ by up to 0.001.
        Assert.Equal(expected.r, actual.r, 0.001f);
        Assert.Equal(expected.g, actual.g, 0.001f);
        Assert.Equal(expected.b, actual.b, 0.001f);
    }

    static void Set(bool dynamicColor, bool pureDarkness)
    {
        Options.DynamicColor.Value = dynamicColor;
        Options.PureDarkness.Value = pureDarkness;
        // Color is always reset to Red, so custom-color tests know the expected value even after
        // another test changed it.
        Options.Color.Value = Red;
    }

    // Draws each item once: the colors that the mod sets, and those that it leaves to the game.
    static (Color[] recolored, Color rockSprite1, Color needle, Color flySprite3) DrawItems(RoomPalette palette, float darkness)
    {
        var rCam = new RoomCamera(darkness);
        var (rock, spear, needle, bomb) = (new Rock(), new Spear(), new Spear { IsNeedle = true }, new ScavengerBomb());
        var (rockSprites, nutSprites, flySprites) = (new RoomCamera.SpriteLeaser(2), new RoomCamera.SpriteLeaser(1), new RoomCamera.SpriteLeaser(4));
        rock.ApplyPalette(rockSprites, rCam, palette);
        spear.ApplyPalette(new RoomCamera.SpriteLeaser(1), rCam, palette);
        needle.ApplyPalette(new RoomCamera.SpriteLeaser(1), rCam, palette);
        bomb.ApplyPalette(new RoomCamera.SpriteLeaser(1), rCam, palette);
        new WaterNut().ApplyPalette(nutSprites, rCam, palette);
        new FlyGraphics().ApplyPalette(flySprites, rCam, palette);
        var fly = flySprites.sprites;
        // The eight recolored entries are rock.color, rock sprite 0, spear, bomb, bubblefruit
        // sprite 0 and batfly sprites 0 to 2. Rock sprite 1, the needle and batfly sprite 3 are
        // returned separately because the mod leaves them alone.
        return (new[] { rock.color, rockSprites.sprites[0].color, spear.color, bomb.color, nutSprites.sprites[0].color, fly[0].color, fly[1].color, fly[2].color },
            rockSprites.sprites[1].color, needle.color, fly[3].color);
    }

    static Color DrawLeech(Leech leech, Color blackColor)
    {
        var sLeaser = new RoomCamera.SpriteLeaser(1);
        new LeechGraphics { leech = leech, blackColor = blackColor }.DrawSprites(sLeaser, new RoomCamera(0f), 0f, default);
        return sLeaser.sprites[0].color;
    }

    [Fact]
    public void LoadRegistersOptionsAndRecolorsRocks()
    {
        // The plugin's OnModsInit hook registers Options under "brightitems".
        Assert.IsType<Options>(MachineConnector.GetRegisteredOI("brightitems"));
        Set(dynamicColor: true, pureDarkness: true);
        AssertColor(Color.white, DrawItems(new RoomPalette { fogColor = Color.white, blackColor = new Color(0f, 0f, 0f) }, 0f).recolored[0]);
    }

    [Fact]
    public void OptionsPageHoldsTheDefaultsAndItsTenElements()
    {
        new RainWorld().OnModsInit();
        var options = MachineConnector.GetRegisteredOI("brightitems");
        Assert.True(Options.BrighterLeeches.Value && Options.DynamicColor.Value && Options.PureDarkness.Value);
        AssertColor(Color.white, Options.Color.Value);

        options.Initialize();
        var items = Assert.Single(options.Tabs).items;
        // Only the picker's position is checked. The checkboxes are expected at indices 3, 5 and 7
        // and the picker at 9.
        Assert.Equal(10, items.Count);
        Assert.Same(Options.BrighterLeeches, ((OpCheckBox)items[3]).config);
        Assert.Same(Options.DynamicColor, ((OpCheckBox)items[5]).config);
        Assert.Same(Options.PureDarkness, ((OpCheckBox)items[7]).config);
        var picker = (OpColorPicker)items[9];
        Assert.Same(Options.Color, picker.config);
        Assert.Equal((20f, 394f), (picker.pos.x, picker.pos.y));
    }

    [Fact]
    public void DynamicColoringPushesTheFogTowardWhite()
    {
        Set(dynamicColor: true, pureDarkness: true);
        var black = new Color(0f, 0f, 0f);
        var (recolored, rockSprite1, needle, flySprite3) = DrawItems(new RoomPalette { fogColor = new Color(0f, 0f, 1f), blackColor = black }, 0f);
        // Fog (0,0,1) moved 70% toward white gives 0 + (1−0)·0.7 = 0.7 on red and green, while
        // blue stays 1.
        foreach (var color in recolored) AssertColor(new Color(0.7f, 0.7f, 1f), color);
        // The game's part paints black, so a white rock sprite 1 shows the mod set it. The needle
        // keeps its default (0,0,0,0) color and batfly sprite 3 keeps the game's black.
        AssertColor(Color.white, rockSprite1);
        AssertColor(default, needle);
        AssertColor(black, flySprite3);
    }

    [Fact]
    public void CustomColoringUsesTheColorSetting()
    {
        Set(dynamicColor: false, pureDarkness: true);
        foreach (var color in DrawItems(new RoomPalette { fogColor = Color.white, blackColor = new Color(0f, 0f, 0f) }, 0f).recolored)
            AssertColor(Red, color);
    }

    [Fact]
    public void ItemGlowLeavesAFifthOfTheColorInFullDarkness()
    {
        var palette = new RoomPalette { fogColor = Color.white, blackColor = new Color(0.1f, 0.2f, 0.3f) };
        Set(dynamicColor: true, pureDarkness: true);
        // At darkness 1, a 0.8 lerp toward black (0.1,0.2,0.3) gives (0.28,0.36,0.44). Without
        // PureDarkness the result is black itself. At darkness 0.5 the lerp is 0.4, so Red becomes
        // (0.64,0.08,0.12).
        foreach (var color in DrawItems(palette, 1f).recolored) AssertColor(Color.Lerp(Color.white, palette.blackColor, 0.8f), color);
        Set(dynamicColor: true, pureDarkness: false);
        foreach (var color in DrawItems(palette, 1f).recolored) AssertColor(palette.blackColor, color);
        Set(dynamicColor: false, pureDarkness: true);
        foreach (var color in DrawItems(palette, 0.5f).recolored) AssertColor(Color.Lerp(Red, palette.blackColor, 0.4f), color);
    }

    [Fact]
    public void BrighterLeechesGoHalfwayFromTheirColorToBlack()
    {
        var black = new Color(0.2f, 0.2f, 0.2f);
        Options.BrighterLeeches.Value = true;
        // Each result is the midpoint between black and the leech color. For example, (1,0,0) with
        // (0.2,0.2,0.2) gives (0.6,0.1,0.1), and when both flags are set the jungle color wins.
        AssertColor(new Color(0.6f, 0.1f, 0.1f), DrawLeech(new Leech(), black));
        AssertColor(new Color(0.1f, 0.35f, 0.6f), DrawLeech(new Leech { seaLeech = true }, black));
        AssertColor(new Color(0.1f, 0.6f, 0.1f), DrawLeech(new Leech { jungleLeech = true }, black));
        AssertColor(new Color(0.1f, 0.6f, 0.1f), DrawLeech(new Leech { seaLeech = true, jungleLeech = true }, black));
        Options.BrighterLeeches.Value = false;
        // With the option off, only the game's own paint runs, which leaves blackColor.
        AssertColor(black, DrawLeech(new Leech(), black));
    }
}
