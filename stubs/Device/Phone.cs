// Stand-in for the phone: starts the app on the Mono.Android stand-in, takes a user's commands and shows the screen as text.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Device
{
    public class Phone : IDisposable
    {
        const int VisibleRows = 8;
        readonly Host host;

        Phone(Host host) { this.host = host; }

        // Starts the given activity, or the app's MainLauncher activity from Melralor.ir.dll beside this program.
        public static Phone Start(Type activity = null)
        {
            if (activity == null)
                activity = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Melralor.ir.dll")).GetTypes()
                    .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            return Start(new Intent(null, activity));
        }

        // Starts a fresh phone (new UI thread, back stack and screen) showing the activity of the intent.
        public static Phone Start(Intent intent)
        {
            var phone = new Phone(new Host(intent.Component.Assembly));
            phone.host.Launch(null, intent, -1);
            phone.WaitIdle();
            return phone;
        }

        public void Dispose() => host.Stop();

        // Runs one command, waits until the app is idle and returns the screen (after an error line if the command failed).
        public string Do(string command)
        {
            var words = command.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string error;
            if (words.Length == 2 && words[0] == "wait" && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            {
                Thread.Sleep(TimeSpan.FromSeconds(seconds));
                error = null;
            }
            else
            {
                try
                {
                    error = host.Send(() => Run(words));
                }
                catch (TargetInvocationException e)
                {
                    host.Crash(e);
                    error = null;
                }
            }
            WaitIdle();
            return (error == null ? "" : "error " + error + "\n") + Screen();
        }

        // Idle: the UI queue stayed empty for a short while and no progress dialog shows (at most 20 s).
        void WaitIdle()
        {
            var all = Stopwatch.StartNew();
            var quiet = Stopwatch.StartNew();
            while (quiet.ElapsedMilliseconds < 300 && all.ElapsedMilliseconds < 20000)
            {
                Thread.Sleep(20);
                if (host.Busy)
                    quiet.Restart();
            }
        }

        string Run(string[] w)
        {
            string Arg(int i) => w.Length > i ? w[i] : "";
            switch (w.Length > 0 ? w[0] : "")
            {
                case "click":
                    return Act(Arg(1), v =>
                    {
                        v.PerformClick();
                        return null;
                    });
                case "type":
                    return Act(Arg(1), v =>
                    {
                        if (!(v is EditText t))
                            return Arg(1) + " takes no text";
                        t.Text = Arg(2);
                        t.Error = null;
                        (t as AutoCompleteTextView)?.Typed();
                        return null;
                    });
                case "select":
                    return Act(Arg(1), v =>
                    {
                        if (!(v is Spinner s) || !int.TryParse(Arg(2), out var n) || n < 0 || n >= (s.Adapter?.Count ?? 0))
                            return "cannot select " + Arg(2) + " in " + Arg(1);
                        s.Select(n);
                        return null;
                    });
                case "item":
                    return Act(Arg(1), v => Item(v, Arg(2)) ? null : "no row " + Arg(2) + " in " + Arg(1));
                case "scroll":
                    return Act(Arg(1), v =>
                    {
                        int total = v is ListView l ? l.Rows.Count : v is ExpandableListView e ? e.Groups.Count + e.ChildRows.Sum(c => c.Count) : -1;
                        if (total < 0 || !int.TryParse(Arg(2), out var first) || first < 0)
                            return "cannot scroll " + Arg(1);
                        ((AbsListView)v).RaiseScroll(first, Math.Max(0, Math.Min(VisibleRows, total - first)), total);
                        return null;
                    });
                case "dialog":
                    var d = host.Shown().OfType<AlertDialog>().LastOrDefault(a => (Arg(1) == "positive" ? a.Positive : Arg(1) == "negative" ? a.Negative : null) != null);
                    if (d == null)
                        return "no dialog with a " + Arg(1) + " button";
                    d.Press(Arg(1) == "positive");
                    return null;
                case "back":
                    var shown = host.Shown().LastOrDefault();
                    if (shown != null)
                        shown.Dismiss();
                    else if (host.Top != null)
                        host.Top.OnBackPressed();
                    else
                        return "no activity";
                    return null;
                case "up":
                    if (host.Top == null)
                        return "no activity";
                    host.Top.OnOptionsItemSelected(new MenuItem(Android.Resource.Id.Home));
                    return null;
                case "boot":
                    host.Boot();
                    return null;
                case "notification":
                    var posted = host.Notifications.Posted;
                    lock (posted)
                    {
                        if (posted.Count == 0)
                            return "no notification";
                        host.Launch(host.AppContext, posted.Last().Value.ContentIntent.Intent, -1);
                    }
                    return null;
                default:
                    return "unknown command: " + string.Join(" ", w);
            }
        }

        // A row tap goes to the row, or to a text view in it with its own click handler, before the list.
        bool Item(View v, string at)
        {
            var row = Row(v, at);
            if (row == null)
                return false;
            var own = Tree(row).FirstOrDefault(x => x.HasOnClickListeners && (x == row || x is TextView));
            if (own != null)
                own.PerformClick();
            else if (v is AutoCompleteTextView a)
                a.Pick(int.Parse(at));
            else if (v is ListView l)
            {
                int n = int.Parse(at);
                if (l.ChoiceMode == ChoiceMode.Single)
                    l.CheckedItemPosition = n;
                l.RaiseItemClick(n);
            }
            return true;
        }

        static View Row(View v, string at)
        {
            var p = at.Split('/');
            if (!p.All(s => int.TryParse(s, out var i) && i >= 0))
                return null;
            var n = p.Select(int.Parse).ToArray();
            List<View> rows = v is ListView l && n.Length == 1 ? l.Rows
                : v is AutoCompleteTextView a && a.DroppedDown && n.Length == 1 ? a.Rows
                : v is ExpandableListView e ? (n.Length == 1 ? e.Groups : n[0] < e.ChildRows.Count ? e.ChildRows[n[0]] : null)
                : null;
            int i0 = n.Last();
            return rows != null && i0 < rows.Count ? rows[i0] : null;
        }

        static IEnumerable<View> Tree(View v)
        {
            yield return v;
            if (v is ViewGroup g && !(v is AdapterView))
                foreach (var c in g.Children)
                    foreach (var d in Tree(c))
                        yield return d;
        }

        // Finds V (an id, or list[n].id / list[g/c].id) on the screen: dialogs first, then the action bar, then the content.
        string Act(string name, Func<View, string> act)
        {
            var top = host.Top;
            var roots = host.Shown().OfType<AlertDialog>().Select(d => d.View).Reverse().ToList();
            if (top != null)
                roots.AddRange(new[] { top.ActionBar.CustomView, top.Content });
            var at = name.IndexOf('[');
            var first = at < 0 ? name : name.Substring(0, at);
            foreach (var root in roots.Where(r => r != null))
            {
                var v = Find(root, first);
                if (v == null)
                    continue;
                if (at >= 0)
                {
                    var close = name.IndexOf(']');
                    var row = close < 0 ? null : Row(v, name.Substring(at + 1, close - at - 1));
                    if (row == null)
                        return "no view " + name;
                    if (close + 1 < name.Length)
                        v = name[close + 1] == '.' ? Find(row, name.Substring(close + 2)) : null;
                    else
                        v = row;
                    if (v == null)
                        return "no view " + name;
                }
                return v.Visibility == ViewStates.Visible ? act(v) : name + " is not shown";
            }
            return "no view " + name;
        }

        // Views inside a hidden container are not on the screen.
        View Find(View root, string name)
        {
            if (Name(root) == name)
                return root;
            if (root.Visibility != ViewStates.Visible || !(root is ViewGroup g) || root is AdapterView)
                return null;
            foreach (var c in g.Children)
            {
                var v = Find(c, name);
                if (v != null)
                    return v;
            }
            return null;
        }

        string Name(View v) => host.Ids.TryGetValue(v.Id, out var n) ? n : null;

        // The screen as text: the activity, its action bar and content views, dialogs, toasts, outside intents, notifications.
        public string Screen() => host.Send(() =>
        {
            var sb = new StringBuilder();
            var top = host.Top;
            sb.Append("--- ").Append(top == null ? "(no activity)" : top.GetType().Name).Append(" ---\n");
            if (top != null)
            {
                Print(sb, top.ActionBar.CustomView, "");
                Print(sb, top.Content, "");
            }
            foreach (var d in host.Shown().OfType<AlertDialog>())
            {
                sb.Append(d is ProgressDialog ? "progress " : "dialog ").Append(Quote(d.Message));
                if (!string.IsNullOrEmpty(d.Title))
                    sb.Append(" title=").Append(Quote(d.Title));
                if (d.Positive != null)
                    sb.Append(" [").Append(d.Positive).Append(']');
                if (d.Negative != null)
                    sb.Append(" [").Append(d.Negative).Append(']');
                sb.Append('\n');
                Print(sb, d.View, "");
            }
            lock (host)
            {
                foreach (var t in host.Toasts)
                    sb.Append("toast ").Append(Quote(t.Text)).Append('\n');
                host.Toasts.Clear();
                foreach (var o in host.Outside)
                    sb.Append("outside ").Append(o).Append('\n');
                host.Outside.Clear();
                lock (host.Notifications.Posted)
                    foreach (var n in host.Notifications.Posted)
                        sb.Append("notification ").Append(Quote(n.Value.Title)).Append(' ').Append(Quote(n.Value.Text)).Append('\n');
                foreach (var c in host.Crashes)
                    sb.Append("crash ").Append(c).Append('\n');
                host.Crashes.Clear();
            }
            return sb.ToString();
        });

        // One line per view with an id (layout containers only when hidden), then the rows of lists.
        void Print(StringBuilder sb, View v, string prefix)
        {
            if (v == null)
                return;
            var name = Name(v);
            bool container = v is ViewGroup && !(v is AdapterView);
            if (name != null && (!container || v.Visibility != ViewStates.Visible))
                sb.Append(prefix).Append(name).Append(' ').Append(v.GetType().Name).Append(' ').Append(Quote(Text(v))).Append(Flags(v)).Append('\n');
            if (v.Visibility != ViewStates.Visible)
                return;
            if (v is ViewGroup g && container)
                foreach (var c in g.Children)
                    Print(sb, c, prefix);
            var rows = v is ListView l ? l.Rows : v is AutoCompleteTextView a && a.DroppedDown ? a.Rows : null;
            if (rows != null)
                for (int i = 0; i < rows.Count; i++)
                    Print(sb, rows[i], prefix + name + "[" + i + "].");
            if (v is ExpandableListView e)
                for (int i = 0; i < e.Groups.Count; i++)
                {
                    Print(sb, e.Groups[i], prefix + name + "[" + i + "].");
                    for (int j = 0; j < e.ChildRows[i].Count; j++)
                        Print(sb, e.ChildRows[i][j], prefix + name + "[" + i + "/" + j + "].");
                }
        }

        static string Text(View v) =>
            v is TextView t ? t.Text : v is Spinner s && s.Selected != null ? Tree(s.Selected).OfType<TextView>().Select(x => x.Text).FirstOrDefault() : "";

        string Flags(View v)
        {
            var f = new StringBuilder();
            if (v is CompoundButton c && c.Checked)
                f.Append(" checked");
            if (v.Visibility != ViewStates.Visible)
                f.Append(' ').Append(v.Visibility.ToString().ToLowerInvariant());
            if (v is TextView t && t.Error != null)
                f.Append(" error=").Append(Quote(t.Error));
            if (v is TextView k && k.TextColor.Argb != 0 && k.TextColor.Argb != Android.Graphics.Color.Black.Argb)
                f.Append(" color=#").Append((k.TextColor.Argb & 0xFFFFFF).ToString("x6"));
            if (v is TextView h && !string.IsNullOrEmpty(h.Hint))
                f.Append(" hint=").Append(Quote(h.Hint));
            if (v is ImageView i && i.Image != 0)
                f.Append(" image=").Append(host.Drawables.TryGetValue(i.Image, out var n) ? n : i.Image.ToString());
            if (v is ImageView b && b.Bitmap != null)
                f.Append(" bitmap=").Append(b.Bitmap.Width).Append('x').Append(b.Bitmap.Height);
            if (v is WebView w && w.Url != null)
                f.Append(" url=").Append(w.Url);
            if (v is ListView l && l.ChoiceMode == ChoiceMode.Single && l.CheckedItemPosition >= 0)
                f.Append(" checked=").Append(l.CheckedItemPosition);
            if (v is Spinner s && s.Adapter != null)
                f.Append(" items=").Append(s.Adapter.Count);
            return f.ToString();
        }

        static string Quote(string s) => "\"" + (s ?? "").Replace("\n", "\\n") + "\"";

        sealed class MenuItem : IMenuItem
        {
            public MenuItem(int id) { ItemId = id; }
            public int ItemId { get; }
        }
    }
}
