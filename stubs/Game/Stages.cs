/*
 * Stand-in for the game's stages: stage assets and their db, waves, spawn spots and their bundles,
 * summoner entries, and the difficulty and challenge data that scale a run. Plain data holders;
 * the wave getters and flags read the object's own fields.
 */
using Il2CppContent.Scripts.Data_Management.Challenges;
using Il2CppContent.Scripts.Data_Management.Modifiers;
using Il2CppContent.Scripts.Data_Management.Spots;
using Il2CppContent.Scripts.Data_Management.Stages;
using Il2CppContent.Scripts.Data_Management.Tems;
using Il2CppContent.Scripts.Instances.Spawners.Enemies.Summoners.Scripts;
using Il2CppContent.Scripts.Utils.TemEnumHandler;
using Il2CppSystem.Collections.Generic;
using UnityEngine;

namespace Il2CppContent.Scripts.Data_Management.Spots
{
    public class SpotSo : ScriptableObject
    {
        public enum SpotType { Capture, Reward }

        public SpotType spotType;
        public TemEnum spawnedTem;
        public int temAmount;
        public float spawnRate;
        public float spawnRadius;
        public Sprite iconReward;
    }
}

namespace Il2CppContent.Scripts.Instances.Spawners.Enemies.Summoners.Scripts
{
    public enum SummonForm { Circle, Line }
}

namespace Il2CppContent.Scripts.Data_Management.Stages
{
    public class StageSo : ScriptableObject
    {
        public enum StageEnum { None, Stage01, Stage02 }
        public enum DifficultyMode { Normal, Hard }

        public class StageDifficultyData
        {
            public Modifier modifier;
            public Dictionary<DifficultyMode, float> difficultyValues = new();

            public string StatName => modifier?.StatName;
        }

        public StageEnum stageName;
        public int orderPosition;
        public bool released;
        public string singlePlayerScene;
        public string coopScene;
        public bool hasDifficultyBoost;
        public Dictionary<DifficultyMode, int> difficultyModeAmount = new();
        public List<StageDifficultyData> difficultyData = new();
        public int enemiesKilled;
        public int distanceWalked;
        public List<Vector2> captureSpotCoordinates = new();
        public List<WaveSo> swarmWaves = new();
        public List<WaveSo> endlessWaves = new();
        public Sprite bigSprite;

        public SpotBundleSo SwarmSpotBundle { get; set; }

        public SpotBundleSo EndlessSpotBundle { get; set; }

        public List<WaveSo> GetSwarmWaves() => swarmWaves;

        public List<WaveSo> GetEndlessWaves() => endlessWaves;
    }

    public class StageDb : ScriptableObject
    {
        public List<StageSo> stages = new();
    }

    public class RoundElementData
    {
        public int ID;
        public TemEnum temEnum;
        public float delay;
        public bool powerful;
        public int repetitions;
        public int units;
        public float timeRate;
    }

    public class SummonerElementData
    {
        public int ID;
        public TemEnum temEnum;
        public SummonForm summonForm;
        public float angle;
        public float distance;
        public float duration;
        public float radius;
        public float speedMultiplier;
        public float delay;
        public bool powerful;
    }

    public class WaveSo : ScriptableObject
    {
        public int startTime;

        public List<RoundElementData> RoundElements { get; set; } = new();

        public List<SummonerElementData> SummonerElements { get; set; } = new();
    }

    public class SpotLocation
    {
        public Vector2 coordinates;
        public SpotSo.SpotType spotType;
    }

    public class SpotTimedConfigurations
    {
        public float initialMinute;
        public float initialSecond;
        public List<SpotSo> spotConfigurations = new();
    }

    public class SpotBundleSo : ScriptableObject
    {
        public List<SpotLocation> allLocations = new();
        public List<SpotLocation> typeLocations = new();
        public List<SpotTimedConfigurations> timedConfigurations = new();
    }
}

namespace Il2CppContent.Scripts.Data_Management.Challenges
{
    public class ChallengeSo : ScriptableObject
    {
        public enum ChallengeType { Standard, Boss, Endless }
        public enum BossBoost { Health, Damage }

        public int id;
        public ChallengeType challengeType;
        public bool isActive;
        public int maxLevel;
        public Dictionary<int, int> corruptionPerLevel = new();
        public List<ModifierList> modifiersPerLevel = new();
        public Dictionary<int, float> valuePerLevel = new();
        public BossBoost bossBoost;
        public EnemyTemSo.AttackBehaviour extraAttackBehaviour;

        public bool HasExtraAttackBehaviour => extraAttackBehaviour != EnemyTemSo.AttackBehaviour.None;
    }

    public class EndlessChallengeSo : ChallengeSo
    {
        public class EndlessModifierData
        {
            public enum CapMode { Min, Max }

            public Modifier modifier;
            public float cycleDifficultyMultiplier;
            public bool requiresCap;
            public float cap;
            public CapMode capMode;
            public bool displayForPlayers;
        }

        public Dictionary<int, List<EndlessModifierData>> cycleModifiers = new();
    }

    public class ChallengeDb : ScriptableObject
    {
        public List<ChallengeSo> challenges = new();
        public int maxCorruption;
        public int progressionStep;
        public float pansunMultiplier;
    }
}

namespace Il2Cpp
{
    public class DifficultyMultiplier
    {
        public float onePlayerMultiplier;
        public float twoPlayerMultiplier;
        public float threePlayerMultiplier;
    }

    public class PlayerGroupMultiplier
    {
        public float playersSeparated;
        public float playersTogether;
        public float playersTogetherAndSeparated;
    }

    public class DifficultyMultiplierRegularWaves
    {
        public float onePlayerMultiplier;
        public PlayerGroupMultiplier twoPlayerMultiplier = new();
        public PlayerGroupMultiplier threePlayerMultiplier = new();
    }

    public class SpecialSummonerDifficultyMultiplier
    {
        public float delay;
    }
}

namespace Il2CppContent.Scripts.Data_Management.Difficulty
{
    public class DifficultyDataSo : ScriptableObject
    {
        public List<ModifierList> enemyStatsPerPlayer = new();
        public Il2Cpp.DifficultyMultiplierRegularWaves waveSummonerDifficultyMultiplier;
        public Il2Cpp.DifficultyMultiplier spotsDifficultyMultiplier;
        public Il2Cpp.SpecialSummonerDifficultyMultiplier specialSummonerDifficultyMultiplier;
    }
}
