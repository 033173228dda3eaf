/*
 * When an Eclipse run ends in a loss, this plugin takes away the matching eclipse-level unlock for
 * the survivor each local player chose. Start hooks the run's client game-over handler, and
 * OnDestroy removes that same hook.
 */
using BepInEx;
using R2API.Utils;
using RoR2;
using System.Linq;
using UnityEngine;
using RoR2.Networking;
using HG;

namespace EclipseDescent
{
    [BepInDependency("com.bepis.r2api", BepInDependency.DependencyFlags.HardDependency)]
    [BepInPlugin("com.obteren.eclipsedescent", "Eclipse Descent", "1.0.0")]
    [NetworkCompatibility(CompatibilityLevel.NoNeedForSync, VersionStrictness.DifferentModVersionsAreOk)]
    public class EclipseDescentPlugin : BaseUnityPlugin
    {
        public const string PluginGUID = "com.obteren.eclipsedescent";
        public const string PluginName = "Eclipse Descent";
        public const string PluginVersion = "1.0.0";
        public void Start()
        {
            On.RoR2.EclipseRun.OnClientGameOver += EclipseRun_OnClientGameOver;
        }

        public void OnDestroy()
        {
            On.RoR2.EclipseRun.OnClientGameOver -= EclipseRun_OnClientGameOver;
        }

        // We grab the eclipse level from the ruleBook. Then, we revoke the unlockable associated with the current level
        // for whatever character the player was playing.
        private void EclipseRun_OnClientGameOver(On.RoR2.EclipseRun.orig_OnClientGameOver orig, EclipseRun self, RunReport runReport)
        {
            // The original handler runs first, so the game finishes its own game-over processing
            // before any unlock is revoked.
            orig.Invoke(self, runReport);
            if (!runReport.gameEnding.isWin)
            {
                int eclipseLevel = EclipseRun.GetEclipseLevelFromRuleBook(self.ruleBook);
                // Every player master is visited, but only those with a local user are changed, so
                // remote players' profiles are left alone.
                foreach (PlayerCharacterMasterController instance in PlayerCharacterMasterController.instances)
                {
                    NetworkUser networkUser = instance.networkUser;
                    if (networkUser)
                    {
                        LocalUser localUser = networkUser.localUser;
                        if (localUser != null)
                        {
                            SurvivorDef survivorPreference = networkUser.GetSurvivorPreference();
                            if (survivorPreference)
                            {
                                // The index is offset by the first level that has an unlockable:
                                // if that level were 2 and the run were level 3, the index would
                                // be 1. GetSafe gives null for an index outside the list, and the
                                // check below then skips it.
                                UnlockableDef unlockable = ListUtils.GetSafe(EclipseRun.GetEclipseLevelUnlockablesForSurvivor(survivorPreference), eclipseLevel - EclipseRun.minUnlockableEclipseLevel);
                                if (unlockable)
                                {
                                    localUser.userProfile.RevokeUnlockable(unlockable);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
