/*
 * One attacker-versus-defender cell of the element damage grid.
 */
namespace SwarmKit.Data.Models;

public sealed record ElementMatchup(
    EnumWrapper Attacker,
    EnumWrapper Defender,
    EnumWrapper Effectiveness,
    float? Multiplier);
