/*
 * Turns one element asset into a serializable entry with its wrapped type, numeric IDs, icon
 * sprite name, accent colour and localized names.
 */
using Il2CppContent.Scripts.Data_Management.Elements;
using SwarmKit.Data.Services;
using Il2Cpp;
using UnityEngine;

namespace SwarmKit.Data.Models;

public sealed class ElementExtract
{
    public ElementExtract(ElementSo element, TermTable terms)
    {
        Element = ExtractFormat.Wrap(element.elementType);
        ID = element.ID;
        SpriteID = element.spriteID;
        Icon = ExtractFormat.SpriteName(element.elementIcon);
        // ToHtmlStringRGBA returns hex digits without a leading hash, so one is prepended; opaque
        // red becomes #FF0000FF.
        Color = "#" + ColorUtility.ToHtmlStringRGBA(element.colorType);
        // Names are looked up by the element type's integer value, not by ID.
        Names = terms.For(GameTerms.ElementName((int)element.elementType));
    }

    public EnumWrapper Element { get; }
    public int ID { get; }
    public int SpriteID { get; }
    public string Icon { get; }
    /// <summary>Element accent colour for index-app styling. Serialized from <c>colorType</c>
    /// as Unity-style <c>#RRGGBBAA</c>.</summary>
    public string Color { get; }
    public Dictionary<string, string> Names { get; }
}
