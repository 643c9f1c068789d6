// Stands in for the game's TaleWorlds.Library: the members the module calls, so it can run without
// the game. What the game would show the player is written as one line to standard output.
using System;

namespace TaleWorlds.Library
{
    public static class BasePath
    {
        // The game's root folder, under which Modules/ lies.
        public static string Name { get; set; }
    }

    public class InformationMessage
    {
        public InformationMessage(string information)
        {
            Information = information;
        }

        public string Information { get; }
    }

    public static class InformationManager
    {
        public static void DisplayMessage(InformationMessage message)
        {
            Console.WriteLine("[chat] " + message.Information);
        }
    }

    public struct Vec2
    {
        public float x;
        public float y;

        public Vec2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float Distance(Vec2 other)
        {
            return (float)Math.Sqrt((x - other.x) * (x - other.x) + (y - other.y) * (y - other.y));
        }
    }
}
