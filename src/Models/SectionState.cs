/*
 * Three ordered values; Pending comes first, so it is the default (zero).
 */
namespace SwarmKit.Data.Models;
public enum SectionState
{
    Pending,
    Done,
    Failed,
}
