using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in holds one scene, as the engine does: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a level's scene the way the engine would load it, plays it and delivers triggers.
/// </summary>
static class Play
{
    /// <summary>
    /// An empty scene with the GameManager at the level, "GamePlay" with its dialogs and cameras,
    /// and "PauseBtn".
    /// </summary>
    public static GameController Level(int level)
    {
        Engine.NewScene();
        Obj("GameManager").AddComponent<GameManager>().i_CurrentLevel = level;
        GameController controller = Obj("GamePlay").AddComponent<GameController>();
        controller.go_LevelCompleteDialog = Obj("LevelCompleteDialog", false);
        controller.go_LevelOverDialog = Obj("LevelOverDialog", false);
        controller.go_Camer = Obj("Camer", false);
        controller.go_Camer11 = Obj("Camer11", false);
        controller.go_Camercc = Obj("Camercc", false);
        controller.go_EndAnimation = Obj("EndAnimation");
        controller.go_EndAnimation.AddComponent<Animation>();
        Obj("PauseBtn").AddComponent<tk2dButton>();
        return controller;
    }

    public static GameObject Obj(string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    public static GameObject[] Many(string prefix, int count)
    {
        return Enumerable.Range(0, count).Select(i => Obj(prefix + i)).ToArray();
    }

    /// <summary>
    /// Sets each GameObject field that the scene left empty to an object of its own, and each
    /// array to five, as a level's inspector would.
    /// </summary>
    public static void Fill(MonoBehaviour script)
    {
        foreach (var field in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(script, Obj(field.Name));
            }
            else if (field.FieldType == typeof(GameObject[]))
            {
                field.SetValue(script, Many(field.Name, 5));
            }
        }
    }

    public static void Seconds(float seconds)
    {
        for (int frame = 0; frame < System.Math.Round(seconds * 10); frame++)
        {
            Engine.Frame(0.1f);
        }
    }

    /// <summary>
    /// Delivers a trigger message from a new collider object with this name and tag.
    /// </summary>
    public static GameObject Trigger(GameObject receiver, string name, string tag, string message = "OnTriggerEnter")
    {
        GameObject other = Obj(name);
        other.tag = tag;
        receiver.SendMessage(message, other.AddComponent<Collider>());
        return other;
    }

    public static bool Near(Vector3 a, Vector3 b)
    {
        return Vector3.Distance(a, b) < 0.01f;
    }
}
