/*
 * Flattens a spot bundle into three lists: location coordinates, spot types, and timed
 * configurations.
 */
using Il2CppContent.Scripts.Data_Management.Stages;
using SwarmKit.Data.Services;
using SwarmKit.Services;
namespace SwarmKit.Data.Models;
public sealed class SpotsExtract
{
    public SpotsExtract(SpotBundleSo bundle)
    {
        Locations = bundle.allLocations.Map(l => new Vec2(l.coordinates));
        Types = bundle.typeLocations.Map(l => ExtractFormat.Wrap(l.spotType));
        // Sorts configurations by start time in seconds, so minute 1 second 30 (90) comes after
        // minute 0 second 45 (45). OrderBy is stable, so configurations with equal start times
        // keep their bundle order.
        TimedConfigurations = bundle.timedConfigurations.Map(c => new TimedConfigurationExtract(c)).OrderBy(c => c.InitialMinute * 60f + c.InitialSecond).ToList();
    }
    public List<TimedConfigurationExtract> TimedConfigurations { get; }
    public List<EnumWrapper> Types { get; }
    public List<Vec2> Locations { get; }
}
