// Stand-in for Xamarin.Android's Mono.Android: Android.Content, Android.OS, Android.Net, Android.Telephony, Android.Util and Android.Resource.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;
using Android.Telephony;
using Android.Views.InputMethods;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Home = 16908332;
            public const int Text1 = 16900001;
        }

        public sealed class Layout
        {
            public const int SimpleListItem1 = 16900101;
            public const int SelectDialogSingleChoice = 16900102;
        }

        public sealed class Animation
        {
            public const int SlideInLeft = 16900201;
        }
    }
}

namespace Android.Content
{
    public abstract class Context
    {
        public const string TelephonyService = "phone";
        public const string NotificationService = "notification";
        public const string InputMethodService = "input_method";

        internal readonly Host Host = Host.Current;

        public AssetManager Assets => new AssetManager(Host.Dir);
        public Context ApplicationContext => Host.AppContext;
        public PackageManager PackageManager => new PackageManager(Host);
        public string PackageName => (string)Host.Manifest.Attribute("package");

        public void StartActivity(Intent intent) => Host.Launch(this, intent, -1);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public void StartService(Intent service) => Host.StartService(service);

        // A running service leaves and gets OnDestroy, as on a device.
        public virtual bool StopService(Intent name)
        {
            Android.App.Service s;
            lock (Host)
            {
                if (!Host.Services.TryGetValue(name.Component, out s))
                    return false;
                Host.Services.Remove(name.Component);
            }
            s.OnDestroy();
            return true;
        }

        public object GetSystemService(string name)
        {
            switch (name)
            {
                case TelephonyService: return new TelephonyManager();
                case NotificationService: return Host.Notifications;
                case InputMethodService: return new InputMethodManager();
                default: return null;
            }
        }

        /// <summary>
        /// Each call reads the file into a new object and ignores the mode. On Android the same
        /// name gives one shared instance in the process, so edits show at once to every holder,
        /// while here other objects keep their old values.
        /// </summary>
        public SharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => new SharedPreferences(name);
    }

    public enum FileCreationMode
    {
        Private = 0,
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTask = 0x8000,
        ClearTop = 0x4000000,
        NewTask = 0x10000000,
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string CategoryDefault = "android.intent.category.DEFAULT";

        internal readonly Type Component;
        internal readonly string Action;
        internal Android.Net.Uri Data;
        internal ActivityFlags Flags;
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, int value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => extras.TryGetValue(name, out var v) ? v as string : null;
        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;
        public bool HasExtra(string name) => extras.ContainsKey(name);

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        internal DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public abstract class BroadcastReceiver
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
    }

    // Values per name live in <personal folder>/shared_prefs/<name>.xml, so they last across starts.
    public class SharedPreferences
    {
        readonly string path;
        readonly Dictionary<string, string> values;

        internal SharedPreferences(string name)
        {
            path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "shared_prefs", name + ".xml");
            lock (typeof(SharedPreferences))
                values = Load(path);
        }

        static Dictionary<string, string> Load(string path) =>
            File.Exists(path) ? XDocument.Load(path).Root.Elements().ToDictionary(e => (string)e.Attribute("name"), e => e.Value) : new Dictionary<string, string>();

        public string GetString(string key, string defValue) => values.TryGetValue(key, out var v) ? v : defValue;

        public Editor Edit() => new Editor(this);

        public class Editor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, string> changes = new Dictionary<string, string>();

            internal Editor(SharedPreferences prefs) { this.prefs = prefs; }

            public Editor PutString(string key, string value)
            {
                changes[key] = value;
                return this;
            }

            public bool Commit()
            {
                lock (typeof(SharedPreferences))
                {
                    var all = Load(prefs.path);
                    foreach (var c in changes)
                        all[c.Key] = prefs.values[c.Key] = c.Value;
                    Directory.CreateDirectory(Path.GetDirectoryName(prefs.path));
                    new XElement("map", all.Select(p => new XElement("string", new XAttribute("name", p.Key), p.Value))).Save(prefs.path);
                }
                // Always returns true in this stub; a failing write throws instead of giving false
                // as on Android.
                return true;
            }
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1,
    }

    public class PackageManager
    {
        readonly Host host;
        internal PackageManager(Host host) { this.host = host; }

        /// <summary>
        /// The package name and flags are ignored, and this app's manifest is always read; on
        /// Android an unknown name throws.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            XNamespace android = "http://schemas.android.com/apk/res/android";
            return new PackageInfo { VersionCode = (int)host.Manifest.Attribute(android + "versionCode") };
        }
    }

    public class PackageInfo
    {
        internal PackageInfo() { }
        public int VersionCode { get; internal set; }
    }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
        internal readonly string Dir;
        internal AssetManager(string dir) { Dir = dir; }
    }

    public class Resources
    {
        public static Resources System { get; } = new Resources();
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        internal DisplayMetrics() { }
        /// <summary>
        /// Fixed at 2 in this stub; on a device it depends on the screen.
        /// </summary>
        public float Density => 2f;
    }
}

namespace Android.OS
{
    public sealed class Bundle
    {
    }

    public static class Build
    {
        /// <summary>
        /// Model and version strings are fixed here; on a device they describe the real hardware
        /// and system.
        /// </summary>
        public static readonly string Model = "Stand-in phone";

        public static class VERSION
        {
            public static readonly string Sdk = "19";
            public static readonly string Release = "4.4.2";
        }
    }

    public interface IBinder
    {
    }

    public class Binder : IBinder
    {
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string text;
        Uri(string text) { this.text = text; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => text;
    }
}

namespace Android.Telephony
{
    public class TelephonyManager
    {
        internal TelephonyManager() { }
        /// <summary>
        /// A fixed value in this stub; on a device it comes from the SIM and may be empty or null.
        /// </summary>
        public string Line1Number => "09130000001";
    }
}
