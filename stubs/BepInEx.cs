// Stand-in for BepInEx, the loader that finds the class marked [BepInPlugin] and starts it.
using System;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string GUID { get; }
        public string Name { get; }
        public string Version { get; }

        public BepInPlugin(string GUID, string Name, string Version) { this.GUID = GUID; this.Name = Name; this.Version = Version; }
    }

    // Unity's part of a plugin (its MonoBehaviour) is left out: the host calls OnEnable itself.
    public abstract class BaseUnityPlugin { }
}
