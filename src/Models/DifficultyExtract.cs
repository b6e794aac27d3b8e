/*
 * Flattens the game's difficulty settings, per-stage difficulty data and the challenge database
 * into one serializable snapshot. The constructor fills three independent groups: player-count
 * scaling from the difficulty asset, one StageDifficultyExtract per stage, and corruption settings
 * plus localized challenges from the challenge database. A null difficulty asset or a null
 * challenge database leaves its whole group of properties null, so consumers must treat each of
 * those properties as optional.
 */
using Il2CppContent.Scripts.Data_Management.Challenges;
using Il2CppContent.Scripts.Data_Management.Difficulty;
using Il2CppContent.Scripts.Data_Management.Stages;
using SwarmKit.Data.Services;
using SwarmKit.Services;
using Il2Cpp;

namespace SwarmKit.Data.Models;

public sealed class DifficultyExtract
{
    public DifficultyExtract(DifficultyDataSo data, ChallengeDb challenges,
        IEnumerable<StageSo> stages, TermTable terms)
    {
        if (data != null)
        {
            EnemyStatsPerPlayer = ModifierExtract.PerLevel(data.enemyStatsPerPlayer);
            WaveSummonerMultiplier = data.waveSummonerDifficultyMultiplier is { } waveSummoner
                ? new PlayerCountMultipliers(waveSummoner) : null;
            SpotsMultiplier = data.spotsDifficultyMultiplier is { } spots
                ? new PlayerCountMultipliers(spots) : null;
            SpecialSummonerDelay = data.specialSummonerDifficultyMultiplier?.delay;
        }
        // Null stage entries are dropped, but the stages sequence itself must not be null, because
        // Where throws on a null source.
        Stages = stages.Where(s => s != null).Select(s => new StageDifficultyExtract(s)).ToList();
        if (challenges != null)
        {
            MaxCorruption = challenges.maxCorruption;
            ProgressionStep = challenges.progressionStep;
            CorruptionPansunMultiplier = challenges.pansunMultiplier;
            Challenges = challenges.challenges.Map(c => new ChallengeExtract(c, terms));
        }
    }

    public List<List<ModifierExtract>> EnemyStatsPerPlayer { get; }
    public PlayerCountMultipliers WaveSummonerMultiplier { get; }
    public PlayerCountMultipliers SpotsMultiplier { get; }
    public float? SpecialSummonerDelay { get; }
    public List<StageDifficultyExtract> Stages { get; }
    public int? MaxCorruption { get; }
    public int? ProgressionStep { get; }
    public float? CorruptionPansunMultiplier { get; }
    public List<ChallengeExtract> Challenges { get; }
}
