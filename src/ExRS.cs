/*
 * Turns a party's arrival at an ongoing battle, or its refusal to join, into feedback for the
 * player: a log line naming the party or its army, a short spoken-style quick message shown with a
 * character portrait, and for bandits a matching sound cue. CommentSystem chooses what is said
 * from four inputs: the relation enum, whether the party came, whether it sides with the player,
 * and a roll of 0 to 2. It also chooses who says it: the arriving party's leader hero, a random
 * troop type of a bandit party, or a teammate supplied by NeedSpeakerinTeam. NeedSpeakerinTeam
 * prefers the player's healthy scout and otherwise draws a random active agent from the player's
 * team, excluding the player's own agent. HornSystem stands apart and only picks one of two horn
 * sounds. Nothing is stored between calls, and CommentSystem and NeedSpeakerinTeam read
 * Mission.Current, Campaign.Current and Hero.MainHero unchecked, so they need a loaded campaign
 * and a running mission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TaleWorlds.CampaignSystem;
using TaleWorlds.CampaignSystem.Party;
using TaleWorlds.MountAndBlade;
using TaleWorlds.Engine;
using TaleWorlds.Library;
using TaleWorlds.Localization;
using TaleWorlds.Core;
namespace Reinforcement_System
{
    /// <summary>
    /// Holds no state; every member is static and nothing is cached between calls, so callers may
    /// invoke the methods in any order and as often as they like, as long as the game state each
    /// one reads exists.
    /// </summary>
    public static class ExRS
    {
        /// <summary>
        /// Reports one party's decision and voices a reaction to it. iscome selects the arrival or
        /// refusal path, isplayerteam selects whether the party fights for or against the player,
        /// and relation selects the wording. Nothing is returned. All output goes straight to the
        /// message log and the quick-information queue. party must be non-null, and its Army, Name
        /// or ArmyName and roster are read depending on the path taken.
        /// </summary>
        public static void CommentSystem(MobileParty party, CoreRS.Malfoyenum relation, bool iscome, bool isplayerteam)
        {
            // A new Random is created on every call. randomInt is therefore 0, 1 or 2, and it is
            // the only source of variety: every branch below compares against these three values.
            Random random = new Random();
            int randomInt = random.Next(3);
            // A party that belongs to an army is reported under the army's name, so the player
            // sees the army rather than the single member party.
            bool isarmy = (party.Army != null);
            // Only the predicate of the log sentence is stored here. The party or army name is
            // prefixed when the message is built. On the bandit path the text is set but never
            // displayed.
            string telltext = null;
            if (iscome)
            {
                // Chooses among three log texts. An allied Vassal or Wanderer party is reported as
                // joining "as your party", any other ally "as an ally", and every opposing party
                // "as an enemy", whatever its relation.
                if (isplayerteam)
                {
                    if (relation == CoreRS.Malfoyenum.Vassal || relation == CoreRS.Malfoyenum.Wanderer)
                    {
                        telltext = new TextObject("{=RSMAL000} joined the battle as your party.").ToString();
                        
                    }
                    else
                    {
                        telltext = new TextObject("{=RSMAL001} joined the fray as an ally.").ToString();
                    }
                }
                else
                {
                    telltext = new TextObject("{=RSMAL002} joined the battle as an enemy.").ToString();
                }
                // Bandits skip the log line and both relation switches. Instead a troop from the
                // bandit party's own roster speaks one of three taunts, each paired with its own
                // sound event, and NeedSpeakerinTeam is not consulted.
                if(relation == CoreRS.Malfoyenum.Bandit)
                {
                    // GetRandomElement picks a roster entry, and its Character is the troop type,
                    // which serves as the portrait. Many soldiers can share one entry, so the
                    // speaker is a troop type, not a particular agent on the field.
                    BasicCharacterObject speaker = party.MemberRoster.GetTroopRoster().GetRandomElement().Character;
                    // Each roll value maps to one taunt and to the sound event whose name ends in
                    // the same digit. For example, roll 1 shows RSMAL141 and plays malbandit1.
                    if (randomInt == 0)
                    {
                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL140} I will drink from your skull!"), 3000, speaker);
                        // The event is created on the current mission's scene, so this path
                        // requires Mission.Current and its Scene. The event id is looked up by
                        // name on every call.
                        SoundEvent soundEvent = SoundEvent.CreateEvent(SoundEvent.GetEventIdFromString("malbandit0"), Mission.Current.Scene);
                        soundEvent.Play();
                    }
                    else if (randomInt == 1)
                    {
                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL141} Your money, Or your life?"), 3000, speaker);
                        SoundEvent soundEvent = SoundEvent.CreateEvent(SoundEvent.GetEventIdFromString("malbandit1"), Mission.Current.Scene);
                        soundEvent.Play();
                    }
                    else
                    {
                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL142} Less talking! More raiding!"), 3000, speaker);
                        SoundEvent soundEvent = SoundEvent.CreateEvent(SoundEvent.GetEventIdFromString("malbandit2"), Mission.Current.Scene);
                        soundEvent.Play();
                    }
                }
                else
                {
                    // The log line is the name followed directly by telltext, with no separator
                    // added here, so any spacing has to come from the localized text.
                    if (isarmy)
                    {
                        InformationManager.DisplayMessage(new InformationMessage(party.ArmyName.ToString() + telltext));
                    }
                    else
                    {
                        InformationManager.DisplayMessage(new InformationMessage(party.Name.ToString() + telltext));
                    }
                    // Relation None always takes this generic path, whatever the roll. Every other
                    // relation takes it only on roll 0, about one time in three.
                    if (randomInt == 0 || relation == CoreRS.Malfoyenum.None)
                    {
                        // The generic line is spoken by someone on the player's team, never by the
                        // arriving party, because it reacts to the arrival rather than voicing it.
                        BasicCharacterObject nextcommenter = NeedSpeakerinTeam();
                        if (nextcommenter != null)
                        {
                            // On the player's side the teammate greets allied reinforcements. On
                            // the other side it warns of enemy ones. Lord or Lady follows the
                            // player hero's gender.
                            if (isplayerteam)
                            {
                                if (!Hero.MainHero.IsFemale)
                                {
                                    MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL004} My Lord, reinforcements from our allies have reached the battlefield!"), 3000, nextcommenter);
                                }
                                else
                                {
                                    MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL006} My Lady, reinforcements from our allies have reached the battlefield!"), 3000, nextcommenter);
                                }
                            }
                            else
                            {
                                // Both gender branches show the same English wording under
                                // separate string ids, so translations are free to differ by the
                                // player's gender.
                                if (!Hero.MainHero.IsFemale)
                                {
                                    MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL005} Damn it! Enemy reinforcements have joined the fray!"), 3000, nextcommenter);
                                }
                                else
                                {
                                    MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL007} Damn it! Enemy reinforcements have joined the fray!"), 3000, nextcommenter);
                                }
                            }
                        }
                        else
                        {
                            // When no teammate can be found the generic comment is dropped. The
                            // log line above has already been shown by this point.
                            return;
                        }
                    }
                    else
                    {
                        // Reached only with roll 1 or 2 and a relation other than None or Bandit,
                        // so each case below splits its two lines between exactly those two roll
                        // values.
                        if (isplayerteam)
                        {
                            // From here on the leader hero usually speaks, so party.LeaderHero
                            // must be non-null for these relations. A leaderless party would throw
                            // at party.LeaderHero.CharacterObject.
                            switch (relation)
                            {
                                // Father, Mother and HusbandWife share one pattern. On roll 1 a
                                // teammate announces the clan banner, and nothing is said if no
                                // teammate is found. On roll 2 the relative speaks directly,
                                // addressing the player by the player hero's gender.
                                case CoreRS.Malfoyenum.Father:
                                    if (!Hero.MainHero.IsFemale)
                                    {
                                        if (randomInt == 1)
                                        {
                                            BasicCharacterObject nexttell = NeedSpeakerinTeam();
                                            if (nexttell != null)
                                            {
                                                MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL010} Troops approaching, my Lord! It's our clan's banner leading the charge!"), 3000, nexttell);
                                            }
                                        }
                                        else
                                        {
                                            // The hero's CharacterObject is passed as the speaker
                                            // portrait for the quick message.
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL011} I stand by your side, my son."), 3000, party.LeaderHero.CharacterObject);
                                        }

                                    }
                                    else
                                    {
                                        if (randomInt == 1)
                                        {
                                            BasicCharacterObject nexttell = NeedSpeakerinTeam();
                                            if (nexttell != null)
                                            {
                                                MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL012} Troops approaching, my Lady! It's our clan's banner leading the charge!"), 3000, nexttell);
                                            }
                                        }
                                        else
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL013} I stand by your side, my daugther."), 3000, party.LeaderHero.CharacterObject);
                                        }

                                    }
                                    break;
                                // Mother has the same shape as Father but its own string ids, so
                                // the two relatives can be translated independently while the
                                // English wording is identical.
                                case CoreRS.Malfoyenum.Mother:
                                    if (!Hero.MainHero.IsFemale)
                                    {
                                        if (randomInt == 1)
                                        {
                                            BasicCharacterObject nexttell = NeedSpeakerinTeam();
                                            if (nexttell != null)
                                            {
                                                MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL020} Troops approaching, my Lord! It's our clan's banner leading the charge!"), 3000, nexttell);
                                            }
                                        }
                                        else
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL021} I stand by your side, my son."), 3000, party.LeaderHero.CharacterObject);
                                        }
                                    }
                                    else
                                    {
                                        if (randomInt == 1)
                                        {
                                            BasicCharacterObject nexttell = NeedSpeakerinTeam();
                                            if (nexttell != null)
                                            {
                                                MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL022} Troops approaching, my Lady! It's our clan's banner leading the charge!"), 3000, nexttell);
                                            }
                                        }
                                        else
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL023} I stand by your side, my daugther."), 3000, party.LeaderHero.CharacterObject);
                                        }
                                    }
                                    break;
                                // From Siblings through Vassal, every case except King and
                                // Colleague uses the arriving leader as the speaker on both rolls.
                                // No teammate lookup happens, so these lines appear even when the
                                // player's team has no other agents.
                                case CoreRS.Malfoyenum.Siblings:
                                    if (!Hero.MainHero.IsFemale)
                                    {
                                        if (randomInt == 1)
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL030} Brother! Together, side by side!"), 3000, party.LeaderHero.CharacterObject);
                                        }
                                        else
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL031} I stand by your side my brother."), 3000, party.LeaderHero.CharacterObject);
                                        }
                                    }
                                    else
                                    {
                                        if (randomInt == 1)
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL032} Sister! Together, side by side!"), 3000, party.LeaderHero.CharacterObject);
                                        }
                                        else
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL033} I stand by your side, sister."), 3000, party.LeaderHero.CharacterObject);
                                        }
                                    }
                                    break;
                                // The wording follows the player hero's gender: a male player is
                                // addressed as Dad or Father, a female player as Mom or Mother.
                                case CoreRS.Malfoyenum.SonDauther:
                                    if (!Hero.MainHero.IsFemale)
                                    {
                                        if (randomInt == 1)
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL040} Dad! Wait a little bit!"), 3000, party.LeaderHero.CharacterObject);
                                        }
                                        else
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL041} Father, I've just arrived!"), 3000, party.LeaderHero.CharacterObject);
                                        }

                                    }
                                    else
                                    {
                                        if (randomInt == 1)
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL042} Mom! Wait a little bit!"), 3000, party.LeaderHero.CharacterObject);
                                        }
                                        else
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL043} Mother, I've just arrived!"), 3000, party.LeaderHero.CharacterObject);
                                        }
                                    }
                                    break;
                                // HusbandWife addresses the player as "my love" on roll 2 for
                                // either gender. Only the roll-1 banner line switches between Lord
                                // and Lady.
                                case CoreRS.Malfoyenum.HusbandWife:
                                    if (!Hero.MainHero.IsFemale)
                                    {
                                        if (randomInt == 1)
                                        {
                                            BasicCharacterObject nexttell = NeedSpeakerinTeam();
                                            if (nexttell != null)
                                            {
                                                MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL050} Troops approaching, my Lord! It's our clan's banner leading the charge!"), 3000, nexttell);
                                            }

                                        }
                                        else
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL051} I stand by your side, my love."), 3000, party.LeaderHero.CharacterObject);
                                        }
                                    }
                                    else
                                    {
                                        if (randomInt == 1)
                                        {
                                            BasicCharacterObject nexttell = NeedSpeakerinTeam();
                                            if (nexttell != null)
                                            {
                                                MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL052} Troops approaching, my Lady! It's our clan's banner leading the charge!"), 3000, nexttell);
                                            }
                                        }
                                        else
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL053} I stand by your side, my love."), 3000, party.LeaderHero.CharacterObject);
                                        }
                                    }
                                    break;
                                // There is a single line, so neither the roll nor the player's
                                // gender changes what is shown.
                                case CoreRS.Malfoyenum.exHusbandWife:
                                    MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL060} You're in trouble, my old love."), 3000, party.LeaderHero.CharacterObject);
                                    break;
                                // Wanderer parties on the player's side are also the ones logged
                                // "as your party". Here the wanderer leader speaks even the
                                // clan-banner line, whereas for Father and Mother a teammate
                                // speaks it.
                                case CoreRS.Malfoyenum.Wanderer:
                                    if (!Hero.MainHero.IsFemale)
                                    {
                                        if (randomInt == 1)
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL070} Troops approaching, my Lord! It's our clan's banner leading the charge!"), 3000, party.LeaderHero.CharacterObject);
                                        }
                                        else
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL071} My lord, I've just arrived!"), 3000, party.LeaderHero.CharacterObject);
                                        }
                                    }
                                    else
                                    {
                                        if (randomInt == 1)
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL072} Troops approaching, my Lady! It's our clan's banner leading the charge!"), 3000, party.LeaderHero.CharacterObject);
                                        }
                                        else
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL073} My lady, I've just arrived!"), 3000, party.LeaderHero.CharacterObject);
                                        }
                                    }
                                    break;
                                // These lines do not depend on the player's gender: the roll-1
                                // line says "my Lord" for male and female players alike.
                                case CoreRS.Malfoyenum.etcClanMember:
                                    if (randomInt == 1)
                                    {
                                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL080} Troops approaching, my Lord! It's our clan's banner leading the charge!"), 3000, party.LeaderHero.CharacterObject);
                                    }
                                    else
                                    {
                                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL081} For the clan!"), 3000, party.LeaderHero.CharacterObject);
                                    }
                                    break;
                                case CoreRS.Malfoyenum.Friend:
                                    if (randomInt == 1)
                                    {
                                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL090} I'll help you, friend!"), 3000, party.LeaderHero.CharacterObject);
                                    }
                                    else
                                    {
                                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL091} Everyone, Charge!"), 3000, party.LeaderHero.CharacterObject);
                                    }
                                    break;
                                // The roll-1 line for Enemy is held for 5000 ms rather than the
                                // usual 3000 ms, and the same duration is used by King, Vassal and
                                // part of Unknown.
                                case CoreRS.Malfoyenum.Enemy:
                                    if (randomInt == 1)
                                    {
                                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL100} I'm not out here battling for your sake; it's all about taking down my own enemies, not doing you any favors."), 5000, party.LeaderHero.CharacterObject);
                                    }
                                    else
                                    {
                                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL101} I'm just here to do what I have to do."), 3000, party.LeaderHero.CharacterObject);
                                    }
                                    break;
                                // Unlike every other case, this checks the arriving leader's
                                // gender rather than the player's. A male ruler yields the king
                                // line and a female ruler the queen line on roll 2. On roll 1 both
                                // branches show the same English wording under different ids. A
                                // teammate always speaks, and nothing is said if none is found.
                                case CoreRS.Malfoyenum.King:
                                    if (!party.LeaderHero.CharacterObject.IsFemale)
                                    {
                                        BasicCharacterObject nexttell = NeedSpeakerinTeam();
                                        if (nexttell != null)
                                        {
                                            if (randomInt == 1)
                                            {
                                                MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL110} Commander, our Majesty has arrived to lend us a hand!"), 5000, nexttell);
                                            }
                                            else
                                            {
                                                MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL111} It's the king's army!"), 5000, nexttell);
                                            }
                                        }

                                    }
                                    else
                                    {
                                        BasicCharacterObject nexttell = NeedSpeakerinTeam();
                                        if (nexttell != null)
                                        {
                                            if (randomInt == 1)
                                            {
                                                MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL112} Commander, our Majesty has arrived to lend us a hand!"), 5000, nexttell);
                                            }
                                            else
                                            {
                                                MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL113} It's the queen's army!"), 5000, nexttell);
                                            }
                                        }

                                    }
                                    break;
                                // The battle cry follows the player hero's gender: "For the King!"
                                // for a male player and "For the Queen!" for a female one, with a
                                // longer pledge on roll 2.
                                case CoreRS.Malfoyenum.Vassal:
                                    if (!Hero.MainHero.IsFemale)
                                    {
                                        if (randomInt == 1)
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL120} For the King!"), 5000, party.LeaderHero.CharacterObject);
                                        }
                                        else
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL121} Fear not my lord! Together, we shall emerge victorious. Onward, warriors, for we are with you!"), 5000, party.LeaderHero.CharacterObject);
                                        }
                                    }
                                    else
                                    {
                                        if (randomInt == 1)
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL122} For the Queen!"), 5000, party.LeaderHero.CharacterObject);
                                        }
                                        else
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL123} Fear not my lady! Together, we shall emerge victorious. Onward, warriors, for we are with you!"), 5000, party.LeaderHero.CharacterObject);
                                        }
                                    }

                                    break;
                                // Colleague ignores the roll. A teammate always points out the
                                // allied banner, choosing Lord or Lady by the player's gender, and
                                // nothing is said without a teammate.
                                case CoreRS.Malfoyenum.Colleague:
                                    if (!Hero.MainHero.IsFemale)
                                    {
                                        BasicCharacterObject nexttell = NeedSpeakerinTeam();
                                        if (nexttell != null)
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL130} My lord, It's the banner of our side!"), 3000, nexttell);
                                        }

                                    }
                                    else
                                    {
                                        BasicCharacterObject nexttell = NeedSpeakerinTeam();
                                        if (nexttell != null)
                                        {
                                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL132} My lady, It's the banner of our side!"), 3000, nexttell);
                                        }
                                    }
                                    break;
                                // Unknown mixes speakers. On roll 1 the arriving leader offers
                                // help. On roll 2 a teammate announces the reinforcements,
                                // choosing Lord or Lady by the player's gender, and is silent when
                                // none is found.
                                case CoreRS.Malfoyenum.Unknown:
                                    if (randomInt == 1)
                                    {
                                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL150} I'm here to help you!"), 3000, party.LeaderHero.CharacterObject);
                                    }
                                    else
                                    {
                                        BasicCharacterObject nexttell = NeedSpeakerinTeam();
                                        if (nexttell != null)
                                        {
                                            if (!Hero.MainHero.IsFemale)
                                            {
                                                MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL151} My Lord, additional reinforcements have arrived to bolster our forces."), 5000, nexttell);
                                            }
                                            else
                                            {
                                                MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL153} My Lady, additional reinforcements have arrived to bolster our forces."), 5000, nexttell);
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // On the opposing side, relations without their own case fall to
                            // default, so every relation that reaches this switch produces a line.
                            // Only Enemy uses the roll here. The others always show the same text.
                            switch (relation)
                            {
                                // A sibling fighting against the player speaks directly and is
                                // addressed as Brother or Sister according to the player hero's
                                // gender.
                                case CoreRS.Malfoyenum.Siblings:
                                    if (!Hero.MainHero.IsFemale)
                                    {
                                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL034} Brother, I'm just here to do what I have to do."), 4000, party.LeaderHero.CharacterObject);
                                    }
                                    else
                                    {
                                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL035} Sister, I'm just here to do what I have to do."), 4000, party.LeaderHero.CharacterObject);
                                    }
                                    break;
                                // Here the arriving leader addresses the player as Father or
                                // Mother, chosen by the player hero's gender.
                                case CoreRS.Malfoyenum.SonDauther:
                                    if (!Hero.MainHero.IsFemale)
                                    {
                                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL044} Father, Take my sword!"), 3000, party.LeaderHero.CharacterObject);
                                    }
                                    else
                                    {
                                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL045} Mother, Take my sword!"), 3000, party.LeaderHero.CharacterObject);
                                    }
                                    break;
                                case CoreRS.Malfoyenum.exHusbandWife:
                                    MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL064} Hey my old love, take my blade!"), 3000, party.LeaderHero.CharacterObject);
                                    break;
                                case CoreRS.Malfoyenum.Friend:
                                    MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL094} I'll do what I must, my friend."), 3000, party.LeaderHero.CharacterObject);
                                    break;
                                case CoreRS.Malfoyenum.Enemy:
                                    if (randomInt == 1)
                                    {
                                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL104} I'm here to punish you!"), 3000, party.LeaderHero.CharacterObject);
                                    }
                                    else
                                    {
                                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL105} I'll kill you!"), 3000, party.LeaderHero.CharacterObject);
                                    }
                                    break;
                                // Relations without a case on the opposing side get the warning
                                // from a teammate, reusing the string ids of the generic
                                // enemy-reinforcement warning so both paths share one translation.
                                default:
                                    BasicCharacterObject nexttell = NeedSpeakerinTeam();
                                    if (!Hero.MainHero.IsFemale)
                                    {
                                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL005} Damn it! Enemy reinforcements have joined the fray!"), 3000, nexttell);
                                    }
                                    else
                                    {
                                        MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL007} Damn it! Enemy reinforcements have joined the fray!"), 3000, nexttell);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            else
            {
                // On the refusal path relation plays no part: the log uses the same army-or-party
                // naming as on arrival, and only isplayerteam shapes the teammate's reaction.
                telltext = new TextObject("{=RSMAL003} didn't join the battle.").ToString();
                if (isarmy)
                {
                    InformationManager.DisplayMessage(new InformationMessage(party.ArmyName.ToString() + telltext));
                }
                else
                {
                    InformationManager.DisplayMessage(new InformationMessage(party.Name.ToString() + telltext));
                }
                // randomInt never exceeds 2, so this condition holds on every call and a teammate
                // reaction is always attempted.
                if (randomInt != 5)
                {
                    BasicCharacterObject nextcommenter = NeedSpeakerinTeam();
                    if (nextcommenter != null)
                    {
                        // isplayerteam sets the tone. An ally that stays out is reported as bad
                        // news, and an enemy that stays out as good news.
                        if (isplayerteam)
                        {
                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL008} Damn it! Allied troops have been spotted nearby, but they won't offer help in our battle!"), 3000, nextcommenter);
                        }
                        else
                        {
                            MBInformationManager.AddQuickInformation(new TextObject("{=RSMAL009} Ha! Enemy troops have been spotted nearby, but they won't aid our opponent in this battle!"), 3000, nextcommenter);
                        }
                    }
                    else
                    {
                        // Without a teammate the reaction is skipped. The log line has already
                        // been shown, so the refusal is still reported.
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Picks a character to voice a comment from the player's side, or returns null when the
        /// mission has no player team or no candidate is found. Mission.Current is read without a
        /// null check, so this must run during a mission. The result is used only as a portrait for
        /// quick messages.
        /// </summary>
        public static BasicCharacterObject NeedSpeakerinTeam()
        {
            // A mission without a player team has no one to speak for the player, so the method
            // falls straight through to null.
            if (Mission.Current.PlayerTeam != null)
            {
                // The main party's effective scout is preferred when it exists, is not wounded,
                // and is not the player hero, which makes the scout the usual voice across calls.
                // It is taken from the campaign party rather than from the field's agents, so no
                // spawned agent is required for it.
                if (Campaign.Current.MainParty.EffectiveScout != null && !Campaign.Current.MainParty.EffectiveScout.IsWounded && Campaign.Current.MainParty.EffectiveScout != Hero.MainHero)
                {
                    return Campaign.Current.MainParty.EffectiveScout.CharacterObject;
                }
                // ToList copies the active agents, so removing the player's agent below changes
                // only this local list and not the team's own collection.
                List<Agent> agents = Mission.Current.PlayerTeam.ActiveAgents.ToList();
                // The player's agent is removed so the player never comments to themselves. When
                // the player has no active agent in the team, the list is left as it is.
                if (agents.Contains(Mission.Current.MainAgent))
                {
                    agents.Remove(Mission.Current.MainAgent);
                }

                if (agents != null)
                {
                    // One remaining agent is drawn at random. When nothing is returned, the null
                    // check lets the method fall through to return null.
                    Agent nextSpeaker = agents.GetRandomElement();
                    if(nextSpeaker != null)
                    {
                        // The agent's Character is its character type. Only this is returned, and
                        // the caller uses it as the portrait for the message.
                        return nextSpeaker.Character;
                    }
                }
            }
            return null;

        }
        /// <summary>
        /// Plays one of two horn sounds through PlaySound2D: isally true plays the reinforcements
        /// horn and false plays the attack horn. It reads no mission or party state and is
        /// independent of CommentSystem, so the caller decides when a horn accompanies a message.
        /// </summary>
        public static void HornSystem(bool isally)
        {
            if (isally)
            {
                SoundEvent.PlaySound2D("event:/alerts/horns/reinforcements");
            }
            else
            {
                SoundEvent.PlaySound2D("event:/alerts/horns/attack");
            }
        }
    }
}
