/*
 * Checks that ending an eclipse run revokes only the unlockable for the level that was lost. The
 * survivor's seven unlockables stand for levels 2 to 8, and only the third controller is a local
 * user who has that survivor. The rows show that a win, level 1 or an already destroyed plugin
 * leaves all seven.
 */
using EclipseDescent;
using RoR2;

[TestClass]
public class EclipseDescentTests
{
    [TestMethod]
    [DataRow(4, false, false, "2,3,5,6,7,8")]
    [DataRow(4, true, false, "2,3,4,5,6,7,8")]
    [DataRow(1, false, false, "2,3,4,5,6,7,8")]
    [DataRow(4, false, true, "2,3,4,5,6,7,8")]
    public void GameOverRevokesOnlyTheLostLevel(int level, bool win, bool destroyed, string levelsLeft)
    {
        SurvivorDef survivor = new() { eclipseUnlockables = [.. Enumerable.Range(2, 7).Select(_ => new UnlockableDef())] };
        UserProfile profile = new() { unlockables = [.. survivor.eclipseUnlockables] };
        PlayerCharacterMasterController.instances = [
            new() { networkUser = new() { survivor = survivor } },
            new() { networkUser = new() { localUser = new() } },
            new() { networkUser = new() { localUser = new() { userProfile = profile }, survivor = survivor } }];
        EclipseDescentPlugin plugin = new();
        plugin.Start();
        if (destroyed) plugin.OnDestroy();
        EclipseRun run = new();
        run.ruleBook.eclipseLevel = level;
        run.OnClientGameOver(new() { gameEnding = new() { isWin = win } });
        plugin.OnDestroy();
        // Maps each remaining unlockable back to its level, with index 0 as level 2.
        Assert.AreEqual(levelsLeft, string.Join(",", profile.unlockables.Select(u => survivor.eclipseUnlockables.IndexOf(u) + 2)));
    }
}
