/*
 * An enum member's integer value and label, plus its enum type name.
 */
namespace SwarmKit.Data.Models;
public readonly record struct EnumValue(int Value, string Label, string EnumType);
