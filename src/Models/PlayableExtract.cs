/*
 * Builds the export record for one playable creature. It takes the enum, types, pool elements,
 * evolution links, starting stats, base and active player techs, localized names and sprites. The
 * TermTable is passed down to each PlayerTechExtract, so the techs are localized from the same
 * table.
 */
using Il2CppContent.Scripts.Data_Management.Tems;
using SwarmKit.Data.Services;
using SwarmKit.Services;
using System.Collections.Generic;

namespace SwarmKit.Data.Models
{
    public sealed class PlayableExtract
    {
        public PlayableExtract(PlayableTemSo tem, TermTable terms)
        {
            Temtem = ExtractFormat.Wrap(tem.temEnum);
            PoolElements = tem.poolElements.Map(e => ExtractFormat.Wrap(e));
            // A missing evolution link wraps the enum's default value instead of giving null. The
            // same holds for Evolution below.
            BaseEvolution = ExtractFormat.Wrap(tem.baseEvolution?.temEnum ?? default);
            // Each tech record is built only when the asset has that tech; otherwise the property
            // is null.
            ActivePlayerTech = tem.activePlayerTech is null ? null : new PlayerTechExtract(tem.activePlayerTech, terms);
            EvolutionLevel = tem.evolutionLevel;
            BasePlayerTech = tem.basePlayerTech is null ? null : new PlayerTechExtract(tem.basePlayerTech, terms);
            Evolution = ExtractFormat.Wrap(tem.Evolution?.temEnum ?? default);
            Stats = LightModifier.List(tem.startingStats);
            Type1 = ExtractFormat.Wrap(tem.type1);
            Type2 = ExtractFormat.Wrap(tem.type2);
            // The name key uses the creature enum's integer value.
            Names = terms.For(GameTerms.TemName((int)tem.temEnum));
            // The sprite record reads the whole asset instead of a single field.
            Sprites = new TemSpritesExtract(tem);
        }

        public EnumWrapper Temtem { get; }

        public EnumWrapper Type1 { get; }

        public EnumWrapper Type2 { get; }

        public List<LightModifier> Stats { get; }

        public EnumWrapper BaseEvolution { get; }

        public EnumWrapper Evolution { get; }

        public PlayerTechExtract? BasePlayerTech { get; }

        public int EvolutionLevel { get; }

        public PlayerTechExtract? ActivePlayerTech { get; }

        public List<EnumWrapper> PoolElements { get; }

        public Dictionary<string, string> Names { get; }

        public TemSpritesExtract Sprites { get; }
    }
}
