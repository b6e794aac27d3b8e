/*
 * Copies a Unity Vector2's x and y into a plain, serializable pair.
 */
using UnityEngine;
namespace SwarmKit.Data.Models;
public sealed class Vec2 { public Vec2(Vector2 v) { X = v.x; Y = v.y; } public float X { get; } public float Y { get; } }
