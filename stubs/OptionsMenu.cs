// Stand-in for the game's options menu: the options interface a mod registers, its configurables and the
// elements of its page. Values live while the program runs; nothing is saved.
using System.Collections.Generic;
using Menu.Remix.MixedUI;
using UnityEngine;

public class OptionInterface
{
    public readonly ConfigHolder config = new ConfigHolder();
    public OpTab[] Tabs;

    public virtual void Initialize() { }
}

// Each configurable is kept under its key, where the menu finds it.
public class ConfigHolder : Dictionary<string, object>
{
    /// <summary>
    /// This stub ignores the accept list and keeps any value, while the game's Bind checks values
    /// against it.
    /// </summary>
    public Configurable<T> Bind<T>(string key, T defaultValue, ConfigAcceptableList<T> accept = null)
    {
        var configurable = new Configurable<T> { Value = defaultValue };
        this[key] = configurable;
        return configurable;
    }
}

public class Configurable<T> { public T Value { get; set; } }

public class ConfigAcceptableList<T> { public ConfigAcceptableList(params T[] values) { } }

public static class MachineConnector
{
    private static readonly Dictionary<string, OptionInterface> registered = new Dictionary<string, OptionInterface>();

    public static void SetRegisteredOI(string modID, OptionInterface oi) => registered[modID] = oi;
    public static OptionInterface GetRegisteredOI(string modID) => registered[modID];
}

namespace Menu.Remix.MixedUI
{
    public class UIelement
    {
        public Vector2 pos;
        public string description;

        public UIelement(Vector2 pos) { this.pos = pos; }
    }

    public class OpTab
    {
        public readonly List<UIelement> items = new List<UIelement>();

        public OpTab(OptionInterface owner, string name) { }

        public void AddItems(params UIelement[] elements) => items.AddRange(elements);
    }

    public class OpLabel : UIelement
    {
        public string text;

        public OpLabel(float posX, float posY, string text, bool bigText) : base(new Vector2(posX, posY)) { this.text = text; }
        public OpLabel(Vector2 pos, Vector2 size, string text, FLabelAlignment alignment, bool bigText) : base(pos) { this.text = text; }
    }

    public class OpCheckBox : UIelement
    {
        public readonly Configurable<bool> config;

        public OpCheckBox(Configurable<bool> config, Vector2 pos) : base(pos) { this.config = config; }
    }

    public class OpColorPicker : UIelement
    {
        public readonly Configurable<Color> config;

        public OpColorPicker(Configurable<Color> config, Vector2 pos) : base(pos) { this.config = config; }
    }
}
