/*
 * Runs ExRS through RunRS and directly, then compares the lines written to standard output, read
 * through World.Lines. The tests cover the bandit taunt with its sound, the line chosen by
 * relation and the player's gender, and how the speaker is picked.
 */
using Reinforcement_System;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.Party;

namespace ReinforcementSystem.Tests;

public class ExRSTests
{
    [Fact]
    public void A_joining_bandit_party_taunts_with_the_sound_of_its_line_and_no_chat_line()
    {
        var world = new World();
        MobileParty bandits = world.Party("Looters", new Clan(), null, 1f);
        bandits.IsBandit = true;
        new Main().OnMissionBehaviorInitialize(world.Mission);
        world.Mission.OnDeploymentFinished();
        // One 10-second tick meets a CheckInterval of 10, so the check runs at once; the expected
        // horn means the party must join.
        world.Mission.Tick(10f);

        string[] taunts = { "I will drink from your skull!", "Your money, Or your life?", "Less talking! More raiding!" };
        string[] lines = world.Lines();
        Assert.Equal(3, lines.Length);
        Assert.Equal("[sound] event:/alerts/horns/attack", lines[0]);
        // A taunt is picked at random, so its index is looked up; the double space comes from ': '
        // joined to the text as ExRS gives it.
        int taunt = Array.FindIndex(taunts, line => lines[1] == "[quick] Looters troop:  " + line);
        Assert.InRange(taunt, 0, 2);
        // The sound's number must match the taunt's place in the list.
        Assert.Equal("[sound] malbandit" + taunt, lines[2]);
        string sounds = File.ReadAllText(Path.Combine(World.RepoRoot, "Modules", "ReinforcementSystem", "ModuleData", "module_sounds.xml"));
        Assert.Contains($"name=\"malbandit{taunt}\"", sounds);
    }

    [Fact]
    public void The_spoken_line_follows_the_relation_and_the_players_gender_and_an_army_is_named()
    {
        var world = new World();
        world.Player.IsFemale = true;
        MobileParty party = world.Party("Father's party", world.PlayerClan, new Hero("Father"), 1f);
        party.Army = new Army { Name = new("Royal army") };

        ExRS.CommentSystem(party, CoreRS.Malfoyenum.None, true, true);
        ExRS.CommentSystem(party, CoreRS.Malfoyenum.Father, true, true);

        string[] lines = world.Lines();
        // The party's army gives the chat line its name; relation None yields the generic soldier
        // line addressed to a Lady.
        Assert.Equal(new[] { "[chat] Royal army joined the fray as an ally.", "[quick] Soldier:  My Lady, reinforcements from our allies have reached the battlefield!", "[chat] Royal army joined the fray as an ally." }, lines[..3]);
        // For Father, the line may be any of these, the generic one included.
        Assert.Contains(lines[3], new[] { lines[1], "[quick] Soldier:  Troops approaching, my Lady! It's our clan's banner leading the charge!", "[quick] Father:  I stand by your side, my daugther." });
    }

    [Fact]
    public void The_speaker_is_an_unwounded_scout_else_another_agent_of_the_players_team_never_the_player()
    {
        var world = new World();
        var scout = new Hero("Scout");
        Campaign.Current.MainParty.EffectiveScout = scout;
        Assert.Same(scout.CharacterObject, ExRS.NeedSpeakerinTeam());

        scout.IsWounded = true;
        // A wounded scout is passed over for World's other team agent.
        Assert.Equal("Soldier", ExRS.NeedSpeakerinTeam().Name.ToString());
        // With that agent gone, only the player remains, so no speaker is found.
        world.Mission.PlayerTeam.ActiveAgents.RemoveAt(1);
        Assert.Null(ExRS.NeedSpeakerinTeam());
    }
}
