/*
 * Lists the name of each CountryModel, one per row, using Android's built-in simple list item
 * layout and the bundled font. The adapter holds the list passed to it and reads it in place. The
 * position serves as the item id.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Melralor.ir.Controller;
using Melralor.ir.Model;
using Newtonsoft.Json;

namespace Melralor.ir.EClass
{
    public class SingleRowAdapter : BaseAdapter<CountryModel>
    {


        Context mycontex;
        /// <summary>
        /// This initial empty list is replaced by the constructor argument.
        /// </summary>
        private List<CountryModel> items = new List<CountryModel>();



        public SingleRowAdapter(Context mc, List<CountryModel> li)
        {
            mycontex = mc;
            items = li;
        }
        public override CountryModel this[int position]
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
            // Only a missing convertView is inflated; recycled rows are refilled.
            if (row == null)
                row = LayoutInflater.From(mycontex).Inflate(Android.Resource.Layout.SimpleListItem1, null);
            // The font is loaded from assets on every bind.
            Typeface font = Typeface.CreateFromAsset(mycontex.Assets, "fonts/BYekan.ttf");
            TextView txt = row.FindViewById<TextView>(Android.Resource.Id.Text1);
            txt.SetTextColor(Color.Black);
            txt.SetTypeface(font, TypefaceStyle.Normal);
            txt.Text = items[position].name;
            return row;
        }
    }
}
