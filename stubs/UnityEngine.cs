// Stand-in for the Unity engine and the phone: Controller's called members and what the example's
// host needs. No renderer and no image decoding.
using System;
using System.Collections;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        /// <summary>
        /// Runs the whole routine to its end inside this call and ignores what it yields, whereas
        /// Unity resumes it frame by frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }

        public void SendMessage(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
        }
    }

    public class GameObject
    {
        /// <summary>
        /// False at first here, whereas Unity makes a new GameObject active.
        /// </summary>
        public bool activeSelf;
        public Transform transform = new Transform();

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Transform
    {
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Texture2D
    {
        public string name;
    }

    public class Material
    {
        public Texture2D mainTexture;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        public static KeyCode keyDown;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == keyDown;
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class AndroidJavaObject
    {
        protected string path;

        public T Call<T>(string methodName)
        {
            return (T)(object)path;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }

        public T CallStatic<T>(string methodName)
        {
            path = Environment.GetEnvironmentVariable("EXTERNAL_STORAGE") ?? throw new InvalidOperationException("EXTERNAL_STORAGE is unset: not on Android");
            return (T)(object)this;
        }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public string url;
        public bool isNetworkError;
        public bool isHttpError;

        public UnityWebRequest SendWebRequest()
        {
            // Completes at once and flags a network error only when no file is at the URL's local
            // path; Unity returns an asynchronous operation instead.
            isNetworkError = !File.Exists(new Uri(url).LocalPath);
            return this;
        }

        public void Dispose()
        {
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest { url = uri };
        }
    }

    public static class DownloadHandlerTexture
    {
        public static Texture2D GetContent(UnityWebRequest www)
        {
            return new Texture2D { name = www.url };
        }
    }
}

namespace UnityEngine.UI
{
}
