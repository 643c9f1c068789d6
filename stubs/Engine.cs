// Stands in for the game's TaleWorlds.Engine: scenes and sound events. A sound that plays is
// written as one line to standard output.
using System;
using System.Collections.Generic;

namespace TaleWorlds.Engine
{
    public class Scene
    {
    }

    public class SoundEvent
    {
        private static readonly List<string> EventNames = new List<string>();
        private readonly string _name;

        private SoundEvent(string name)
        {
            _name = name;
        }

        public static int GetEventIdFromString(string eventName)
        {
            if (!EventNames.Contains(eventName))
            {
                EventNames.Add(eventName);
            }
            return EventNames.IndexOf(eventName);
        }

        public static SoundEvent CreateEvent(int soundCodeId, Scene scene)
        {
            return new SoundEvent(EventNames[soundCodeId]);
        }

        public bool Play()
        {
            Console.WriteLine("[sound] " + _name);
            return true;
        }

        public static void PlaySound2D(string eventFullName)
        {
            new SoundEvent(eventFullName).Play();
        }
    }
}
