/*
 * Holds the mod's settings and builds its config menu page. The constructor binds four static
 * configurables (three switches that default to on and an item color that defaults to white), and
 * Plugin reads their values. Initialize lays out one tab with a title, a version label, a list of
 * the affected items, three checkboxes with labels beside them, and a color picker, each tied to
 * one of those configurables.
 */
using Menu.Remix.MixedUI;
using UnityEngine;
using System.Diagnostics.CodeAnalysis;

namespace BrightItems
{
    internal class Options : OptionInterface
    {
        /// <summary>
        /// Static, so every construction of Options rebinds these fields and Plugin can read them
        /// without holding an instance.
        /// </summary>
        public static Configurable<bool> BrighterLeeches;
        public static Configurable<bool> DynamicColor;
        public static Configurable<bool> PureDarkness;
        public static Configurable<Color> Color;

        public Options()
        {
            // The acceptable list limits the value to true or false, and the default is true.
            BrighterLeeches = config.Bind("BrighterLeeches", true, new ConfigAcceptableList<bool>(true, false));
            DynamicColor = config.Bind("DynamicColor", true, new ConfigAcceptableList<bool>(true, false));
            PureDarkness = config.Bind("PureDarkness", true, new ConfigAcceptableList<bool>(true, false));
            // No acceptable range is given, so any color is accepted; the default is white.
            Color = config.Bind("Color", UnityEngine.Color.white);
        }

        public override void Initialize()
        {
            base.Initialize();

            // One tab with an empty name holds every control on this page.
            Tabs = new OpTab[]
            {
                new OpTab(this, "")
            };
           
            var optionsLabelTitle = new OpLabel(20f, 570f, "Brighter Items Config", true);
            var optionsLabelVersion = new OpLabel(20f, 550f, "Version 0.1.0", false);
            var optionsLabelChangeLog = new OpLabel(400f, 530f, "Currently changes: \n\n- Rocks\n- All spear variants\n- Bombs\n- Bubblefruit\n- Batflies\n- (optional) Leeches", false);

            // Used only by the color picker below: its y becomes 600 - 200 - 6 = 394, under the
            // lowest checkbox at y 440.
            int colorPickerOffset = 200;
            var optionsCheckBoxBrighterLeeches = new OpCheckBox(BrighterLeeches, new Vector2(180f, 500f))
            {description = "Makes leeches more vibrant, so they're easier to see on slugcat"};
            // Each label sits 30 units right of its checkbox and 3 units higher so the text lines
            // up with the box.
            var optionsLabelBrighterLeechesText = new OpLabel(new Vector2(210f, 503f), new Vector2(0f, 0f), "Brighter Leeches" ,
                FLabelAlignment.Left, false);
            
            // When this is on, Plugin.UsesBrightColor returns false and the picked color is
            // ignored, which is what the description says.
            var optionsCheckBoxDynamicColor = new OpCheckBox(DynamicColor, new Vector2(180f, 470f))
            {description = "Makes item color change based on room's fog color. Overrides custom coloring"};
            var optionsLabelDynamicColorText = new OpLabel(new Vector2(210f, 473f), new Vector2(0f, 0f), "Dynamic Coloring",
                FLabelAlignment.Left, false);

            var optionsCheckBoxPureDarkness = new OpCheckBox(PureDarkness, new Vector2(180f, 440f))
                { description = "Items in pure darkness glow dimly. Compatible with Dynamic and custom coloring" };
            var optionsLabelPureDarknessText = new OpLabel(new Vector2(210f, 443f), new Vector2(0f, 0f), "Item Glow",
                FLabelAlignment.Left, false);

            var optionsColorPickerItemColor = new OpColorPicker(Color, new Vector2(20f, 600 - colorPickerOffset - 6))
                { description = "Sets item color. Does not work if Dynamic Coloring is enabled" };
            
            // Controls show on the page only after they are added to the tab.
            Tabs[0].AddItems(optionsLabelTitle, optionsLabelVersion, optionsLabelChangeLog, optionsCheckBoxBrighterLeeches,
                optionsLabelBrighterLeechesText, optionsCheckBoxDynamicColor, optionsLabelDynamicColorText,
                optionsCheckBoxPureDarkness, optionsLabelPureDarknessText, optionsColorPickerItemColor);
        }
    }
}
