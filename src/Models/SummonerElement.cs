/*
 * Copies one summoner entry: the summoned Tem and its summon form as wrapped enums, placement
 * given by angle, distance and radius, timing given by delay and duration, a speed multiplier, the
 * powerful flag and the ID. Every value is read once in the constructor and never changes
 * afterward.
 */
using Il2CppContent.Scripts.Data_Management.Stages;
using Il2CppContent.Scripts.Instances.Spawners.Enemies.Summoners.Scripts;
using SwarmKit.Data.Services;
namespace SwarmKit.Data.Models;
public sealed class SummonerElement
{
    public SummonerElement(SummonerElementData data)
    {
        Angle = data.angle;
        Distance = data.distance;
        Duration = data.duration;
        Radius = data.radius;
        SpeedMultiplier = data.speedMultiplier;
        SummonForm = ExtractFormat.Wrap(data.summonForm);
        Tem = ExtractFormat.Wrap(data.temEnum);
        Delay = data.delay;
        Powerful = data.powerful;
        ID = data.ID;
    }
    public int ID { get; }
    public bool Powerful { get; }
    public float Delay { get; }
    public EnumWrapper Tem { get; }
    public EnumWrapper SummonForm { get; }
    public float SpeedMultiplier { get; }
    public float Radius { get; }
    public float Duration { get; }
    public float Distance { get; }
    public float Angle { get; }
}
