// Stand-in for the Unity engine: the application (on the Android phone the game was made for) and the scene manager.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer,
        IPhonePlayer,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;

        // The program ends after this frame; Unity writes PlayerPrefs to disk as it quits.
        public static void Quit() => Engine.RequestQuit();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // At the end of the frame the old scene's objects are gone and the named scene is built.
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
    }
}
