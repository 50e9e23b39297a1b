using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Short helpers for building a scene's objects in code; art is a blank placeholder named after
/// its field.
/// </summary>
public static class SceneKit
{
    public static GameObject Obj(string name, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.SetParent(parent.transform);
        return o;
    }

    public static Sprite Art(string name) { return new Sprite { name = name }; }

    public static T Add<T>(GameObject o) where T : Component, new() { return o.AddComponent<T>(); }

    public static Button Wire(GameObject o, UnityAction call)
    {
        Button b = o.GetComponent<Button>() ?? o.AddComponent<Button>();
        b.onClick.AddListener(call);
        return b;
    }

    public static Text Label(string name, GameObject parent = null)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    public static TextMesh Mesh(string name, GameObject parent = null)
    {
        return Obj(name, parent).AddComponent<TextMesh>();
    }

    public static Image Picture(string name, GameObject parent = null)
    {
        Image i = Obj(name, parent).AddComponent<Image>();
        i.sprite = Art(name);
        return i;
    }
}
