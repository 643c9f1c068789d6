// Stands in for the game's TaleWorlds.Core: characters, battle sides and the quick messages a
// character speaks, written as one line to standard output.
using System;
using System.Collections.Generic;
using TaleWorlds.Localization;

namespace TaleWorlds.Core
{
    public class BasicCharacterObject
    {
        public TextObject Name { get; set; }

        public bool IsFemale { get; set; }
    }

    public enum BattleSideEnum
    {
        None = -1,
        Defender = 0,
        Attacker = 1
    }

    public static class MBInformationManager
    {
        public static void AddQuickInformation(TextObject message, int extraTimeInMs, BasicCharacterObject announcerCharacter)
        {
            string speaker = announcerCharacter == null ? "" : announcerCharacter.Name.ToString();
            Console.WriteLine("[quick] " + speaker + ": " + message);
        }
    }

    public static class Extensions
    {
        private static readonly Random Random = new Random();

        // A random element, or the default value of an empty list.
        public static T GetRandomElement<T>(this IReadOnlyList<T> list)
        {
            return list.Count == 0 ? default(T) : list[Random.Next(list.Count)];
        }
    }
}
