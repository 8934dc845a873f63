/*
 * Hooks several Rain World item and creature drawing methods so their colors can be replaced.
 * OnEnable subscribes every hook. The options page is registered when mods initialise, and the
 * static Options configurables are bound at that point. Each hook first runs the game's own method
 * and then overwrites the result. It uses either the user's picked color or a fog-based light
 * color, which UsesBrightColor chooses. Both colors are pulled toward the palette's black as the
 * camera grows darker, and that pull is capped at 0.8 when Item Glow is on. Leeches get a fixed
 * red, blue or green tint when their option is on.
 */
using BepInEx;
using UnityEngine; 

namespace BrightItems
{
    [BepInPlugin(MOD_ID, "Brightened Items", "0.1.0")]
    class Plugin : BaseUnityPlugin
    { 
        private const string MOD_ID = "tortavex.brightitems";
        public void OnEnable()
        {
            On.RainWorld.OnModsInit += RainWorld_OnModsInit;
            On.Rock.ApplyPalette += Rock_ApplyPalette;
            On.Spear.ApplyPalette += Spear_ApplyPalette;
            On.WaterNut.ApplyPalette += WaterNut_ApplyPalette;
            On.ScavengerBomb.ApplyPalette += ScavengerBomb_ApplyPalette;
            On.FlyGraphics.ApplyPalette += FlyGraphics_ApplyPalette;
            On.LeechGraphics.DrawSprites += LeechGraphics_DrawSprites;
        }
        
        private void RainWorld_OnModsInit(On.RainWorld.orig_OnModsInit orig, RainWorld self)
        {
            orig.Invoke(self);
            // Creating Options here binds the static configurables that every hook below reads.
            MachineConnector.SetRegisteredOI("brightitems", new Options());
            
        }
        private void LeechGraphics_DrawSprites(On.LeechGraphics.orig_DrawSprites orig, LeechGraphics self, RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, float timeStacker, Vector2 camPos)
        {
            // DrawSprites runs every frame, so the tint is applied again after the original sets
            // its own color.
            orig.Invoke(self, sLeaser, rCam, timeStacker, camPos);
            if (BrighterLeeches())
            {
                // Red is blended halfway to the leech's black. The sea and jungle checks run after
                // it and replace it, so if both flags were set, green would win.
                sLeaser.sprites[0].color = Color.Lerp(new Color(1, 0, 0), self.blackColor, 0.5f);
                if (self.leech.seaLeech) sLeaser.sprites[0].color = Color.Lerp(new Color(0, 0.5f, 1), self.blackColor, 0.5f);
                if (self.leech.jungleLeech) sLeaser.sprites[0].color = Color.Lerp(new Color(0, 1, 0), self.blackColor, 0.5f);
            }
        }

        
        private void FlyGraphics_ApplyPalette(On.FlyGraphics.orig_ApplyPalette orig, FlyGraphics self, RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, RoomPalette palette)
        {
            orig.Invoke(self, sLeaser, rCam, palette);
            // Only the first three sprites of the fly are recolored.
            for (int i = 0; i < 3; i++)
            {
                if (UsesBrightColor()) sLeaser.sprites[i].color = BrightColor(rCam, palette);
                else sLeaser.sprites[i].color = VisualColor(rCam, palette);
            }
        }
        private void ScavengerBomb_ApplyPalette(On.ScavengerBomb.orig_ApplyPalette orig, ScavengerBomb self, RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, RoomPalette palette)
        {
            orig.Invoke(self, sLeaser, rCam, palette);
            // Only the bomb's color field is set; no sprite is changed here.
            if (UsesBrightColor()) self.color = BrightColor(rCam, palette);
            else self.color = VisualColor(rCam, palette);

        }
        private void WaterNut_ApplyPalette(On.WaterNut.orig_ApplyPalette orig, WaterNut self, RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, RoomPalette palette)
        {
            orig.Invoke(self, sLeaser, rCam, palette);
            // The fog-based color is always computed, then replaced with the picked color when
            // dynamic coloring is off.
            var actualVisualColor = VisualColor(rCam, palette);
            if (UsesBrightColor()) actualVisualColor = BrightColor(rCam, palette);
            sLeaser.sprites[0].color = actualVisualColor;

        }
        private void Spear_ApplyPalette(On.Spear.orig_ApplyPalette orig, Spear self, RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, RoomPalette palette)
        {
            orig.Invoke(self, sLeaser, rCam, palette);
            // Needle spears are skipped and keep the color the original method gave them.
            if (!self.IsNeedle)
            {
                if (UsesBrightColor()) self.color = BrightColor(rCam, palette);
                else self.color = VisualColor(rCam, palette);
            }
        }
        
        private void Rock_ApplyPalette(On.Rock.orig_ApplyPalette orig, Rock self, RoomCamera.SpriteLeaser sLeaser, RoomCamera rCam, RoomPalette palette)
        {
            orig.Invoke(self, sLeaser, rCam, palette);
            if (UsesBrightColor()) self.color = BrightColor(rCam, palette);
            else self.color = VisualColor(rCam, palette);
            // The rock's new color is also copied to its first sprite, and its second sprite is
            // forced to white.
            sLeaser.sprites[0].color = self.color;
            sLeaser.sprites[1].color = Color.white;
        }
        
        public bool BrighterLeeches()
        {
            if (Options.BrighterLeeches.Value) return true;
            return false;
        }
        public bool PureDarkness()
        {
            if (Options.PureDarkness.Value) return true;
            return false;
        }
        public bool UsesBrightColor()
        {
            // This is the inverse of DynamicColor: it returns true (use the picked color) only
            // when dynamic coloring is off.
            if (Options.DynamicColor.Value) return false;
            return true;
        }
        public float DarknessValue()
        {
            // A cap below 1 keeps 20% of the item color even at full darkness, which gives the dim
            // glow.
            if (PureDarkness()) return 0.8f;
            return 1f;
        }
        public Color VisualColor(RoomCamera rCam, RoomPalette palette)
        {
            // The fog color is moved 70% toward white, then toward black by t = Lerp(0, cap,
            // darkness). For example, with darkness 0.5 and Item Glow on, t = 0.4, giving 60%
            // light color and 40% black. At darkness 1, t is 0.8 with Item Glow on and 1 (pure
            // black) with it off.
            return Color.Lerp(Color.Lerp(palette.fogColor, Color.white, 0.7f), palette.blackColor,
                Mathf.Lerp(0f, DarknessValue(), rCam.PaletteDarkness()));
        }
        public Color BrightColor(RoomCamera rCam, RoomPalette palette)
        {
            // This works like VisualColor, but it starts from the user's picked color instead of
            // the fog-based color.
            return Color.Lerp(Options.Color.Value, palette.blackColor,
                Mathf.Lerp(0f, DarknessValue(), rCam.PaletteDarkness()));
        }
        

    }
}
