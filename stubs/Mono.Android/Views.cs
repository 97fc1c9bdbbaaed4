// Stand-in for Xamarin.Android's Mono.Android: Android.Views, Android.Views.InputMethods and Android.Graphics.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;

namespace Android.Views
{
    public class View
    {
        internal int Id;
        internal Color BackgroundColor;
        internal int BackgroundResource;

        public event EventHandler Click;
        public bool HasOnClickListeners => Click != null;
        public Java.Lang.Object Tag { get; set; }
        public ViewStates Visibility { get; set; }
        /// <summary>
        /// Always null here, while on Android a view attached to a window returns that window's
        /// token.
        /// </summary>
        public IBinder WindowToken => null;

        public void SetBackgroundColor(Color color) => BackgroundColor = color;
        public void SetBackgroundResource(int resid) => BackgroundResource = resid;

        public bool RequestFocus()
        {
            Host.Current.Focus = this;
            return true;
        }

        public View FindViewById(int id) => Find(id);

        // A view of another class than asked for fails, as the cast does on a device.
        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal virtual View Find(int id) => Id == id ? this : null;

        internal virtual void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        internal override View Find(int id)
        {
            if (Id == id)
                return this;
            foreach (var c in Children)
            {
                var v = c.Find(id);
                if (v != null)
                    return v;
            }
            return null;
        }
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    public enum WindowFeatures
    {
        NoTitle = 1,
    }

    public class Window
    {
        internal Window() { }
        public bool RequestFeature(WindowFeatures featureId) => true;
    }

    public class LayoutInflater
    {
        readonly Host host;
        LayoutInflater(Host host) { this.host = host; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context.Host);

        /// <summary>
        /// Root and attachToRoot are ignored and the new view is always returned on its own;
        /// Android adds it to root and returns root when attaching.
        /// </summary>
        public View Inflate(int resource, ViewGroup root) => host.Inflate(resource);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => host.Inflate(resource);
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
    }

    // There is no soft keyboard on this phone.
    public class InputMethodManager
    {
        internal InputMethodManager() { }
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => false;
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly uint argb;
        Color(uint argb) { this.argb = argb; }
        internal uint Argb => argb;

        public static Color Black => new Color(0xFF000000);
        public static Color Red => new Color(0xFFFF0000);
        public static Color AliceBlue => new Color(0xFFF0F8FF);

        public static Color ParseColor(string colorString)
        {
            var hex = colorString.Substring(1);
            return new Color(Convert.ToUInt32(hex.Length == 6 ? "FF" + hex : hex, 16));
        }
    }

    public enum TypefaceStyle
    {
        Normal = 0,
    }

    public class Typeface
    {
        Typeface() { }

        // Opens the font under Assets/ beside the app; a missing asset fails as on a device.
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            File.OpenRead(System.IO.Path.Combine(mgr.Dir, "Assets", path)).Dispose();
            return new Typeface();
        }
    }

    public class Bitmap
    {
        internal int Width, Height;
        internal Bitmap() { }
    }

    public static class BitmapFactory
    {
        // Reads the size of a PNG; anything else does not decode (null), as on a device.
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            // Only a PNG header is read and no pixels are decoded; JPEG, GIF or WebP data, which
            // Android decodes, gives null here.
            if (length < 24 || data[offset + 1] != 'P' || data[offset + 2] != 'N' || data[offset + 3] != 'G')
                return null;
            int At(int i) => data[offset + i] << 24 | data[offset + i + 1] << 16 | data[offset + i + 2] << 8 | data[offset + i + 3];
            return new Bitmap { Width = At(16), Height = At(20) };
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
        internal Drawable() { }
    }
}
