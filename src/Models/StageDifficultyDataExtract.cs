/*
 * Converts one difficulty stat entry into its stat name, its modifier through
 * ModifierExtract.From, and its per-difficulty values. The values are keyed by the difficulty
 * enum's ToString name, so the output has readable string keys.
 */
using Il2CppContent.Scripts.Data_Management.Stages;
using SwarmKit.Services;
using static Il2CppContent.Scripts.Data_Management.Stages.StageSo;
namespace SwarmKit.Data.Models;
public sealed class StageDifficultyDataExtract
{
    public StageDifficultyDataExtract(StageDifficultyData data)
    {
        StatName = data.StatName;
        Modifier = ModifierExtract.From(data.modifier);
        Values = data.difficultyValues.ToManaged().ToDictionary(p => p.Key.ToString(), p => p.Value);
    }
    public string StatName { get; }
    public ModifierExtract Modifier { get; }
    public Dictionary<string, float> Values { get; }
}
