using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.Encounters;
using TaleWorlds.CampaignSystem.MapEvents;
using TaleWorlds.CampaignSystem.Party;
using TaleWorlds.Core;
namespace Reinforcement_System
{
    public static class CoreRS
    {
        /// <summary>
        /// How the leader of a party stands to the player; ExRS picks its spoken lines from it.
        /// </summary>
        public enum Malfoyenum
        {
            None,
            Father,
            Mother,
            Siblings,
            SonDauther,
            HusbandWife,
            exHusbandWife,
            Wanderer,
            etcClanMember,
            Friend,
            Enemy,
            King,
            Vassal,
            Colleague,
            Unknown,
            Bandit
        }

        /// <summary>
        /// The relation of the party's leader to the player, the first match winning: family, then
        /// clan, then friend or enemy, then kingdom. A leaderless party gets None.
        /// </summary>
        public static Malfoyenum GetRelation(MobileParty party)
        {
            if (party.IsBandit)
            {
                return Malfoyenum.Bandit;
            }
            Hero leader = party.LeaderHero;
            Hero player = Hero.MainHero;
            if (leader == null)
            {
                return Malfoyenum.None;
            }
            if (leader == player.Father)
            {
                return Malfoyenum.Father;
            }
            if (leader == player.Mother)
            {
                return Malfoyenum.Mother;
            }
            if (leader == player.Spouse)
            {
                return Malfoyenum.HusbandWife;
            }
            if (player.ExSpouses.Contains(leader))
            {
                return Malfoyenum.exHusbandWife;
            }
            if (player.Siblings.Contains(leader))
            {
                return Malfoyenum.Siblings;
            }
            if (player.Children.Contains(leader))
            {
                return Malfoyenum.SonDauther;
            }
            if (leader.Clan != null && leader.Clan == player.Clan)
            {
                return leader.IsWanderer ? Malfoyenum.Wanderer : Malfoyenum.etcClanMember;
            }
            if (player.IsFriend(leader))
            {
                return Malfoyenum.Friend;
            }
            if (player.IsEnemy(leader))
            {
                return Malfoyenum.Enemy;
            }
            Kingdom kingdom = player.Clan?.Kingdom;
            if (kingdom != null)
            {
                if (leader == kingdom.Leader)
                {
                    return Malfoyenum.King;
                }
                if (leader.Clan != null && leader.Clan.Kingdom == kingdom)
                {
                    return kingdom.Leader == player ? Malfoyenum.Vassal : Malfoyenum.Colleague;
                }
            }
            return Malfoyenum.Unknown;
        }

        /// <summary>
        /// The side of the player's battle that the party joins: the enemy's when its faction is
        /// at war with the player's (bandits always), the player's when it is of the player's
        /// faction or at war with the enemy's, else None.
        /// </summary>
        public static BattleSideEnum GetSide(MobileParty party)
        {
            MapEvent battle = PlayerEncounter.Battle;
            BattleSideEnum enemySide = battle.PlayerSide == BattleSideEnum.Attacker ? BattleSideEnum.Defender : BattleSideEnum.Attacker;
            IFaction playerFaction = Hero.MainHero.MapFaction;
            if (party.IsBandit || FactionManager.IsAtWarAgainstFaction(party.MapFaction, playerFaction))
            {
                return enemySide;
            }
            if (party.MapFaction == playerFaction || FactionManager.IsAtWarAgainstFaction(party.MapFaction, battle.GetMapEventSide(enemySide).MapFaction))
            {
                return battle.PlayerSide;
            }
            return BattleSideEnum.None;
        }
    }
}
