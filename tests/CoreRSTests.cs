/*
 * Checks CoreRS against a World of parties. For GetRelation, each step gives a hero two matching
 * relations and expects the earlier check to win. For GetSide, it covers all three outcomes.
 */
using Reinforcement_System;
using TaleWorlds.CampaignSystem;
using TaleWorlds.Core;
using static Reinforcement_System.CoreRS.Malfoyenum;

namespace ReinforcementSystem.Tests;

public class CoreRSTests
{
    [Fact]
    public void Relation_takes_the_first_match_family_then_clan_then_friend_or_enemy_then_kingdom()
    {
        var world = new World();
        Hero player = world.Player;
        Kingdom kingdom = world.PlayerClan.Kingdom;
        Clan otherClan = new() { Kingdom = kingdom };
        CoreRS.Malfoyenum Relation(Clan clan, Hero leader) => CoreRS.GetRelation(world.Party("Party", clan, leader, 1f));

        Hero father = new("Father");
        player.Father = father;
        // The father is also a friend, yet Father is expected, because family is checked before
        // friendship.
        player.Friends.Add(father);
        Assert.Equal(Father, Relation(world.PlayerClan, father));
        Hero mother = new("Mother"), spouse = new("Spouse"), ex = new("Ex"), sibling = new("Sibling"), child = new("Child");
        player.Mother = mother;
        player.Spouse = spouse;
        player.ExSpouses.Add(ex);
        player.Siblings.Add(sibling);
        player.Children.Add(child);
        Assert.Equal(new[] { Mother, HusbandWife, exHusbandWife, Siblings, SonDauther },
            new[] { mother, spouse, ex, sibling, child }.Select(hero => Relation(world.PlayerClan, hero)));

        Hero cousin = new("Cousin");
        // The cousin is an enemy but in the player's clan, so the clan check wins.
        player.Enemies.Add(cousin);
        Assert.Equal(etcClanMember, Relation(world.PlayerClan, cousin));
        Assert.Equal(Wanderer, Relation(world.PlayerClan, new Hero("Companion") { IsWanderer = true }));

        Hero friend = new("Friend");
        player.Friends.Add(friend);
        // Leading the kingdom and being a friend, this hero still comes out Friend, because
        // friendship is checked before the kingdom.
        kingdom.Leader = friend;
        Assert.Equal(Friend, Relation(otherClan, friend));
        Hero rival = new("Rival");
        // Only the rival lists the player, which still counts, since IsEnemy looks both ways.
        rival.Enemies.Add(player);
        Assert.Equal(Enemy, Relation(otherClan, rival));

        kingdom.Leader = new Hero("Ruler");
        Assert.Equal(King, Relation(otherClan, kingdom.Leader));
        Assert.Equal(Colleague, Relation(otherClan, new Hero("Lord")));
        // With the player ruling the kingdom, the same kind of lord turns from Colleague into
        // Vassal.
        kingdom.Leader = player;
        Assert.Equal(Vassal, Relation(otherClan, new Hero("Lord")));
        Assert.Equal(Unknown, Relation(new Clan(), new Hero("Stranger")));
        // A leaderless party gives None even in the player's clan.
        Assert.Equal(None, Relation(world.PlayerClan, null));
        // The bandit check comes before all others, so a leader does not matter.
        var bandits = world.Party("Bandits", new Clan(), new Hero("Bandit chief"), 1f);
        bandits.IsBandit = true;
        Assert.Equal(Bandit, CoreRS.GetRelation(bandits));
    }

    [Fact]
    public void Side_is_the_enemys_for_foes_of_the_player_the_players_for_friends_and_foes_of_the_enemy_else_none()
    {
        var world = new World();
        // Leaderless parties, so only the faction decides.
        BattleSideEnum Side(IFaction kingdom) => CoreRS.GetSide(world.Party("Party", new Clan { Kingdom = (Kingdom)kingdom }, null, 1f));

        // Defender is the foes' side only while World puts the player on the Attacker side, since
        // GetSide gives foes the opposite of PlayerSide.
        Assert.Equal(BattleSideEnum.Defender, Side(world.EnemyKingdom));
        var bandits = world.Party("Bandits", new Clan(), null, 1f);
        bandits.IsBandit = true;
        Assert.Equal(BattleSideEnum.Defender, CoreRS.GetSide(bandits));

        Assert.Equal(BattleSideEnum.Attacker, Side(world.PlayerClan.Kingdom));
        var enemysFoe = new Kingdom();
        // This kingdom is at war only with the enemy. The assertion holds while the first party on
        // World's defender side belongs to EnemyKingdom, since that party gives the side its
        // faction.
        FactionManager.DeclareWar(enemysFoe, world.EnemyKingdom);
        Assert.Equal(BattleSideEnum.Attacker, Side(enemysFoe));

        // A kingdom at war with nobody stays out.
        Assert.Equal(BattleSideEnum.None, Side(new Kingdom()));
    }
}
