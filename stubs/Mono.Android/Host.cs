// Stand-in for the Android system behind Xamarin.Android's Mono.Android: the phone's UI thread, activity stack, services, resources and what is shown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Runtime
{
    internal sealed class Host
    {
        internal static Host Current;

        internal readonly Assembly App;
        internal readonly string Dir;
        internal readonly Context AppContext;
        internal readonly Dictionary<int, string> Layouts, Drawables, Ids;
        internal readonly Dictionary<string, int> IdsByName = new Dictionary<string, int>();
        internal readonly NotificationManager Notifications = new NotificationManager();

        // What the phone shows, guarded by lock (this).
        internal readonly List<Activity> Stack = new List<Activity>();
        internal readonly List<Dialog> Dialogs = new List<Dialog>();
        internal readonly List<Toast> Toasts = new List<Toast>();
        internal readonly List<string> Outside = new List<string>(), Crashes = new List<string>();
        internal readonly Dictionary<Type, Service> Services = new Dictionary<Type, Service>();
        internal View Focus;
        internal int Workers;

        readonly Queue<Action> queue = new Queue<Action>();
        readonly Thread thread;
        bool running, stopped;
        int startId;

        static readonly Dictionary<string, Type> ViewTypes = typeof(View).Assembly.GetTypes()
            .Where(t => t.IsPublic && !t.IsAbstract && typeof(View).IsAssignableFrom(t)).ToDictionary(t => t.Name);

        internal Host(Assembly app)
        {
            Current?.Stop();
            Current = this;
            App = app;
            Dir = Path.GetDirectoryName(app.Location);
            var res = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            Layouts = Names(res, "Layout");
            Drawables = Names(res, "Drawable");
            Ids = Names(res, "Id");
            Ids[Android.Resource.Id.Text1] = "text1";
            foreach (var p in Ids)
                IdsByName[p.Value] = p.Key;
            AppContext = new Application();
            thread = new Thread(Loop) { IsBackground = true, Name = "UI" };
            thread.Start();
        }

        static Dictionary<int, string> Names(Type res, string kind)
        {
            var d = new Dictionary<int, string>();
            foreach (var f in res.GetNestedType(kind).GetFields(BindingFlags.Public | BindingFlags.Static))
                if (f.FieldType == typeof(int) && !d.ContainsKey((int)f.GetValue(null)))
                    d[(int)f.GetValue(null)] = f.Name;
            return d;
        }

        // The UI thread: runs posted actions one by one with a SynchronizationContext that posts here.
        void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new UiContext(this));
            while (true)
            {
                Action a;
                lock (queue)
                {
                    while (queue.Count == 0 && !stopped)
                        Monitor.Wait(queue);
                    if (stopped)
                        return;
                    a = queue.Dequeue();
                    running = true;
                }
                try
                {
                    a();
                }
                catch (Exception e)
                {
                    // An exception thrown by a posted action is added to Crashes and the loop goes
                    // on to the next action, unlike Android, where an uncaught exception on the
                    // main thread ends the app's process.
                    Crash(e);
                }
                lock (queue)
                    running = false;
            }
        }

        internal void Post(Action a)
        {
            lock (queue)
            {
                if (stopped)
                    return;
                queue.Enqueue(a);
                Monitor.PulseAll(queue);
            }
        }

        internal bool OnUiThread => Thread.CurrentThread == thread;

        // Runs f on the UI thread and waits for it; its exception is thrown here.
        internal T Send<T>(Func<T> f)
        {
            if (OnUiThread)
                return f();
            T r = default(T);
            Exception ex = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { r = f(); }
                    catch (Exception e) { ex = e; }
                    done.Set();
                });
                done.Wait();
            }
            if (ex != null)
                throw new TargetInvocationException(ex);
            return r;
        }

        internal void Crash(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            var at = (e.StackTrace ?? "").Split('\n').FirstOrDefault(l => l.Contains("Melralor")) ?? "";
            lock (this)
                Crashes.Add(e.GetType().Name + ": " + e.Message + " " + at.Trim());
        }

        internal bool Busy
        {
            get
            {
                lock (queue)
                    if (queue.Count > 0 || running)
                        return true;
                lock (this)
                    return Workers > 0 || Shown().Any(d => d is ProgressDialog);
            }
        }

        internal Activity Top
        {
            get { lock (this) return Stack.LastOrDefault(); }
        }

        // Dialogs on screen: those of the top activity and those of no activity.
        internal List<Dialog> Shown()
        {
            lock (this)
            {
                var top = Stack.LastOrDefault();
                return Dialogs.Where(d => d.Owner == top || !(d.Owner is Activity)).ToList();
            }
        }

        internal void Stop()
        {
            foreach (var s in Services.Values.ToList())
                s.StopService(new Intent(s, s.GetType()));
            lock (queue)
            {
                stopped = true;
                Monitor.PulseAll(queue);
            }
        }

        internal void Launch(Context from, Intent intent, int requestCode)
        {
            if (intent.Component == null)
            {
                // Android throws ActivityNotFoundException when no activity matches an intent;
                // this stub throws InvalidOperationException instead, and an intent with an action
                // but no component is only written to Outside, where Android would resolve it to
                // another app.
                if (intent.Action == null)
                    throw new InvalidOperationException("No Activity found to handle Intent");
                lock (this)
                    Outside.Add(intent.Action + " " + intent.Data);
                return;
            }
            Post(() =>
            {
                // ClearTask alone clears the stack in this stub, while Android applies it only
                // together with NewTask.
                if ((intent.Flags & ActivityFlags.ClearTask) != 0)
                    foreach (var old in Stack.ToList())
                        Remove(old);
                var caller = from as Activity;
                var a = (Activity)Activator.CreateInstance(intent.Component);
                a.Intent = intent;
                if (requestCode >= 0)
                {
                    a.Caller = caller;
                    a.Request = requestCode;
                }
                lock (this)
                    Stack.Add(a);
                if (caller != null && !caller.Finished && Attribute(caller.GetType())?.NoHistory == true)
                    Remove(caller);
                try
                {
                    a.Create();
                }
                catch
                {
                    Remove(a);
                    throw;
                }
            });
        }

        internal static ActivityAttribute Attribute(Type t) => t.GetCustomAttribute<ActivityAttribute>();

        void Remove(Activity a)
        {
            a.Finished = true;
            lock (this)
            {
                Stack.Remove(a);
                Dialogs.RemoveAll(d => d.Owner == a);
            }
        }

        internal void Finish(Activity a, Result result, Intent data)
        {
            if (a.Finished)
                return;
            Remove(a);
            var caller = a.Caller;
            if (caller != null)
                Post(() =>
                {
                    if (!caller.Finished)
                        caller.DeliverResult(a.Request, result, data);
                });
        }

        internal void StartService(Intent intent)
        {
            Post(() =>
            {
                if (!Services.TryGetValue(intent.Component, out var s))
                    Services[intent.Component] = s = (Service)Activator.CreateInstance(intent.Component);
                s.OnStartCommand(intent, 0, ++startId);
            });
        }

        // The boot broadcast: every receiver whose IntentFilter names BOOT_COMPLETED gets it.
        internal void Boot()
        {
            foreach (var t in App.GetTypes().Where(t => !t.IsAbstract && typeof(BroadcastReceiver).IsAssignableFrom(t)))
                if (t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(Intent.ActionBootCompleted)))
                    Post(() => ((BroadcastReceiver)Activator.CreateInstance(t)).OnReceive(AppContext, new Intent(Intent.ActionBootCompleted)));
        }

        internal XElement Manifest => XDocument.Load(Path.Combine(Dir, "Properties", "AndroidManifest.xml")).Root;

        // Builds the views of Resources/layout/<name>.axml; the framework layouts are one TextView.
        internal View Inflate(int layout)
        {
            if (layout == Android.Resource.Layout.SimpleListItem1 || layout == Android.Resource.Layout.SelectDialogSingleChoice)
                return new TextView { Id = Android.Resource.Id.Text1 };
            if (!Layouts.TryGetValue(layout, out var name))
                throw new InvalidOperationException("Resource ID #0x" + layout.ToString("x") + " is not a layout");
            return Build(XDocument.Load(Path.Combine(Dir, "Resources", "layout", name + ".axml")).Root);
        }

        View Build(XElement e)
        {
            // The class is looked up by its last dotted part among the public View types of this
            // stub's assembly, so a custom view class of the app, which Android inflates by its
            // full name, fails here.
            var cls = e.Name.LocalName.Split('.').Last();
            if (!ViewTypes.TryGetValue(cls, out var type))
                throw new InvalidOperationException("Binary XML file: Error inflating class " + e.Name.LocalName);
            var v = (View)Activator.CreateInstance(type);
            // Only the element's class and its id attribute are used; every other attribute, such
            // as text or visibility, is ignored, so inflated views keep their defaults, unlike
            // LayoutInflater on Android.
            var id = (string)e.Attributes().FirstOrDefault(a => a.Name.LocalName == "id");
            if (id == "@android:id/text1")
                v.Id = Android.Resource.Id.Text1;
            else if (id != null)
            {
                var n = id.Substring(id.IndexOf('/') + 1);
                if (!IdsByName.TryGetValue(n, out v.Id))
                    throw new InvalidOperationException("No resource id " + n);
            }
            foreach (var c in e.Elements())
                if (v is ViewGroup g)
                    g.Children.Add(Build(c));
                else
                    throw new InvalidOperationException(cls + " cannot hold child views");
            return v;
        }

        sealed class UiContext : SynchronizationContext
        {
            readonly Host host;
            internal UiContext(Host host) { this.host = host; }
            public override void Post(SendOrPostCallback d, object state) => host.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => host.Send(() => { d(state); return 0; });
            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
