// Plain stand-in for the host (Unity, BepInEx, R2API, the game and its hooks): only what the plugin calls.
using RoR2;
using RoR2.Networking;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// This stub only checks for null, unlike Unity, whose bool conversion is also false for a
        /// destroyed object.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }
}

namespace BepInEx
{
    public class BaseUnityPlugin { }
    public class BepInPlugin(string guid, string name, string version) : Attribute;
    public class BepInDependency(string guid, BepInDependency.DependencyFlags flags) : Attribute
    {
        public enum DependencyFlags { HardDependency = 1 }
    }
}

namespace R2API.Utils
{
    public enum CompatibilityLevel { NoNeedForSync }
    public enum VersionStrictness { DifferentModVersionsAreOk }
    public class NetworkCompatibility(CompatibilityLevel level, VersionStrictness strictness) : Attribute;
}

namespace HG
{
    public static class ListUtils
    {
        public static T GetSafe<T>(List<T> list, int index) => index >= 0 && index < list.Count ? list[index] : default;
    }
}

namespace RoR2
{
    public class UnlockableDef : UnityEngine.Object { }
    public class SurvivorDef : UnityEngine.Object { public List<UnlockableDef> eclipseUnlockables = []; }
    public class RuleBook { public int eclipseLevel; }
    public class GameEndingDef { public bool isWin; }
    public class RunReport { public GameEndingDef gameEnding = new(); }
    public class UserProfile
    {
        public List<UnlockableDef> unlockables = [];
        public void RevokeUnlockable(UnlockableDef unlockableDef) => unlockables.Remove(unlockableDef);
    }
    public class LocalUser { public UserProfile userProfile = new(); }
    public class PlayerCharacterMasterController
    {
        public static List<PlayerCharacterMasterController> instances = [];
        public NetworkUser networkUser;
    }
    public class EclipseRun
    {
        public static int minUnlockableEclipseLevel = 2;
        public RuleBook ruleBook = new();
        public static int GetEclipseLevelFromRuleBook(RuleBook ruleBook) => ruleBook.eclipseLevel;
        public static List<UnlockableDef> GetEclipseLevelUnlockablesForSurvivor(SurvivorDef survivorDef) => survivorDef.eclipseUnlockables;
        public void OnClientGameOver(RunReport runReport) => On.RoR2.EclipseRun.Run(this, runReport);
    }
}

namespace RoR2.Networking
{
    public class NetworkUser : UnityEngine.Object
    {
        public LocalUser localUser;
        public SurvivorDef survivor;
        public SurvivorDef GetSurvivorPreference() => survivor;
    }
}

namespace On.RoR2
{
    public static class EclipseRun
    {
        public delegate void orig_OnClientGameOver(global::RoR2.EclipseRun self, RunReport runReport);
        public delegate void hook_OnClientGameOver(orig_OnClientGameOver orig, global::RoR2.EclipseRun self, RunReport runReport);
        public static event hook_OnClientGameOver OnClientGameOver;
        /// <summary>
        /// Hooks get an empty orig here, unlike HookGen, whose orig runs the game's own
        /// OnClientGameOver.
        /// </summary>
        internal static void Run(global::RoR2.EclipseRun self, RunReport runReport) => OnClientGameOver?.Invoke((_, _) => { }, self, runReport);
    }
}
