// Stands in for the game's campaign: heroes, clans, kingdoms, parties and the player's battle as
// plain objects that a host (the example, the tests) fills in.
using System.Collections.Generic;
using System.Linq;
using TaleWorlds.CampaignSystem.MapEvents;
using TaleWorlds.Core;
using TaleWorlds.Library;
using TaleWorlds.Localization;

namespace TaleWorlds.CampaignSystem
{
    public class Campaign
    {
        public static Campaign Current { get; set; }

        public Party.MobileParty MainParty { get; set; }
    }

    public class CharacterObject : BasicCharacterObject
    {
    }

    public class Hero
    {
        public Hero(string name)
        {
            CharacterObject = new CharacterObject { Name = new TextObject(name) };
        }

        public static Hero MainHero { get; set; }

        public CharacterObject CharacterObject { get; }

        public bool IsFemale
        {
            get { return CharacterObject.IsFemale; }
            set { CharacterObject.IsFemale = value; }
        }

        public bool IsWounded { get; set; }

        // A companion who joined a clan.
        public bool IsWanderer { get; set; }

        public Hero Father { get; set; }

        public Hero Mother { get; set; }

        public Hero Spouse { get; set; }

        public List<Hero> ExSpouses { get; } = new List<Hero>();

        public List<Hero> Siblings { get; } = new List<Hero>();

        public List<Hero> Children { get; } = new List<Hero>();

        public List<Hero> Friends { get; } = new List<Hero>();

        public List<Hero> Enemies { get; } = new List<Hero>();

        public Clan Clan { get; set; }

        public IFaction MapFaction => Clan?.MapFaction;

        /// <summary>
        /// Friendship here comes only from the two lists; in the game, IsFriend follows the heroes'
        /// relation score.
        /// </summary>
        public bool IsFriend(Hero otherHero)
        {
            return Friends.Contains(otherHero) || otherHero.Friends.Contains(this);
        }

        public bool IsEnemy(Hero otherHero)
        {
            return Enemies.Contains(otherHero) || otherHero.Enemies.Contains(this);
        }
    }

    public interface IFaction
    {
    }

    public class Kingdom : IFaction
    {
        public Hero Leader { get; set; }
    }

    public class Clan : IFaction
    {
        public Kingdom Kingdom { get; set; }

        // A clan in a kingdom takes the kingdom's side on the map.
        public IFaction MapFaction => (IFaction)Kingdom ?? this;
    }

    public static class FactionManager
    {
        private static readonly HashSet<(IFaction, IFaction)> Wars = new HashSet<(IFaction, IFaction)>();

        public static void DeclareWar(IFaction faction1, IFaction faction2)
        {
            Wars.Add((faction1, faction2));
            Wars.Add((faction2, faction1));
        }

        public static bool IsAtWarAgainstFaction(IFaction faction1, IFaction faction2)
        {
            return Wars.Contains((faction1, faction2));
        }
    }

    public class Army
    {
        public TextObject Name { get; set; }
    }
}

namespace TaleWorlds.CampaignSystem.Party
{
    public struct TroopRosterElement
    {
        public CharacterObject Character;
        public int Number;
    }

    public class TroopRoster
    {
        private readonly List<TroopRosterElement> _troops = new List<TroopRosterElement>();

        public int TotalManCount => _troops.Sum(troop => troop.Number);

        /// <summary>
        /// Here each call adds a separate element, even for a character already listed; the game's
        /// TroopRoster adds to the existing element's count.
        /// </summary>
        public void AddToCounts(CharacterObject character, int count)
        {
            _troops.Add(new TroopRosterElement { Character = character, Number = count });
        }

        public List<TroopRosterElement> GetTroopRoster()
        {
            return _troops.ToList();
        }
    }

    public class MobileParty
    {
        private MapEventSide _mapEventSide;

        // Every party on the campaign map; a new party is on the map at once.
        public static List<MobileParty> All { get; } = new List<MobileParty>();

        public MobileParty(string name)
        {
            Name = new TextObject(name);
            All.Add(this);
        }

        public TextObject Name { get; }

        public Hero LeaderHero { get; set; }

        public Clan ActualClan { get; set; }

        public IFaction MapFaction => ActualClan?.MapFaction;

        public bool IsBandit { get; set; }

        public Army Army { get; set; }

        public TextObject ArmyName => Army != null ? Army.Name : Name;

        public TroopRoster MemberRoster { get; } = new TroopRoster();

        public Hero EffectiveScout { get; set; }

        public Vec2 Position2D { get; set; }

        // Setting the side adds the party to that side of its battle, which sends its troops in.
        public MapEventSide MapEventSide
        {
            get { return _mapEventSide; }
            set
            {
                _mapEventSide?.Parties.Remove(this);
                _mapEventSide = value;
                _mapEventSide?.Parties.Add(this);
            }
        }

        public MapEvent MapEvent => _mapEventSide?.MapEvent;
    }
}

namespace TaleWorlds.CampaignSystem.MapEvents
{
    public class MapEventSide
    {
        public MapEventSide(MapEvent mapEvent)
        {
            MapEvent = mapEvent;
        }

        public MapEvent MapEvent { get; }

        public List<Party.MobileParty> Parties { get; } = new List<Party.MobileParty>();

        // The side's faction is its leading party's, the first that joined it.
        public IFaction MapFaction => Parties.FirstOrDefault()?.MapFaction;
    }

    public class MapEvent
    {
        public MapEvent()
        {
            AttackerSide = new MapEventSide(this);
            DefenderSide = new MapEventSide(this);
        }

        public MapEventSide AttackerSide { get; }

        public MapEventSide DefenderSide { get; }

        public BattleSideEnum PlayerSide { get; set; }

        public Vec2 Position { get; set; }

        public MapEventSide GetMapEventSide(BattleSideEnum side)
        {
            return side == BattleSideEnum.Attacker ? AttackerSide : DefenderSide;
        }
    }
}

namespace TaleWorlds.CampaignSystem.Encounters
{
    public static class PlayerEncounter
    {
        public static MapEvent Battle { get; set; }
    }
}
