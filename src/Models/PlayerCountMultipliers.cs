/*
 * Turns the game's difficulty multipliers into one shape: a single one-player factor plus
 * dictionaries of two-player and three-player factors. Each of the two constructors accepts one of
 * two source types and fills the dictionaries with its own keys.
 */
using Il2Cpp;
using System.Collections.Generic;

namespace SwarmKit.Data.Models
{
    public sealed class PlayerCountMultipliers
    {
        /// <summary>
        /// This source has a single factor for each player count, stored under the key "All".
        /// </summary>
        public PlayerCountMultipliers(DifficultyMultiplier m)
        {
            OnePlayer = m.onePlayerMultiplier;
            TwoPlayers = new Dictionary<string, float> { ["All"] = m.twoPlayerMultiplier };
            ThreePlayers = new Dictionary<string, float> { ["All"] = m.threePlayerMultiplier };
        }

        /// <summary>
        /// Regular waves split the factors by whether players are together or separated. Three
        /// players add a mixed case, so that dictionary has three keys while the two-player one has
        /// two.
        /// </summary>
        public PlayerCountMultipliers(DifficultyMultiplierRegularWaves m)
        {
            OnePlayer = m.onePlayerMultiplier;
            TwoPlayers = new Dictionary<string, float>
            {
                ["PlayersSeparated"] = m.twoPlayerMultiplier.playersSeparated,
                ["PlayersTogether"] = m.twoPlayerMultiplier.playersTogether,
            };
            ThreePlayers = new Dictionary<string, float>
            {
                ["PlayersSeparated"] = m.threePlayerMultiplier.playersSeparated,
                ["PlayersTogether"] = m.threePlayerMultiplier.playersTogether,
                ["PlayersTogetherAndSeparated"] = m.threePlayerMultiplier.playersTogetherAndSeparated,
            };
        }

        public float OnePlayer { get; }

        public Dictionary<string, float> TwoPlayers { get; }

        public Dictionary<string, float> ThreePlayers { get; }
    }
}
