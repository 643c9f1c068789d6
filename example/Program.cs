// The start: plays the game's part once with the stand-in for the game. It builds a small
// campaign, loads the module as the game does, starts the player's field battle, ends deployment
// and ticks the battle past one CheckInterval, then prints the side each party ended on.
using Reinforcement_System;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.Encounters;
using TaleWorlds.CampaignSystem.MapEvents;
using TaleWorlds.CampaignSystem.Party;
using TaleWorlds.Core;
using TaleWorlds.Library;
using TaleWorlds.MountAndBlade;

// Climbs from the build output folder to the first ancestor that holds a Modules folder, which
// becomes BasePath.Name, the root under which the module's files are looked up.
var root = new DirectoryInfo(AppContext.BaseDirectory);
while (!Directory.Exists(Path.Combine(root.FullName, "Modules")))
{
    root = root.Parent;
}
BasePath.Name = root.FullName;

Kingdom playerKingdom = new(), enemyKingdom = new(), neutralKingdom = new();
// This war is what makes GetSide send parties of the enemy kingdom to the enemy's side.
FactionManager.DeclareWar(playerKingdom, enemyKingdom);
Clan playerClan = new() { Kingdom = playerKingdom };
Hero player = new("Player") { Clan = playerClan };
Hero.MainHero = player;
// The father is in the player's clan too, but GetRelation checks family first, so his party counts
// as Father.
player.Father = new Hero("Old Lord") { Clan = playerClan };

// Each party gets 20 men because RunRS skips empty rosters; the constructor also puts the party in
// MobileParty.All.
MobileParty Party(string name, Clan clan, Hero leader, float distance)
{
    var party = new MobileParty(name) { ActualClan = clan, LeaderHero = leader, Position2D = new Vec2(distance, 0f) };
    party.MemberRoster.AddToCounts(new CharacterObject { Name = new(name + " soldier") }, 20);
    return party;
}

MobileParty mainParty = Party("Player's party", playerClan, player, 0f);
Campaign.Current = new Campaign { MainParty = mainParty };
var battle = new MapEvent { PlayerSide = BattleSideEnum.Attacker };
mainParty.MapEventSide = battle.AttackerSide;
// This party joins the defender side first, so it gives that side its faction; since it is already
// in the battle, it is never asked.
Party("Enemy lord's party", new Clan { Kingdom = enemyKingdom }, new Hero("Enemy lord"), 0f).MapEventSide = battle.DefenderSide;
PlayerEncounter.Battle = battle;

// The battle sits at the default position (0, 0). Old Lord belongs to the player's kingdom and
// goes to the attacker side. The vassal and the looters go to the defender side. The neutral lord
// is at war with neither kingdom and stays out. The distant lord, at 50, lies beyond a
// SearchRadius of 5. Asked parties join only by chance, so the output varies.
Party("Old Lord's party", playerClan, player.Father, 1f);
Party("Enemy vassal's party", new Clan { Kingdom = enemyKingdom }, new Hero("Enemy vassal"), 2f);
Party("Looters", new Clan(), null, 1.5f).IsBandit = true;
Party("Neutral lord's party", new Clan { Kingdom = neutralKingdom }, new Hero("Neutral lord"), 1f);
Party("Distant lord's party", new Clan { Kingdom = playerKingdom }, new Hero("Distant lord"), 50f);

var mission = new Mission { PlayerTeam = new Team(), MainAgent = new Agent { Character = player.CharacterObject } };
mission.AddMissionBehavior(new DeploymentMissionController());
mission.PlayerTeam.ActiveAgents.Add(mission.MainAgent);
foreach (string soldier in new[] { "Veteran", "Archer" })
{
    mission.PlayerTeam.ActiveAgents.Add(new Agent { Character = new BasicCharacterObject { Name = new(soldier) } });
}
Mission.Current = mission;

// Loading sets Settings.Instance, which the loop below reads, so it must come first.
MBSubModuleBase module = MBSubModuleBase.LoadSubModule(Path.Combine(root.FullName, "Modules", "ReinforcementSystem", "SubModule.xml"));
module.OnMissionBehaviorInitialize(mission);
// RunRS ignores every tick until deployment has finished.
mission.OnDeploymentFinished();
// With CheckInterval 10 this runs 11 one-second ticks; the tenth brings the elapsed time to 10 and
// triggers the single check.
for (float seconds = 0f; seconds <= Settings.Instance.CheckInterval; seconds += 1f)
{
    mission.Tick(1f);
}

foreach (MobileParty party in MobileParty.All)
{
    string side = party.MapEventSide == battle.AttackerSide ? "the player's side" : party.MapEventSide == battle.DefenderSide ? "the enemy's side" : "stayed out";
    Console.WriteLine($"{party.Name}: {side}");
}
