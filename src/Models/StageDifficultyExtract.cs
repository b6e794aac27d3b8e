/*
 * Gathers a stage's difficulty setup: the wrapped stage name, whether the stage has a difficulty
 * boost, the amount for each difficulty mode keyed by the mode's name string, and one
 * StageDifficultyDataExtract for each difficulty data entry, kept in source order.
 */
using Il2CppContent.Scripts.Data_Management.Stages;
using SwarmKit.Data.Services;
using SwarmKit.Services;
using static Il2CppContent.Scripts.Data_Management.Stages.StageSo;
namespace SwarmKit.Data.Models;
public sealed class StageDifficultyExtract
{
    public StageDifficultyExtract(StageSo stage)
    {
        Stage = ExtractFormat.Wrap(stage.stageName);
        HasDifficultyBoost = stage.hasDifficultyBoost;
        DifficultyModeAmount = stage.difficultyModeAmount.ToManaged().ToDictionary(p => p.Key.ToString(), p => p.Value);
        DifficultyData = stage.difficultyData.Map(d => new StageDifficultyDataExtract(d));
    }
    public EnumWrapper Stage { get; }
    public bool HasDifficultyBoost { get; }
    public Dictionary<string, int> DifficultyModeAmount { get; }
    public List<StageDifficultyDataExtract> DifficultyData { get; }
}
