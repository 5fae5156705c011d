// Stand-in of the engine's scene management (UnityEngine.SceneManagement): the scripts only import
// this namespace; the host's Engine.NewScene empties the scene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
