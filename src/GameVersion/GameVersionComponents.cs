/*
 * Meta components describing the app version. The running version is unique, while the newest
 * version, previous version, force date and newest flag are attached to that same entity by the
 * version init systems.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.GameVersion {
    [Meta, Unique]
    public class GameVersionComponent : Entitas.IComponent {
        public string value;
    }

    [Meta]
    public class IsGameVersionSupportedComponent : Entitas.IComponent {
        public bool value;
    }

    [Meta]
    public class IsNewestVersionComponent : Entitas.IComponent {
        public bool value;
    }

    [Meta]
    public class NewestVersionComponent : Entitas.IComponent {
        public string value;
    }

    [Meta]
    public class NewestVersionForceDateComponent : Entitas.IComponent {
        public System.DateTime value;
    }

    [Meta]
    public class PreviousVersionComponent : Entitas.IComponent {
        public string value;
    }
}
