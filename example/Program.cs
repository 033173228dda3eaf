// Plays the host's part: one local player holding the eclipse unlocks up to LEVEL, the loader's Start, and a run at LEVEL ended as a win or a loss.
using EclipseDescent;
using RoR2;

int level = int.Parse(args[0]);
SurvivorDef survivor = new() { eclipseUnlockables = [.. Enumerable.Range(2, 7).Select(_ => new UnlockableDef())] };
UserProfile profile = new() { unlockables = [.. survivor.eclipseUnlockables.Take(level - 1)] };
PlayerCharacterMasterController.instances.Add(new() { networkUser = new() { localUser = new() { userProfile = profile }, survivor = survivor } });
new EclipseDescentPlugin().Start();
EclipseRun run = new();
run.ruleBook.eclipseLevel = level;
run.OnClientGameOver(new() { gameEnding = new() { isWin = args[1] == "win" } });
Console.WriteLine(1 + profile.unlockables.Count);
