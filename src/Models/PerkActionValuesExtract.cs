/*
 * Converts a perk's custom action values into a record. The primary value is always present. The
 * secondary value, probability, duration and rate are filled only when the game's matching flag is
 * set, and are null otherwise.
 */
using Il2CppContent.Scripts.Data_Management.Perks;
using Il2CppContent.UI.Widgets.IngameBuildDisplayer.Scripts.Elements;
using SwarmKit.Data.Services;

namespace SwarmKit.Data.Models
{
    public sealed class PerkActionValuesExtract(PerkSo.PerkCustomActionValues values)
    {
        public EnumWrapper AffectionMode { get; } = ExtractFormat.Wrap(values.AffectionMode);

        public DisplayableValueExtract Value { get; } = new(values.Value);

        /// <summary>
        /// Each optional value is built only when its flag is true, so a false flag leaves null
        /// rather than a default value.
        /// </summary>
        public DisplayableValueExtract? SecondaryValue { get; } =
            values.requiresSecondaryValue ? new DisplayableValueExtract(values.SecondaryValue) : null;

        public DisplayableValueExtract? Probability { get; } =
            values.HasProbability ? new DisplayableValueExtract(values.Probability) : null;

        public DisplayableValueExtract? Duration { get; } =
            values.HasDuration ? new DisplayableValueExtract(values.Duration) : null;

        public DisplayableValueExtract? Rate { get; } =
            values.HasRate ? new DisplayableValueExtract(values.Rate) : null;
    }
}
