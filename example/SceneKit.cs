using System;
using System.Reflection;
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

    // Adds the component with a placeholder for each of its sprite and sound fields, named after the field.
    public static T Add<T>(GameObject o) where T : Component, new() { return (T)Add(o, typeof(T)); }

    public static Component Add(GameObject o, Type type)
    {
        Component c = o.AddComponent(type);
        foreach (FieldInfo f in type.GetFields())
        {
            if (f.FieldType == typeof(Sprite)) f.SetValue(c, Art(f.Name));
            if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
        }
        return c;
    }

    // Wires the object's Button to the named public method of a component.
    public static Button Wire(GameObject o, Component target, string method)
    {
        return Wire(o, (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method));
    }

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
