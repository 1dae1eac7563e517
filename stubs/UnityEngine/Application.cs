// Stand-in for the Unity engine (plain: lets the code run, renders nothing): Application, Debug, Resources, TextAsset.
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Application
    {
        /// <summary>Opens nothing: the address is recorded in EngineHost.OpenedURLs.</summary>
        public static void OpenURL(string url)
        {
            EngineHost.OpenedURLs.Add(url);
        }
    }

    /// <summary>Lines go to EngineHost.Log.</summary>
    public class Debug
    {
        static void Write(object message)
        {
            EngineHost.Log.Add(message == null ? "Null" : message.ToString());
        }

        public static void Log(object message)
        {
            Write(message);
        }

        public static void LogWarning(object message)
        {
            Write(message);
        }

        public static void LogError(object message)
        {
            Write(message);
        }
    }

    public class TextAsset : Object
    {
        readonly string content;

        internal TextAsset(string text)
        {
            content = text;
        }

        public string text
        {
            get { return content; }
        }
    }

    public sealed class Resources
    {
        /// <summary>
        /// A TextAsset from an embedded resource of a loaded assembly whose resource name ends
        /// with path ("/" read as "." on both sides), with or without its extension; otherwise null.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(TextAsset) && typeof(T) != typeof(Object)) return null;
            string want = path.Replace('/', '.').Replace('\\', '.');
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (asm.IsDynamic) continue;
                foreach (string res in asm.GetManifestResourceNames())
                {
                    string norm = res.Replace('/', '.').Replace('\\', '.');
                    int dot = norm.LastIndexOf('.');
                    if (!Matches(norm, want) && !(dot > 0 && Matches(norm.Substring(0, dot), want))) continue;
                    using (Stream s = asm.GetManifestResourceStream(res))
                    using (StreamReader r = new StreamReader(s))
                    {
                        TextAsset asset = new TextAsset(r.ReadToEnd());
                        asset.name = Path.GetFileNameWithoutExtension(path);
                        return asset as T;
                    }
                }
            }
            return null;
        }

        static bool Matches(string res, string want)
        {
            return res == want || res.EndsWith("." + want, StringComparison.Ordinal);
        }

        /// <summary>Nothing to unload: already done.</summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation { done = true };
        }
    }
}
