/*
 * Builds the record for a crafting recipe: the base gear, base tech and synergy tech as wrapped
 * enums, plus the sprite name of each of their textures.
 */
using Il2CppContent.Scripts.Data_Management.Perks.Techniques;
using Il2CppContent.Scripts.Data_Management.Recipes;
using SwarmKit.Data.Services;

namespace SwarmKit.Data.Models
{
    public sealed class RecipeExtract
    {
        public RecipeExtract(RecipeSo recipe)
        {
            // Gear is null when the recipe has no base gear.
            Gear = recipe.baseGear is null ? null : ExtractFormat.Wrap(recipe.baseGear.gearEnum);
            // Tech is set only when the base tech exists and casts to PlayerTechSo; otherwise it
            // is null. Synergy follows the same rule.
            Tech = recipe.baseTech?.TryCast<PlayerTechSo>() is { } baseTech ? ExtractFormat.Wrap(baseTech.playerTechEnum) : null;
            Synergy = recipe.synergyTech?.TryCast<PlayerTechSo>() is { } synergyTech ? ExtractFormat.Wrap(synergyTech.playerTechEnum) : null;
            // The sprite names are read from the recipe's texture properties whether or not the
            // matching enum was set.
            GearSprite = ExtractFormat.SpriteName(recipe.BaseGearTexture);
            TechSprite = ExtractFormat.SpriteName(recipe.BaseTechTexture);
            SynergySprite = ExtractFormat.SpriteName(recipe.SynergyTexture);
        }

        public EnumWrapper Synergy { get; }

        public EnumWrapper Tech { get; }

        public EnumWrapper Gear { get; }

        public string? SynergySprite { get; }

        public string? TechSprite { get; }

        public string? GearSprite { get; }
    }
}
