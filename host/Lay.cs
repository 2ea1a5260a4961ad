using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Lays out objects as a scene file holds them. Art and sound are blank placeholders with names.
/// </summary>
static class Lay
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null)
        {
            g.transform.parent = parent.transform;
            g.transform.localPosition = Vector3.zero;
        }
        g.SetActive(active);
        return g;
    }

    public static GameObject At(this GameObject g, float x, float y, float z)
    {
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    public static T With<T>(this GameObject g, Action<T> set = null) where T : Component, new()
    {
        var c = g.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    public static Text Label(string name, GameObject parent, string text = "") => Obj(name, parent).With<Text>(t => t.text = text);

    public static Button Btn(string name, GameObject parent, UnityAction click, bool active = true)
    {
        var g = Obj(name, parent, active);
        g.AddComponent<Image>();
        return g.With<Button>(b => { if (click != null) b.onClick.AddListener(click); });
    }

    public static BoxCollider Box(this GameObject g, float size, bool trigger = false) =>
        g.With<BoxCollider>(b => { b.size = Vector3.one * size; b.isTrigger = trigger; });

    public static AudioClip Clip(string name) => new AudioClip { name = name };

    public static Sprite Art(string name) => new Sprite { name = name };

    public static SoundManager Sounds()
    {
        var g = Obj("SoundManager");
        return g.With<SoundManager>(s => { s.audioSource = g.AddComponent<AudioSource>(); s.clickClip = Clip("click"); s.goClip = Clip("go"); });
    }

    /// <summary>Kills and charges to meet on each of the six levels, as the mission screen and the level share them.</summary>
    public static readonly int[] kills = { 3, 5, 6, 8, 10, 12 }, charges = { 1, 1, 2, 1, 2, 2 };
}
