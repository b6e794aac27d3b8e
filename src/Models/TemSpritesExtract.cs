/*
 * Collects a Tem's sprite names: the main sprite, the loading icon, the idle frames, and a ghost
 * sprite. The ghost sprite exists only when TryCast finds a PlayableTemSo; otherwise SpriteName
 * receives null.
 */
using Il2CppContent.Scripts.Data_Management.Tems;
using SwarmKit.Data.Services;
namespace SwarmKit.Data.Models;
public sealed class TemSpritesExtract
{
    public TemSpritesExtract(TemSo tem)
    {
        Sprite = ExtractFormat.SpriteName(tem.sprite);
        LoadingIcon = ExtractFormat.SpriteName(tem.loadingIcon);
        GhostSprite = ExtractFormat.SpriteName(tem.TryCast<PlayableTemSo>()?.ghostSprite);
        IdleFrames = ExtractFormat.SpriteNames(tem.idleFrames);
    }
    public string Sprite { get; }
    public string LoadingIcon { get; }
    public string GhostSprite { get; }
    public Dictionary<string, string> IdleFrames { get; }
}
