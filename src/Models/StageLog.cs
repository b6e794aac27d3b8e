/*
 * Builds a full stage record: kill and distance counters, capture spot coordinates, the swarm and
 * endless spot bundles, swarm and endless waves sorted by start time, and the big sprite name.
 */
using Il2CppContent.Scripts.Data_Management.Stages;
using SwarmKit.Data.Services;
using SwarmKit.Services;
using UnityEngine;
namespace SwarmKit.Data.Models;
public sealed class StageLog
{
    public StageLog(StageSo so)
    {
        EnemyKilled = so.enemiesKilled;
        DistanceWalked = so.distanceWalked;
        CaptureSpotsCoordinates = so.captureSpotCoordinates.Map(v => new Vec2(v));
        // A stage without a bundle leaves Spots or EndlessSpots null, and consumers must allow for
        // that.
        if (so.SwarmSpotBundle is not null) Spots = new(so.SwarmSpotBundle);
        if (so.EndlessSpotBundle is not null) EndlessSpots = new(so.EndlessSpotBundle);
        // Any exception while fetching or converting waves is swallowed. That round list then
        // stays null, but the rest of the stage still exports.
        try { Rounds = Sorted(so.GetSwarmWaves()); } catch { }
        try { EndlessRounds = Sorted(so.GetEndlessWaves()); } catch { }
        BigSprite = ExtractFormat.SpriteName(so.bigSprite);
    }
    private static List<Round> Sorted(Il2CppSystem.Collections.Generic.List<WaveSo> waves)
        => waves.Map(w => new Round(w)).OrderBy(r => r.StartTime).ToList();
    public List<Vec2> CaptureSpotsCoordinates { get; }
    public List<Round> Rounds { get; }
    public int EnemyKilled { get; }
    public int DistanceWalked { get; }
    public List<Round> EndlessRounds { get; }
    public SpotsExtract EndlessSpots { get; }
    public SpotsExtract Spots { get; }
    public string BigSprite { get; }
}
