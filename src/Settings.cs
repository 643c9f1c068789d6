namespace Reinforcement_System
{
    /// <summary>
    /// The module's settings, read from config.xml at module load. The defaults are the shipped
    /// config.xml's.
    /// </summary>
    public class Settings
    {
        public static Settings Instance;

        // The map distance from the player's battle within which parties are asked.
        public float SearchRadius = 5f;

        // The percent chance, 0 to 100, that an asked party joins.
        public int JoinChance = 50;

        // Seconds of battle between two looks for parties.
        public float CheckInterval = 10f;
    }
}
