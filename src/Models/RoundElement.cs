/*
 * Copies one wave entry of a stage's round data into a read-only record, turning the Tem enum into
 * an EnumWrapper through ExtractFormat.Wrap and taking every count, timing and flag field as it
 * is.
 */
using Il2CppContent.Scripts.Data_Management.Stages;
using SwarmKit.Data.Services;
namespace SwarmKit.Data.Models;
public sealed class RoundElement
{
    public RoundElement(RoundElementData data)
    {
        Temtem = ExtractFormat.Wrap(data.temEnum);
        Delay = data.delay;
        Powerful = data.powerful;
        Repetitions = data.repetitions;
        Units = data.units;
        TimeRate = data.timeRate;
        ID = data.ID;
    }
    public EnumWrapper Temtem { get; }
    public int ID { get; }
    public float TimeRate { get; }
    public bool Powerful { get; }
    public int Repetitions { get; }
    public int Units { get; }
    public float Delay { get; }
}
