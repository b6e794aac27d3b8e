/*
 * Groups the spot configurations that begin at one moment in a run, given as minutes plus seconds.
 * SpotsExtract orders these groups by InitialMinute * 60 + InitialSecond.
 */
using Il2CppContent.Scripts.Data_Management.Stages;
using SwarmKit.Services;
namespace SwarmKit.Data.Models;
public sealed class TimedConfigurationExtract
{
    public TimedConfigurationExtract(SpotTimedConfigurations configurations)
    {
        InitialSecond = configurations.initialSecond;
        InitialMinute = configurations.initialMinute;
        Spots = configurations.spotConfigurations.Map(s => new SpotLog(s));
    }
    public List<SpotLog> Spots { get; }
    public float InitialSecond { get; }
    public float InitialMinute { get; }
}
