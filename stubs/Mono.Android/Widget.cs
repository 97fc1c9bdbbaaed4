// Stand-in for Xamarin.Android's Mono.Android: Android.Widget.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";
        internal string Error;
        internal Color TextColor;

        public string Text
        {
            get => text;
            set => text = value ?? "";
        }

        public string Hint { get; set; }
        public float TextSize { get; set; }

        /// <summary>
        /// The typeface and style are ignored; this TextView keeps no font.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style) { }
        public void SetTextColor(Color color) => TextColor = color;
        public void SetError(string error, Drawable icon) => Error = error;
    }

    public class Button : TextView
    {
    }

    public class EditText : TextView
    {
    }

    public abstract class CompoundButton : Button
    {
        public bool Checked { get; set; }

        // A tap toggles the check before the click handlers run.
        internal override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
        }
    }

    public class CheckBox : CompoundButton
    {
    }

    public class ImageView : View
    {
        internal int Image;
        internal Bitmap Bitmap;

        public void SetImageResource(int resId)
        {
            Image = resId;
            Bitmap = null;
        }

        public void SetImageBitmap(Bitmap bm)
        {
            Bitmap = bm;
            Image = 0;
        }
    }

    public class ImageButton : ImageView
    {
    }

    public class LinearLayout : ViewGroup
    {
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    // A toast shows on the next screen after Show.
    public class Toast
    {
        internal string Text;
        Host host;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { host = context.Host, Text = text };

        public void Show()
        {
            lock (host)
                host.Toasts.Add(this);
        }
    }

    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
    }

    public abstract class AdapterView : ViewGroup
    {
        public event EventHandler<ItemClickEventArgs> ItemClick;

        internal void RaiseItemClick(int position) => ItemClick?.Invoke(this, new ItemClickEventArgs(position));

        // Binds a row per adapter position, handing each position the row it had before.
        internal static void Bind(List<View> rows, BaseAdapter adapter, ViewGroup parent)
        {
            int n = adapter?.Count ?? 0;
            for (int i = 0; i < n; i++)
            {
                var row = adapter.GetView(i, i < rows.Count ? rows[i] : null, parent);
                if (i < rows.Count)
                    rows[i] = row;
                else
                    rows.Add(row);
            }
            if (rows.Count > n)
                rows.RemoveRange(n, rows.Count - n);
        }

        public class ItemClickEventArgs : EventArgs
        {
            internal ItemClickEventArgs(int position) { Position = position; }
            public int Position { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            internal ItemSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }

    public abstract class AbsListView : AdapterView
    {
        public event EventHandler<ScrollEventArgs> Scroll;

        internal void RaiseScroll(int first, int visible, int total) => Scroll?.Invoke(this, new ScrollEventArgs(first, visible, total));

        public class ScrollEventArgs : EventArgs
        {
            internal ScrollEventArgs(int first, int visible, int total)
            {
                FirstVisibleItem = first;
                VisibleItemCount = visible;
                TotalItemCount = total;
            }

            public int FirstVisibleItem { get; }
            public int VisibleItemCount { get; }
            public int TotalItemCount { get; }
        }
    }

    public class ListView : AbsListView
    {
        /// <summary>
        /// Every adapter position gets a row at once, whereas an Android ListView asks the adapter
        /// only for the rows on screen.
        /// </summary>
        internal readonly List<View> Rows = new List<View>();
        BaseAdapter adapter;

        public BaseAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                    adapter.Changed -= Bind;
                adapter = value;
                Rows.Clear();
                CheckedItemPosition = -1;
                if (adapter != null)
                    adapter.Changed += Bind;
                Bind();
            }
        }

        public ChoiceMode ChoiceMode { get; set; }
        public int CheckedItemPosition { get; internal set; } = -1;

        void Bind() => Bind(Rows, adapter, this);
    }

    public class ExpandableListView : AbsListView
    {
        internal readonly List<View> Groups = new List<View>();
        internal readonly List<List<View>> ChildRows = new List<List<View>>();
        BaseExpandableListAdapter adapter;

        // Every group is shown expanded, with all its children.
        public void SetAdapter(BaseExpandableListAdapter adapter)
        {
            if (this.adapter != null)
                this.adapter.Changed -= Bind;
            this.adapter = adapter;
            Groups.Clear();
            ChildRows.Clear();
            adapter.Changed += Bind;
            Bind();
        }

        void Bind()
        {
            int n = adapter.GroupCount;
            // Android starts an ExpandableListView with every group collapsed; here children are
            // bound for every group on each change.
            for (int g = 0; g < n; g++)
            {
                if (g == Groups.Count)
                {
                    Groups.Add(null);
                    ChildRows.Add(new List<View>());
                }
                Groups[g] = adapter.GetGroupView(g, true, Groups[g], this);
                var rows = ChildRows[g];
                int m = adapter.GetChildrenCount(g);
                for (int c = 0; c < m; c++)
                {
                    var row = adapter.GetChildView(g, c, c == m - 1, c < rows.Count ? rows[c] : null, this);
                    if (c < rows.Count)
                        rows[c] = row;
                    else
                        rows.Add(row);
                }
                rows.RemoveRange(m, rows.Count - m);
            }
            Groups.RemoveRange(n, Groups.Count - n);
            ChildRows.RemoveRange(n, ChildRows.Count - n);
        }
    }

    // A spinner shows its selected row; a new adapter with rows selects 0 and reports it, as a device does.
    public class Spinner : AdapterView
    {
        internal View Selected;
        BaseAdapter adapter;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public BaseAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                    adapter.Changed -= Bind;
                adapter = value;
                Selected = null;
                SelectedItemPosition = -1;
                if (adapter != null)
                    adapter.Changed += Bind;
                if (adapter?.Count > 0)
                    Select(0);
            }
        }

        public int SelectedItemPosition { get; private set; } = -1;

        internal void Select(int position)
        {
            if (position == SelectedItemPosition)
                return;
            SelectedItemPosition = position;
            Bind();
            Host.Current.Post(() => ItemSelected?.Invoke(this, new ItemSelectedEventArgs(position)));
        }

        void Bind()
        {
            if (SelectedItemPosition >= 0 && SelectedItemPosition < adapter.Count)
                Selected = adapter.GetView(SelectedItemPosition, Selected, this);
        }
    }

    // Typed text at Threshold runs the adapter's Filter; its rows drop down when the filter publishes some.
    public class AutoCompleteTextView : EditText
    {
        internal readonly List<View> Rows = new List<View>();
        internal bool DroppedDown;
        BaseAdapter adapter;

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

        public BaseAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                    adapter.Changed -= Bind;
                adapter = value;
                adapter.Changed += Bind;
            }
        }

        public int Threshold { get; set; } = 2;

        internal void Typed()
        {
            DroppedDown = false;
            if (Text.Length >= Threshold && adapter is IFilterable f)
                f.Filter.Run(Text);
        }

        internal void Pick(int position)
        {
            DroppedDown = false;
            ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(position));
        }

        void Bind()
        {
            AdapterView.Bind(Rows, adapter, null);
            DroppedDown = Rows.Count > 0;
        }
    }

    public abstract class BaseAdapter
    {
        internal event Action Changed;

        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public class ArrayAdapter : BaseAdapter
    {
        readonly Context context;
        readonly int resource;
        readonly IList objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList objects)
        {
            this.context = context;
            resource = textViewResourceId;
            this.objects = objects;
        }

        public override int Count => objects.Count;
        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The text goes to a text1 view found anywhere in the row, while Android's
            // ArrayAdapter built this way needs the layout itself to be a TextView and throws
            // otherwise.
            var row = convertView ?? context.Host.Inflate(resource);
            row.FindViewById<TextView>(Android.Resource.Id.Text1).Text = objects[position]?.ToString();
            return row;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, (IList)objects)
        {
        }
    }

    public abstract class BaseExpandableListAdapter
    {
        internal event Action Changed;

        public abstract int GroupCount { get; }
        public abstract bool HasStableIds { get; }
        public abstract Java.Lang.Object GetGroup(int groupPosition);
        public abstract long GetGroupId(int groupPosition);
        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        public abstract int GetChildrenCount(int groupPosition);
        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
        public abstract long GetChildId(int groupPosition, int childPosition);
        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        public abstract bool IsChildSelectable(int groupPosition, int childPosition);

        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public interface IFilterable
    {
        Filter Filter { get; }
    }

    public abstract class Filter
    {
        protected abstract FilterResults PerformFiltering(ICharSequence constraint);
        protected abstract void PublishResults(ICharSequence constraint, FilterResults results);

        // Filters on a worker thread, then publishes on the UI thread.
        internal void Run(string text)
        {
            var host = Host.Current;
            var constraint = new Java.Lang.String(text);
            Interlocked.Increment(ref host.Workers);
            new Thread(() =>
            {
                try
                {
                    var results = PerformFiltering(constraint);
                    host.Post(() => PublishResults(constraint, results));
                }
                catch (System.Exception e)
                {
                    host.Crash(e);
                }
                finally
                {
                    Interlocked.Decrement(ref host.Workers);
                }
            }) { IsBackground = true }.Start();
        }

        public class FilterResults
        {
            public Java.Lang.Object Values { get; set; }
            public int Count { get; set; }
        }
    }
}
