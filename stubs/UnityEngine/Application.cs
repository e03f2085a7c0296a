// Stand-in for the Unity engine's host: it prints what the phone would open or load.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("Application opens " + url);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("SceneManager loads " + sceneName);
        }
    }
}
