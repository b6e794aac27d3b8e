/*
 * Snapshot of how an enemy splits: the Tem it splits into, as a wrapped enum, plus the split
 * amount, number of times and resulting size, all read once in the constructor.
 */
using Il2CppContent.Scripts.Instances.Entities.Enemies.Behaviours.Values;
using SwarmKit.Data.Services;
namespace SwarmKit.Data.Models;
public sealed class SplitterValuesExtract
{
    public SplitterValuesExtract(SplitterValues values)
    {
        SplittedTem = ExtractFormat.Wrap(values.splittedTem);
        Amount = values.splitAmount;
        Times = values.splitTimes;
        Size = values.splittedSize;
    }
    public EnumWrapper SplittedTem { get; }
    public float Size { get; }
    public int Times { get; }
    public int Amount { get; }
}
