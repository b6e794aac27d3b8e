/*
 * Records one spawn spot's settings: the spot type and spawned Tem as wrapped enums, the spawn
 * radius, rate and Tem amount, and the reward icon reduced to a sprite name string by
 * ExtractFormat.SpriteName.
 */
using Il2CppContent.Scripts.Data_Management.Spots;
using SwarmKit.Data.Services;
using static Il2CppContent.Scripts.Data_Management.Spots.SpotSo;
namespace SwarmKit.Data.Models;
public sealed class SpotLog
{
    public SpotLog(SpotSo spot)
    {
        TemAmount = spot.temAmount;
        SpawnedTem = ExtractFormat.Wrap(spot.spawnedTem);
        SpotType = ExtractFormat.Wrap(spot.spotType);
        SpawnRate = spot.spawnRate;
        SpawnRadius = spot.spawnRadius;
        IconReward = ExtractFormat.SpriteName(spot.iconReward);
    }
    public EnumWrapper SpotType { get; }
    public EnumWrapper SpawnedTem { get; }
    public float SpawnRadius { get; }
    public float SpawnRate { get; }
    public int TemAmount { get; }
    public string IconReward { get; }
}
