namespace SwarmKit.Data.Models;

/// <summary>One (value, name) pair of an enum.</summary>
public sealed record EnumEntry(int Value, string Label);
