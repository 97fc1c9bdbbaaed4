/*
 * Shows each MyPackage's titleprice as one row in Android's built-in single-choice dialog layout,
 * styled with the bundled font. The adapter keeps the list reference passed to its constructor, so
 * it reads the caller's list directly. Changes the caller makes to that list show once
 * NotifyDataSetChanged is called.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Views;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Content;
using Newtonsoft.Json;
using Melralor.ir.Controller;
using Melralor.ir.Model;
using Android.Util;


namespace Melralor.ir.EClass
{
    public class PackageAdapter : BaseAdapter<MyPackage>
    {

        Context mycontex;
        /// <summary>
        /// This initial empty list is replaced by the constructor argument.
        /// </summary>
        private List<MyPackage> items = new List<MyPackage>();



        public PackageAdapter(Context mc, List<MyPackage> li)
        {
            mycontex = mc;
            items = li;
        }
        public override MyPackage this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View row = convertView;
            // Only a missing convertView is inflated; recycled rows are restyled and refilled.
            if (row == null)
                row = LayoutInflater.From(mycontex).Inflate(Android.Resource.Layout.SelectDialogSingleChoice, null);
            // The font is loaded from assets on every bind.
            Typeface font = Typeface.CreateFromAsset(mycontex.Assets, "fonts/BYekan.ttf");

            // Text1 is the text view inside the built-in layout.
            TextView txt = row.FindViewById<TextView>(Android.Resource.Id.Text1);

            txt.SetTextColor(Color.Black);
            txt.SetBackgroundColor(Color.AliceBlue);
            txt.SetTypeface(font, TypefaceStyle.Normal);
            txt.Text = items[position].titleprice;


            return row;
        }
    }
}
