/*
 * Records one cell of the status combination table: the condition already present, the incoming
 * condition, and their resolution, all stored as EnumWrapper values. The constructor does no
 * lookup, so callers must supply each pair together with its resolution.
 */
using Il2CppContent.Scripts.Data_Management.StatusConditions;
using SwarmKit.Data.Services;
using static Il2CppContent.Scripts.Data_Management.StatusConditions.StatusConditionSo;
using static Il2CppContent.Scripts.Data_Management.StatusConditions.StatusConditionTableSo;
namespace SwarmKit.Data.Models;
public sealed class StatusResolutionExtract
{
    public StatusResolutionExtract(StatusConditionType current, StatusConditionType incoming, StatusConditionResolution resolution)
    {
        Current = ExtractFormat.Wrap(current);
        Incoming = ExtractFormat.Wrap(incoming);
        Resolution = ExtractFormat.Wrap(resolution);
    }
    public EnumWrapper Current { get; }
    public EnumWrapper Incoming { get; }
    public EnumWrapper Resolution { get; }
}
