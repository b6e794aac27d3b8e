/*
 * Twelve languages; English is declared first, so it is the default (zero).
 */
namespace SwarmKit.Data.Models;
public enum GameLanguage
{
    English,
    Spanish,
    French,
    German,
    Portuguese,
    Italian,
    Polish,
    Russian,
    Thai,
    Japanese,
    Korean,
    Chinese,
}
