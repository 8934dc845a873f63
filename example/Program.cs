// The start: does the host's part. Loads the plugin as BepInEx and Unity do, lets the game init its mods,
// opens the mod's options page, takes settings from the command line and draws each item once.
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using BepInEx;
using Menu.Remix.MixedUI;
using UnityEngine;

// Single throws unless exactly one type in the BrightItems assembly carries BepInPlugin, so a
// second plugin class or none stops the run here.
var type = Assembly.Load("BrightItems").GetTypes().Single(t => t.IsDefined(typeof(BepInPlugin)));
var info = type.GetCustomAttribute<BepInPlugin>()!;
type.GetMethod("OnEnable")!.Invoke(Activator.CreateInstance(type), null);
Console.WriteLine($"{info.Name} {info.Version} ({info.GUID})");

new RainWorld().OnModsInit();

// The id in modinfo.json next to the program is the key for the registered options interface. If
// nothing is registered under that id, the dictionary lookup throws KeyNotFoundException.
var modinfo = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "modinfo.json")));
var oi = MachineConnector.GetRegisteredOI(modinfo.RootElement.GetProperty("id").GetString()!);
oi.Initialize();
// Tabs is read only after Initialize, since the base Initialize sets nothing. Labels print their
// text and other elements their description, with newlines flattened so each element fills one
// line.
foreach (var e in oi.Tabs[0].items)
    Console.WriteLine($"{e.GetType().Name} at ({e.pos.x}, {e.pos.y}): {((e as OpLabel)?.text ?? e.description).Replace("\n", " ")}");

var palette = new RoomPalette { fogColor = Color.white, blackColor = new Color(0f, 0f, 0f) };
float darkness = 0f;
foreach (var arg in args)
{
    // The key is the text before the first '=' and the value is everything after it. For example,
    // "fog=0.5,0.5,1" gives "fog" and "0.5,0.5,1". With no '=', IndexOf returns -1, so the value
    // is the whole argument.
    var (key, value) = (arg.Split('=')[0], arg.Substring(arg.IndexOf('=') + 1));
    try
    {
        // fog, black and darkness are tested before the config dictionary, so a configurable with
        // one of those keys can't be set. An unknown key throws KeyNotFoundException and a
        // non-bool, non-Color configurable throws InvalidCastException, and both land in the catch
        // below.
        if (key == "fog") palette.fogColor = ParseColor(value);
        else if (key == "black") palette.blackColor = ParseColor(value);
        else if (key == "darkness") darkness = float.Parse(value, CultureInfo.InvariantCulture);
        else if (oi.config[key] is Configurable<bool> setting) setting.Value = bool.Parse(value);
        else ((Configurable<Color>)oi.config[key]).Value = ParseColor(value);
    }
    catch (Exception)
    {
        // The first unreadable argument ends the program with exit code 1, and the argument after
        // it is never read.
        Console.Error.WriteLine($"can't read {arg}; keys: {string.Join(", ", oi.config.Keys)}, fog, black, darkness");
        return 1;
    }
}

// PaletteDarkness on this camera returns the darkness value, which is 0 unless an argument set it.
var rCam = new RoomCamera(darkness);
var rock = new Rock();
// The color getter is called only after draw has run, so it prints the color the hooks left on the
// item. Rocks get 2 sprites and batflies 4.
Draw("rock", 2, s => rock.ApplyPalette(s, rCam, palette), () => rock.color);
var spear = new Spear();
Draw("spear", 1, s => spear.ApplyPalette(s, rCam, palette), () => spear.color);
var needle = new Spear { IsNeedle = true };
Draw("needle spear", 1, s => needle.ApplyPalette(s, rCam, palette), () => needle.color);
var bomb = new ScavengerBomb();
Draw("scavenger bomb", 1, s => bomb.ApplyPalette(s, rCam, palette), () => bomb.color);
Draw("bubblefruit", 1, s => new WaterNut().ApplyPalette(s, rCam, palette));
Draw("batfly", 4, s => new FlyGraphics().ApplyPalette(s, rCam, palette));
// Leeches go through DrawSprites, not ApplyPalette, and carry the palette's black on LeechGraphics
// itself. The timeStacker is 0 and camPos is the default.
foreach (var (name, leech) in new[] { ("leech", new Leech()), ("sea leech", new Leech { seaLeech = true }), ("jungle leech", new Leech { jungleLeech = true }) })
    Draw(name, 1, s => new LeechGraphics { leech = leech, blackColor = palette.blackColor }.DrawSprites(s, rCam, 0f, default));
return 0;

static Color ParseColor(string value)
{
    // Only the first three numbers are used, as r, g, b with alpha 1, so "1,0.5,0" gives RGBA(1,
    // 0.5, 0, 1). Fewer than three throws IndexOutOfRangeException.
    var c = value.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
    return new Color(c[0], c[1], c[2]);
}

static void Draw(string name, int sprites, Action<RoomCamera.SpriteLeaser> draw, Func<Color>? color = null)
{
    var sLeaser = new RoomCamera.SpriteLeaser(sprites);
    draw(sLeaser);
    Console.WriteLine($"{name}: {(color == null ? "" : $"color {color()}, ")}sprites {string.Join(", ", sLeaser.sprites.Select(s => s.color))}");
}
