/*
 * Builds the I2 translation keys that the other services look up. Each key is a category, a slash,
 * then a fixed prefix plus a zero-padded number. Nothing here reads the localization tables, so a
 * key only finds text if the game uses the same naming.
 */
using System.Globalization;

namespace SwarmKit.Data.Services;

/// <summary>Name and description keys of the game's objects.</summary>
public static class GameTerms
{
	/// <summary>
	/// The 000 format pads to three digits and never truncates, so TemName(7) gives "Temtem/M007"
	/// and TemName(1234) gives "Temtem/M1234".
	/// </summary>
	public static string TemName(int temId) => $"Temtem/M{temId:000}";

	public static string PlayerTechName(int id) => $"PlayerTech/PTECH_{id:000}";
	public static string PlayerTechDescription(int id) => $"PlayerTech_Desc/PTECH_DESC_{id:000}";

	public static string EnemyTechName(int id) => $"EnemyTech/ETECH_{id:0000}";

	public static string KudoName(int id) => $"Kudos_Names/K_NAME_{id:000}";
	public static string KudoDescription(int id) => $"Kudos/K_DESC_{id:000}";

	public static string GearName(int id) => $"Gears/GE_{id}";
	public static string GearDescription(int id) => $"Gears_Desc/GE_DESC_{id}";

	/// <summary>
	/// The match is case-sensitive, and any other trait type, null included, falls to the plain
	/// TRAIT_ key.
	/// </summary>
	public static string TraitDescription(string traitType, int temId) => traitType switch
	{
		"PrestigePersonal" => $"Traits/PERSONALTRAIT_{temId:000}",
		"PrestigeGlobal" => $"Traits/GLOBALTRAIT_{temId:000}",
		_ => $"Traits/TRAIT_{temId:000}"
	};

	public static string AltTraitDescription(int temId) => $"Traits/ALT_PERSONALTRAIT_{temId:000}";

	public static string ElementName(int elementType) => $"Types/TYPE_{elementType:000}";

	/// <summary>
	/// The mode is turned into its underlying integer and padded to two digits: id 3 with a mode
	/// whose value is 1 gives "Glitches_Desc/GLITCH_3_01".
	/// </summary>
	public static string GlitchDescription(int id, Enum mode) => $"Glitches_Desc/GLITCH_{id}_{Convert.ToInt32(mode, CultureInfo.InvariantCulture):00}";

	public static string ChallengeName(int id) => $"Challenges/CHALLENGE_{id:00}";
	public static string ChallengeDescription(int id) => $"Challenges/CHALLENGE_DESC_{id:00}";

	public static string GlossaryName(int termId) => $"Glossary/GLOSSARY_TERM_{termId:00}";
	public static string GlossaryDescription(int termId) => $"Glossary/GLOSSARY_DESC_{termId:00}";

	/// <summary>Status name → Glossary term id.</summary>
	public static readonly IReadOnlyDictionary<string, int> StatusGlossaryIds = new Dictionary<string, int>
	{
		["Doomed"] = 20,
		["Trapped"] = 21,
		["Slowed"] = 22,
		["Frozen"] = 23,
		["Burnt"] = 24,
		["Poisoned"] = 25,
	};
}
