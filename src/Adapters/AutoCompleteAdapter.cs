/*
 * Supplies company suggestions to an Android auto-complete view. The nested filter fetches matches
 * for the typed text from the web service on the filter's worker thread. PublishResults then
 * replaces resultList and notifies the view, and GetView renders each entry's name. resultList is
 * the only data source for the indexer, Count and GetView, so it is swapped only on the UI thread.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Melralor.ir.Controller;
namespace Melralor.ir.Adapters
{
    public class AutoCompleteAdapter : BaseAdapter<MonaghesatController.company>, IFilterable
    {
        /// <summary>
        /// Starts empty and is replaced wholesale by each published filter result.
        /// </summary>
        public List<MonaghesatController.company> resultList { get; set; }


        private Typeface textfont;
        private Context mContext;

        private Filter filter;

        public AutoCompleteAdapter(Context context)
        {
            resultList = new List<MonaghesatController.company>();
            mContext = context;
            filter = new SuggestionsFilter(this);
            // The typeface is loaded once here and reused for every row rather than on each
            // GetView call.
            textfont = Typeface.CreateFromAsset(context.Assets, "fonts/BYekan.ttf");
        }

        public override MonaghesatController.company this[int position]
        {
            get { return resultList[position]; }
        }
        public override int Count
        {
            get
            {
                return resultList.Count;
            }
        }
        public Filter Filter
        {
            get { return filter; }
        }
        public override long GetItemId(int position)
        {
            // Positions double as ids, so an id refers to a different company after each new
            // result list is published.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            // A recycled row is reused and only a missing one is inflated; the font and text are
            // reset below in both cases, so no stale name survives.
            if (view == null)
            {
                view = LayoutInflater.From(mContext).Inflate(Resource.Layout.autocomplete_list_item, null, false);
            }

            var TxtAutoComplete = view.FindViewById<TextView>(Resource.Id.txtAutoComplete);
            TxtAutoComplete.SetTypeface(textfont, TypefaceStyle.Normal);
            MonaghesatController.company result = resultList[position];
            TxtAutoComplete.Text = result.name;

            return view;
        }




        class SuggestionsFilter : Filter
        {
            AutoCompleteAdapter Adapter;

            public SuggestionsFilter(AutoCompleteAdapter adapter)
                : base()
            {
                this.Adapter = adapter;
            }
            /// <summary>
            /// Runs on the filter's worker thread, so the blocking service call here stays off the
            /// UI thread. resultList is swapped only in PublishResults, on the UI thread.
            /// </summary>
            protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
            {
                FilterResults returnObj = new FilterResults();
                // A null constraint leaves Values null and Count at zero, and PublishResults then
                // installs an empty list.
                if (constraint != null)
                {
                    string Keyword = constraint.ToString();
                    List<MonaghesatController.company> results_tmp = MonaghesatController.Bargozarkkonande(Keyword);
                    // Values carries the companies to PublishResults.
                    returnObj.Values = results_tmp.ToJava();
                    returnObj.Count = results_tmp.Count;

                }
                else
                {
                }


                return returnObj;
            }
            protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
            {
                // Values is null when the constraint was null; an empty list replaces the data
                // then, so Count becomes 0 and the dropdown shows nothing.
                this.Adapter.resultList = results.Values == null ? new List<MonaghesatController.company>() : results.Values.FromJava<List<MonaghesatController.company>>();
                this.Adapter.NotifyDataSetChanged();
            }


        }
    }



}
