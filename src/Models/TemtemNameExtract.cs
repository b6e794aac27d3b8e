/*
 * Pairs a Tem enum with its name term key, which GameTerms.TemName builds from the enum's integer
 * value, and with that term's localized names.
 */
using Il2CppContent.Scripts.Utils.TemEnumHandler;
using SwarmKit.Data.Services;
namespace SwarmKit.Data.Models;
public sealed class TemtemNameExtract
{
    public TemtemNameExtract(TemEnum tem, TermTable terms)
    {
        Temtem = ExtractFormat.Wrap(tem);
        Term = GameTerms.TemName((int)tem);
        Names = terms.For(Term);
    }
    public EnumWrapper Temtem { get; }
    public string Term { get; }
    public Dictionary<string, string> Names { get; }
}
