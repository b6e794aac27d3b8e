/*
 * Holds how a status condition acts on one side. Duration and rate are kept as raw floats, as are
 * the burn, frozen and poison dividers. The armor, damage and speed modifiers are each converted
 * through ModifierExtract.From.
 */
using Il2CppContent.Scripts.Data_Management.Modifiers;
using static Il2CppContent.Scripts.Data_Management.Modifiers.Modifier;
namespace SwarmKit.Data.Models;
public sealed class StatusEffectExtract
{
    /// <summary>
    /// The parameters are plain positional floats and modifiers. Swapping two arguments of the same
    /// type still compiles, but the exported values then carry the wrong labels.
    /// </summary>
    public StatusEffectExtract(float duration, float rate, float burnDivider, float frozenDivider, float poisonDivider, Modifier armor, Modifier damage, Modifier speed)
    {
        Duration = duration;
        Rate = rate;
        BurnDivider = burnDivider;
        FrozenDivider = frozenDivider;
        PoisonDivider = poisonDivider;
        ArmorModifier = ModifierExtract.From(armor);
        DamageModifier = ModifierExtract.From(damage);
        SpeedModifier = ModifierExtract.From(speed);
    }
    public float Duration { get; }
    public float Rate { get; }
    public float BurnDivider { get; }
    public float FrozenDivider { get; }
    public float PoisonDivider { get; }
    public ModifierExtract ArmorModifier { get; }
    public ModifierExtract DamageModifier { get; }
    public ModifierExtract SpeedModifier { get; }
}
