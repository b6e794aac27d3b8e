/*
 * Copies a displayable modifier value into serializable form: the raw number, its wrapped display
 * mode and whether its sign is inverted.
 */
using Il2CppContent.Scripts.Data_Management.Modifiers;
using SwarmKit.Data.Services;

namespace SwarmKit.Data.Models;

public sealed class DisplayableValueExtract
{
    public DisplayableValueExtract(DisplayableValue value)
    {
        Value = value.Value;
        DisplayMode = ExtractFormat.Wrap(value.displayMode);
        InvertSign = value.invertSign;
    }

    public float Value { get; }
    public EnumWrapper DisplayMode { get; }
    public bool InvertSign { get; }
}
