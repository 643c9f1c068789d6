using Reinforcement_System;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.Encounters;
using TaleWorlds.CampaignSystem.MapEvents;
using TaleWorlds.CampaignSystem.Party;
using TaleWorlds.Core;
using TaleWorlds.Library;
using TaleWorlds.MountAndBlade;

// The stand-in's statics are shared, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReinforcementSystem.Tests;

// Plays the game's part for a test: a campaign with the player's kingdom at war with an enemy
// kingdom, the player's field battle against an enemy lord, and its mission. What the module
// shows is captured in Output.
internal sealed class World
{
    public readonly StringWriter Output = new();
    public readonly Hero Player = new("Player");
    public readonly Clan PlayerClan = new() { Kingdom = new Kingdom() };
    public readonly Kingdom EnemyKingdom = new();
    public readonly MapEvent Battle = new() { PlayerSide = BattleSideEnum.Attacker };
    public readonly Mission Mission = new();
    public readonly MobileParty EnemyLord;

    public World(int joinChance = 100)
    {
        Console.SetOut(Output);
        MobileParty.All.Clear();
        Settings.Instance = new Settings { SearchRadius = 5f, JoinChance = joinChance, CheckInterval = 10f };
        FactionManager.DeclareWar(PlayerClan.MapFaction, EnemyKingdom);
        Player.Clan = PlayerClan;
        Hero.MainHero = Player;
        MobileParty main = Party("Player's party", PlayerClan, Player, 0f);
        main.MapEventSide = Battle.AttackerSide;
        Campaign.Current = new Campaign { MainParty = main };
        EnemyLord = Party("Enemy lord's party", new Clan { Kingdom = EnemyKingdom }, new Hero("Enemy lord"), 0f);
        EnemyLord.MapEventSide = Battle.DefenderSide;
        PlayerEncounter.Battle = Battle;
        Mission.AddMissionBehavior(new DeploymentMissionController());
        Mission.PlayerTeam = new Team();
        Mission.MainAgent = new Agent { Character = Player.CharacterObject };
        Mission.PlayerTeam.ActiveAgents.Add(Mission.MainAgent);
        Mission.PlayerTeam.ActiveAgents.Add(new Agent { Character = new BasicCharacterObject { Name = new("Soldier") } });
        Mission.Current = Mission;
    }

    // A party of ten troops, led by leader (or by nobody), at distance from the battle.
    public MobileParty Party(string name, Clan clan, Hero leader, float distance)
    {
        var party = new MobileParty(name) { ActualClan = clan, LeaderHero = leader, Position2D = new Vec2(distance, 0f) };
        if (leader != null)
        {
            leader.Clan = clan;
        }
        party.MemberRoster.AddToCounts(new CharacterObject { Name = new(name + " troop") }, 10);
        return party;
    }

    public static string RepoRoot
    {
        get
        {
            var folder = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(folder.FullName, "Modules")))
            {
                folder = folder.Parent;
            }
            return folder.FullName;
        }
    }

    public string[] Lines() => Output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
}
