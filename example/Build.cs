// Scene-building helpers of the host: objects, GUI elements, prefabs, and blank objects for the
// inspector fields that the scripts only look at (named after the field; missing art is blank).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Build
{
    public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    public static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) where T : Component =>
        Obj(name, parent, x, y, z).AddComponent<T>();

    /// <summary>A GUI texture at a viewport position, as placed in the inspector.</summary>
    public static GUITexture Gui(string name, float x, float y, float w = 0, float h = 0, Transform parent = null)
    {
        var gui = Add<GUITexture>(name, parent, x, y);
        gui.pixelInset = new Rect(0, 0, w, h);
        return gui;
    }

    /// <summary>A box-shaped body with a renderer and a collider.</summary>
    public static GameObject Body(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, float size = 1, string tag = "Untagged")
    {
        var go = Obj(name, parent, x, y, z);
        go.tag = tag;
        go.AddComponent<MeshRenderer>();
        go.AddComponent<BoxCollider>().size = Vector3.one * size;
        return go;
    }

    public static Camera Cam(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool on = false)
    {
        var cam = Add<Camera>(name, parent, x, y, z);
        cam.enabled = on;
        return cam;
    }

    public static T Prefab<T>(T obj) where T : Object => Engine.MakePrefab(obj);

    public static void Hide(params Component[] parts) { foreach (var p in parts) p.gameObject.SetActive(false); }

    static readonly Type[] assets = { typeof(Texture), typeof(Texture2D), typeof(Cubemap), typeof(AudioClip), typeof(Material), typeof(GUISkin) };

    /// <summary>
    /// Gives each still-empty public field a blank: an object named after the field (with the
    /// component the field's type names), a blank asset, or an array of 16 blank assets.
    /// Fields of the game's own script types are left to the scene.
    /// </summary>
    public static T Fill<T>(T script) where T : Component
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            var value = f.GetValue(script);
            var type = f.FieldType;
            if (value is Object o ? o : value != null) continue;
            if (type == typeof(GameObject)) f.SetValue(script, Obj(f.Name));
            else if (type == typeof(Transform)) f.SetValue(script, Obj(f.Name).transform);
            else if (assets.Contains(type)) f.SetValue(script, Asset(type, f.Name));
            else if (type.IsArray && assets.Contains(type.GetElementType()))
            {
                var arr = Array.CreateInstance(type.GetElementType(), 16);
                for (int i = 0; i < arr.Length; i++) arr.SetValue(Asset(type.GetElementType(), f.Name + "_" + i), i);
                f.SetValue(script, arr);
            }
            else if (typeof(Component).IsAssignableFrom(type) && type.Assembly == typeof(Object).Assembly)
                f.SetValue(script, Obj(f.Name).AddComponent(type == typeof(Renderer) ? typeof(MeshRenderer) : type == typeof(Collider) ? typeof(BoxCollider) : type));
        }
        return script;
    }

    static Object Asset(Type type, string name)
    {
        var asset = type == typeof(Texture2D) ? new Texture2D(64, 64) : (Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }
}
