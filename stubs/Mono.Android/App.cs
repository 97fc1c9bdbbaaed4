// Stand-in for Xamarin.Android's Mono.Android: Android.App.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Enabled { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    public class Activity : Context
    {
        internal Activity Caller;
        internal int Request = -1;
        internal bool Finished;
        internal View Content;
        Result result = Result.Canceled;
        Intent resultData;
        ActionBar actionBar;

        public Intent Intent { get; set; }
        public ActionBar ActionBar => actionBar ?? (actionBar = new ActionBar(this));
        public Window Window { get; } = new Window();
        public LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public View CurrentFocus => Host.Focus;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        /// <summary>
        /// Always passes a null bundle, so OnCreate never receives saved state in this stub; on
        /// Android it gets the saved state when an activity is recreated.
        /// </summary>
        internal void Create() => OnCreate(null);
        internal void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnBackPressed() => Finish();

        public void SetContentView(int layoutResID) => Content = Host.Inflate(layoutResID);

        public T FindViewById<T>(int id) where T : View => Content?.FindViewById<T>(id);

        /// <summary>
        /// Always reports success and changes nothing in this stub; on Android the feature is
        /// applied to the window, and false means it is not supported.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId) => true;

        public void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);
        public void StartActivityForResult(Intent intent, int requestCode) => Host.Launch(this, intent, requestCode);

        public void SetResult(Result resultCode, Intent data)
        {
            result = resultCode;
            resultData = data;
        }

        public void Finish() => Host.Finish(this, result, resultData);

        // There is no animation on this phone.
        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        public void RunOnUiThread(Action action)
        {
            if (Host.OnUiThread)
                action();
            else
                Host.Post(action);
        }
    }

    public class ActionBar
    {
        readonly Activity activity;
        internal ActionBar(Activity activity) { this.activity = activity; }

        public View CustomView { get; private set; }

        public void SetCustomView(int resId) => CustomView = activity.Host.Inflate(resId);

        /// <summary>
        /// These four setters ignore their argument in this stub, while on Android they change what
        /// the action bar shows.
        /// </summary>
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }
        public void SetDisplayShowCustomEnabled(bool showCustom) { }
        public void SetDisplayShowTitleEnabled(bool showTitle) { }
        public void SetDisplayShowHomeEnabled(bool showHome) { }
    }

    public class Application : Context
    {
        public static Context Context => Host.Current.AppContext;
    }

    public enum StartCommandResult
    {
        Sticky = 1,
    }

    [Flags]
    public enum StartCommandFlags
    {
    }

    public abstract class Service : Context
    {
        public abstract IBinder OnBind(Intent intent);
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public virtual void OnDestroy() { }
    }

    // A dialog is on the screen from Show until Dismiss; it belongs to the activity it was made for.
    public class Dialog
    {
        internal readonly Context Owner;
        internal Dialog(Context context) { Owner = context; }

        public void Show()
        {
            lock (Owner.Host)
                if (!Owner.Host.Dialogs.Contains(this))
                    Owner.Host.Dialogs.Add(this);
        }

        public void Dismiss()
        {
            lock (Owner.Host)
                Owner.Host.Dialogs.Remove(this);
        }
    }

    public class AlertDialog : Dialog
    {
        internal string Title, Message, Positive, Negative;
        internal EventHandler<DialogClickEventArgs> OnPositive, OnNegative;
        internal View View;

        internal AlertDialog(Context context) : base(context) { }

        // Runs a button's handler, then the dialog goes, as a button press does.
        internal void Press(bool positive)
        {
            (positive ? OnPositive : OnNegative)?.Invoke(this, new DialogClickEventArgs(positive ? -1 : -2));
            Dismiss();
        }

        public class Builder
        {
            readonly Context context;
            string title, message, positive, negative;
            EventHandler<DialogClickEventArgs> onPositive, onNegative;
            View view;

            public Builder(Context context) { this.context = context; }

            public Builder SetTitle(string title) { this.title = title; return this; }
            public Builder SetMessage(string message) { this.message = message; return this; }
            public Builder SetView(View view) { this.view = view; return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                positive = text;
                onPositive = handler;
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                negative = text;
                onNegative = handler;
                return this;
            }

            public AlertDialog Create() => new AlertDialog(context)
            {
                Title = title, Message = message, View = view,
                Positive = positive, Negative = negative, OnPositive = onPositive, OnNegative = onNegative,
            };

            public AlertDialog Show()
            {
                var d = Create();
                d.Show();
                return d;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }

        public bool Indeterminate { get; set; }

        public void SetMessage(string message) => Message = message;
    }

    public class Notification
    {
        internal string Title, Text;
        internal PendingIntent ContentIntent;

        public class Builder
        {
            readonly Notification n = new Notification();

            public Builder(Context context) { }

            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            /// <summary>
            /// Defaults and the small icon are dropped in this stub; on Android they set defaults
            /// such as sound, and the status bar icon.
            /// </summary>
            public Builder SetDefaults(NotificationDefaults defaults) => this;
            public Builder SetSmallIcon(int icon) => this;
            public Notification Build() => n;
        }
    }

    [Flags]
    public enum NotificationDefaults
    {
        Sound = 1,
    }

    // Posted notifications in order; one posted again under the same id replaces the old one.
    public class NotificationManager
    {
        internal readonly List<KeyValuePair<int, Notification>> Posted = new List<KeyValuePair<int, Notification>>();

        internal NotificationManager() { }

        public void Notify(int id, Notification notification)
        {
            lock (Posted)
            {
                Posted.RemoveAll(p => p.Key == id);
                Posted.Add(new KeyValuePair<int, Notification>(id, notification));
            }
        }
    }

    public class PendingIntent
    {
        internal Intent Intent;

        /// <summary>
        /// Only the intent is kept, and the context, request code and flags are ignored; on Android
        /// the request code and flags decide whether an existing pending intent is reused or
        /// updated.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, int flags) => new PendingIntent { Intent = intent };
    }
}
