// Stand-in for the game's classes that the mod hooks and reads. A hooked method runs the hooks added in
// namespace On (Hooks.cs) around its own plain part, or its own part alone when none is added.
using UnityEngine;

public class RainWorld
{
    public void OnModsInit()
    {
        On.RainWorld.orig_OnModsInit orig = self => { };
        if (On.RainWorld.OnModsInit == null) orig(this);
        else On.RainWorld.OnModsInit(orig, this);
    }
}

// An item T whose ApplyPalette the mod hooks through On.T.
public class Item<T> where T : Item<T>
{
    public void ApplyPalette(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, RoomPalette palette)
    {
        On.ApplyPaletteHook<T>.orig_ApplyPalette orig = (self, s, c, p) => s.Paint(p.blackColor);
        if (On.ApplyPaletteHook<T>.ApplyPalette == null) orig((T)this, sLeaser, rCam, palette);
        else On.ApplyPaletteHook<T>.ApplyPalette(orig, (T)this, sLeaser, rCam, palette);
    }
}

public class Rock : Item<Rock> { public Color color; }
public class Spear : Item<Spear> { public Color color; public bool IsNeedle; }
public class ScavengerBomb : Item<ScavengerBomb> { public Color color; }
public class WaterNut : Item<WaterNut> { }
public class FlyGraphics : Item<FlyGraphics> { }

public class Leech { public bool seaLeech, jungleLeech; }

public class LeechGraphics
{
    public Leech leech;
    public Color blackColor;

    public void DrawSprites(RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, float timeStacker, Vector2 camPos)
    {
        On.LeechGraphics.orig_DrawSprites orig = (self, s, c, t, p) => s.Paint(self.blackColor);
        if (On.LeechGraphics.DrawSprites == null) orig(this, sLeaser, rCam, timeStacker, camPos);
        else On.LeechGraphics.DrawSprites(orig, this, sLeaser, rCam, timeStacker, camPos);
    }
}

public class RoomCamera
{
    private readonly float darkness;

    public RoomCamera(float darkness) { this.darkness = darkness; }

    public float PaletteDarkness() => darkness;

    public class SpriteLeaser
    {
        public FSprite[] sprites;

        public SpriteLeaser(int count)
        {
            sprites = new FSprite[count];
            for (int i = 0; i < count; i++) sprites[i] = new FSprite();
        }

        // The game's own part of ApplyPalette and DrawSprites, kept plain: every sprite in one color.
        internal void Paint(Color color) { foreach (var sprite in sprites) sprite.color = color; }
    }
}

public class RoomPalette { public Color fogColor, blackColor; }

public class FSprite { public Color color; }

public enum FLabelAlignment { Left }
