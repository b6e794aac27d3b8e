/*
 * Copies one endless-challenge modifier entry into serializable form, wrapping the modifier
 * through ModifierExtract.From.
 */
using Il2CppContent.Scripts.Data_Management.Challenges;
using SwarmKit.Data.Services;

namespace SwarmKit.Data.Models;

public sealed class EndlessModifierExtract
{
    public EndlessModifierExtract(EndlessChallengeSo.EndlessModifierData data)
    {
        Modifier = ModifierExtract.From(data.modifier);
        CycleDifficultyMultiplier = data.cycleDifficultyMultiplier;
        // Both cap fields depend on requiresCap, so a cap stored in the data while requiresCap is
        // false is not exported, and Cap and CapMode are then both null.
        Cap = data.requiresCap ? data.cap : null;
        CapMode = data.requiresCap ? ExtractFormat.Wrap(data.capMode) : null;
        DisplayForPlayers = data.displayForPlayers;
    }

    public ModifierExtract Modifier { get; }
    public float CycleDifficultyMultiplier { get; }
    /// <summary>Set only when the modifier requires a cap — otherwise <c>null</c>.</summary>
    public float? Cap { get; }
    /// <summary>Set only when the modifier requires a cap — otherwise <c>null</c>.</summary>
    public EnumWrapper CapMode { get; }
    public bool DisplayForPlayers { get; }
}
