// Stand-in for the game's generated On.* hooks: a handler added with += to a hooked method's field runs
// around the game's method, getting the game's own part as orig. No detour library: the game's
// stand-in classes (Game.cs) call their hooks themselves.
namespace On
{
    public static class RainWorld
    {
        public delegate void orig_OnModsInit(global::RainWorld self);
        public delegate void hook_OnModsInit(orig_OnModsInit orig, global::RainWorld self);
        public static hook_OnModsInit OnModsInit;
    }

    public static class LeechGraphics
    {
        public delegate void orig_DrawSprites(global::LeechGraphics self, global::RoomCamera.SpriteLeaser sLeaser, global::RoomCamera rCam, float timeStacker, UnityEngine.Vector2 camPos);
        public delegate void hook_DrawSprites(orig_DrawSprites orig, global::LeechGraphics self, global::RoomCamera.SpriteLeaser sLeaser, global::RoomCamera rCam, float timeStacker, UnityEngine.Vector2 camPos);
        public static hook_DrawSprites DrawSprites;
    }

    // ApplyPalette's hook, the same for each item class T that has one.
    public class ApplyPaletteHook<T>
    {
        public delegate void orig_ApplyPalette(T self, global::RoomCamera.SpriteLeaser sLeaser, global::RoomCamera rCam, global::RoomPalette palette);
        public delegate void hook_ApplyPalette(orig_ApplyPalette orig, T self, global::RoomCamera.SpriteLeaser sLeaser, global::RoomCamera rCam, global::RoomPalette palette);
        public static hook_ApplyPalette ApplyPalette;
    }

    public class Rock : ApplyPaletteHook<global::Rock> { }
    public class Spear : ApplyPaletteHook<global::Spear> { }
    public class ScavengerBomb : ApplyPaletteHook<global::ScavengerBomb> { }
    public class WaterNut : ApplyPaletteHook<global::WaterNut> { }
    public class FlyGraphics : ApplyPaletteHook<global::FlyGraphics> { }
}
