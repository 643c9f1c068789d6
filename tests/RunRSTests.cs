/*
 * Runs the module's mission behaviour against a World and checks which nearby parties get pulled
 * into the player's battle, and when, using each party's battle side and the captured console
 * lines. Each test builds a World, attaches Main's behaviours to its mission, and then advances
 * time with Tick. World sets a SearchRadius of 5, a CheckInterval of 10 seconds and a configurable
 * JoinChance.
 */
using Reinforcement_System;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.Encounters;
using TaleWorlds.CampaignSystem.Party;
using TaleWorlds.Library;

namespace ReinforcementSystem.Tests;

public class RunRSTests
{
    [Fact]
    public void After_deployment_and_one_interval_parties_near_the_battle_join_their_side()
    {
        var world = new World();
        Clan alliedClan = new() { Kingdom = world.PlayerClan.Kingdom };
        MobileParty ally = world.Party("Allied lord's party", alliedClan, new Hero("Allied lord"), 1f);
        MobileParty enemy = world.Party("Enemy vassal's party", new Clan { Kingdom = world.EnemyKingdom }, new Hero("Enemy vassal"), 2f);
        MobileParty far = world.Party("Far party", alliedClan, new Hero("Far lord"), 6f);
        MobileParty neutral = world.Party("Neutral party", new Clan { Kingdom = new Kingdom() }, new Hero("Neutral lord"), 1f);
        MobileParty empty = new("Empty party") { ActualClan = alliedClan, Position2D = new Vec2(1f, 0f) };
        new Main().OnMissionBehaviorInitialize(world.Mission);

        // The 20 seconds ticked before OnDeploymentFinished count for nothing, so the next 9
        // seconds stay silent and the tenth second reaches the 10-second CheckInterval.
        world.Mission.Tick(20f);
        world.Mission.OnDeploymentFinished();
        world.Mission.Tick(9f);
        Assert.Empty(world.Lines());
        world.Mission.Tick(1f);

        // The ally at distance 1 takes the player's attacker side and the enemy vassal at 2 takes
        // the defender side. The far party lies past the radius of 5, the neutral kingdom is at
        // war with neither side, and the empty party has no leader or troops.
        Assert.Same(world.Battle.AttackerSide, ally.MapEventSide);
        Assert.Same(world.Battle.DefenderSide, enemy.MapEventSide);
        Assert.All(new[] { far, neutral, empty }, party => Assert.Null(party.MapEvent));
        string[] lines = world.Lines();
        Assert.Equal(6, lines.Length);
        Assert.Equal(new[] { "[sound] event:/alerts/horns/reinforcements", "[chat] Allied lord's party joined the fray as an ally." }, lines[..2]);
        // The soldier's line is one of two texts, so either is accepted.
        Assert.Contains(lines[2], new[] { "[quick] Soldier:  My Lord, reinforcements from our allies have reached the battlefield!", "[quick] Soldier:  My lord, It's the banner of our side!" });
        Assert.Equal(new[] { "[sound] event:/alerts/horns/attack", "[chat] Enemy vassal's party joined the battle as an enemy.", "[quick] Soldier:  Damn it! Enemy reinforcements have joined the fray!" }, lines[3..]);
    }

    [Fact]
    public void With_JoinChance_0_an_asked_party_stays_out_and_is_asked_only_once()
    {
        var world = new World(joinChance: 0);
        MobileParty ally = world.Party("Allied lord's party", new Clan { Kingdom = world.PlayerClan.Kingdom }, new Hero("Allied lord"), 1f);
        new Main().OnMissionBehaviorInitialize(world.Mission);
        world.Mission.OnDeploymentFinished();

        // Both ticks reach the interval, but the declined ally produces its two lines only once.
        world.Mission.Tick(10f);
        world.Mission.Tick(10f);
        Assert.Null(ally.MapEvent);
        Assert.Equal(new[] { "[chat] Allied lord's party didn't join the battle.", "[quick] Soldier:  Damn it! Allied troops have been spotted nearby, but they won't offer help in our battle!" }, world.Lines());

        // With the battle cleared, the late ally adds nothing, so the count stays at two.
        world.Party("Late party", new Clan { Kingdom = world.PlayerClan.Kingdom }, new Hero("Late lord"), 1f);
        PlayerEncounter.Battle = null;
        world.Mission.Tick(10f);
        Assert.Equal(2, world.Lines().Length);
    }
}
