/*
 * Once deployment has ended, tick time is added up; each time it reaches
 * Settings.Instance.CheckInterval, MobileParty.All is scanned for parties near
 * PlayerEncounter.Battle that are free, manned and not yet asked. CoreRS.GetSide picks each
 * party's side. A party with a side is remembered, may join by chance, and is passed to
 * ExRS.CommentSystem whether or not it joined.
 */
using System;
using System.Collections.Generic;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.Encounters;
using TaleWorlds.CampaignSystem.MapEvents;
using TaleWorlds.CampaignSystem.Party;
using TaleWorlds.Core;
using TaleWorlds.MountAndBlade;
namespace Reinforcement_System
{
    /// <summary>
    /// The reinforcement system of a field battle: after deployment, every CheckInterval seconds of
    /// battle, each party near the player's battle is asked once to join its side.
    /// </summary>
    public class RunRS : MissionLogic
    {
        private readonly HashSet<MobileParty> askedParties = new HashSet<MobileParty>();
        private readonly Random random = new Random();
        private bool deploymentFinished;
        /// <summary>
        /// Battle seconds since the last check, counted only after deployment.
        /// </summary>
        private float sinceLastCheck;

        public override void OnDeploymentFinished()
        {
            base.OnDeploymentFinished();
            deploymentFinished = true;
        }

        public override void OnMissionTick(float dt)
        {
            base.OnMissionTick(dt);
            if (!deploymentFinished)
            {
                return;
            }
            sinceLastCheck += dt;
            if (sinceLastCheck < Settings.Instance.CheckInterval)
            {
                return;
            }
            // Reset to zero instead of subtracting the interval, so a tick's excess is dropped:
            // with an interval of 10 and 3-second ticks, checks fall at 12, 24 and so on.
            sinceLastCheck = 0f;
            MapEvent battle = PlayerEncounter.Battle;
            if (battle == null)
            {
                return;
            }
            foreach (MobileParty party in MobileParty.All)
            {
                // MapEvent is set for any party already in a battle, including one that joined at
                // an earlier check.
                if (party == Campaign.Current.MainParty || party.MapEvent != null || askedParties.Contains(party)
                    || party.MemberRoster.TotalManCount == 0 || party.Position2D.Distance(battle.Position) > Settings.Instance.SearchRadius)
                {
                    continue;
                }
                BattleSideEnum side = CoreRS.GetSide(party);
                // A neutral party is left alone.
                if (side == BattleSideEnum.None)
                {
                    continue;
                }
                // Only parties with a side are remembered, so a neutral party is looked at again
                // at every later check.
                askedParties.Add(party);
                bool isplayerteam = side == battle.PlayerSide;
                // Next(100) gives 0 to 99, so a JoinChance of 50 joins on 50 of the 100 values, 0
                // never joins and 100 always does.
                bool iscome = random.Next(100) < Settings.Instance.JoinChance;
                if (iscome)
                {
                    party.MapEventSide = battle.GetMapEventSide(side);
                    ExRS.HornSystem(isplayerteam);
                }
                ExRS.CommentSystem(party, CoreRS.GetRelation(party), iscome, isplayerteam);
            }
        }
    }
}
