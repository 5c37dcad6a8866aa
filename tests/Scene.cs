// Test helper: builds the objects a scene would hold, links a script's public fields as the
// inspector would, steps frames and delivers pointer and contacts as the example does.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    public static Camera camera;

    /// <summary>A fresh scene with a main camera, no saved values and a 640x960 screen.</summary>
    public static void New()
    {
        Engine.NewScene();
        PlayerPrefs.DeleteAll();
        ConsoliAds.Instance.requested = 0;
        destroyer.replybool = cake.replycakejump = gamemanager.replyfreefall = CameraFellow2.replycloudjump = false;
        Screen.SetResolution(640, 960, true);
        camera = Make("Main Camera").AddComponent<Camera>();
        camera.tag = "MainCamera";
        camera.gameObject.AddComponent<AudioSource>().enabled = false;
        camera.transform.position = new Vector3(0, 0, -10);
    }

    public static GameObject Make(string name, GameObject parent = null, bool active = true) => Program.Make(name, parent, active);

    /// <summary>
    /// The script on a new object with the given components; each public field left empty gets an
    /// object named after it, carrying the field's component type when it is one.
    /// </summary>
    public static T Script<T>(string name, params Type[] parts) where T : MonoBehaviour => (T)Script(typeof(T), name, parts);

    public static MonoBehaviour Script(Type type, string name, params Type[] parts)
    {
        GameObject o = Make(name);
        foreach (Type part in parts) o.AddComponent(part);
        var script = (MonoBehaviour)o.AddComponent(type);
        foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (f.GetValue(script) != null) continue;
            if (f.FieldType == typeof(GameObject)) f.SetValue(script, Make(f.Name));
            else if (f.FieldType == typeof(Transform)) f.SetValue(script, Make(f.Name).transform);
            else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(script, Make(f.Name).AddComponent(f.FieldType));
        }
        return script;
    }

    public static GameObject Prefab(string name) => Engine.Prefab(Make(name));

    /// <summary>Steps frames of dt seconds; no script may have thrown.</summary>
    public static void Step(int frames = 1, float dt = 0.02f)
    {
        for (int i = 0; i < frames; i++) Engine.Step(dt);
        Assert.Empty(Engine.errors);
    }

    /// <summary>Waits that many seconds in frames of 0.05 s.</summary>
    public static void Wait(float seconds) => Step((int)Math.Round(seconds / 0.05f), 0.05f);

    /// <summary>The pointer at that screen pixel, dragging the handler.</summary>
    public static void Drag(IDragHandler handler, float x, float y)
    {
        Input.mousePosition = new Vector3(x, y);
        handler.OnDrag(new PointerEventData());
    }

    public static void Hit(Component target, GameObject other) => target.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));

    public static void Leave(Component target, GameObject other) => target.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(other));

    public static void Touch(Component target, GameObject other) =>
        target.gameObject.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>() ?? other.AddComponent<Collider2D>());

    public static GameObject Named(string name, string tag = "Untagged")
    {
        GameObject o = Make(name);
        o.tag = tag;
        return o;
    }
}
