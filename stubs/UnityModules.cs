// Stand-in for the Unity modules that the game's scripts import besides the core: UI, Networking,
// SceneManagement (only imported) and In-App Purchasing (types only: nothing here makes a purchase).
using System;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private Action listeners;
            public void AddListener(Action call) { listeners += call; }
            public void Invoke() { listeners?.Invoke(); }
        }
    }

    public class Text : Component
    {
        public string text;
    }

    public class CanvasScaler : Component
    {
        public float scaleFactor = 1;
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        private string url;
        public DownloadHandler downloadHandler { get; private set; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest { url = uri };

        public AsyncOperation SendWebRequest()
        {
            // Downloads at once and throws on failure. Unity's request completes later and records
            // the error.
            downloadHandler = new DownloadHandler { text = WWW.Download(url) };
            return new AsyncOperation();
        }
    }

    public class DownloadHandler
    {
        public string text { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    internal static class SceneManager { }
}

namespace UnityEngine.Purchasing
{
    public class Product { }

    public enum PurchaseFailureReason { }
}
