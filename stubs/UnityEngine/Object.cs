// Stand-in for the Unity engine: the base of every engine object, with only its name.
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Takes a GameObject out of the scene, as loading another scene does, so Find no longer
        /// returns it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject.live.Remove(obj as GameObject);
        }
    }
}
