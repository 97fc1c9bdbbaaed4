/*
 * Binds FavCategoryTemp entries to FavTemplate rows that show the category name and today's count.
 * A row click opens the search activity for the adapter's MType, and the delete button removes the
 * favourite after a confirm dialog. Both the row view and its delete button hold the item,
 * converted with ToJava, in Tag; the handlers rebuild it with FromJava instead of using the
 * position. Delete continues on the scheduler captured at construction, so the list change, the
 * toasts and the dismissal happen on that thread.
 */
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Text;
using Android.Text.Style;
using Android.Text.Util;
using Android.Widget;
using Android.Content;
using Android.Graphics;

using System.Collections.Generic;
using System.Linq;
using Android.Views.Animations;
using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

using Melralor.ir.Activites;
using Melralor.ir.Adapters;
using Melralor.ir.Model;

namespace Melralor.ir.Adapters
{
    public class ReshteFavAdapter : BaseAdapter<FavCategoryTemp>
    {
        private Context mycontex;

        private ProgressDialog progressDialog;

        /// <summary>
        /// Assigned by the owning activity; it must be set before the adapter is attached to a
        /// list, since Count and the indexer read it directly.
        /// </summary>
        public List<FavCategoryTemp> items { get; set; }

        public MType MType { get; set; }

        /// <summary>
        /// Captured when the adapter is constructed, so construction must happen on the UI thread
        /// for the delete continuation to run there.
        /// </summary>
        private readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

        public ReshteFavAdapter(Context mc, MType MType)
        {
            this.mycontex = mc;

            this.MType = MType;
        }

        public override FavCategoryTemp this[int position]
        {
            get
            {
                return items[position];
            }
        }

        public override int Count
        {
            get
            {
                return items.Count;
            }
        }

        public override long GetItemId(int position)
        {
            // The row id is just its position, so it changes whenever items are removed.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            var item = items[position];

            View view = convertView;

            // Click handlers are attached only to newly inflated views; a recycled view already
            // has them and would otherwise get a second copy.
            if (view == null)
            {
                view = LayoutInflater.From(mycontex).Inflate(Resource.Layout.FavTemplate, null, false);

                view.Click += ConvertView_Click;
            }

            // Tag is refreshed on every call, so a recycled view's handlers act on the item now
            // shown, not on the one it held before.
            view.Tag = item.ToJava();

            var typeFace = Typeface.CreateFromAsset(mycontex.Assets, "fonts/BYekan.ttf");

            TextView Title = view.FindViewById<TextView>(Resource.Id.txttitle);
            TextView Counttxt = view.FindViewById<TextView>(Resource.Id.txtcount);

            ImageButton item_remove = view.FindViewById<ImageButton>(Resource.Id.btndelete);
            // The delete button carries the item so the confirm handler can find the entry
            // without knowing the position.
            item_remove.Tag = item.ToJava();

            if (convertView == null)
                item_remove.Click += Btndelete_Click;


            Title.SetTypeface(typeFace, TypefaceStyle.Normal);
            Counttxt.SetTypeface(typeFace, TypefaceStyle.Normal);

            Title.Text = item.Fav.CatName;
            // The count shown is the item's Count value, converted to text after a fixed label.
            Counttxt.Text = "تعداد آگهی امروز : " + item.Count.ToString();


            return view;
        }

        private void ConvertView_Click(object sender, EventArgs e)
        {
            var view = sender as View;

            // The item is rebuilt from the Tag set in GetView.
            FavCategoryTemp item = view.Tag.FromJava<FavCategoryTemp>();

            Intent searchintent = new Intent();

            // Only the three MType values pick a target activity; the extras below always send
            // empty country and keyword strings and Etebar 0.
            switch (MType)
            {
                case MType.monaghese:
                    searchintent = new Intent(mycontex, typeof(MonaghestatActivity));
                    break;
                case MType.mozayede:
                    searchintent = new Intent(mycontex, typeof(MozayedatActivity));
                    break;
                case MType.estelam:
                    searchintent = new Intent(mycontex, typeof(EstelamActivity));
                    break;
            }

            searchintent.PutExtra("CurrentCountry", "");
            searchintent.PutExtra("CurrentSubCatId", item.Fav.IsSub ? item.Fav.CatId.ToString() : "");
            searchintent.PutExtra("CurrentCatId", !item.Fav.IsSub ? item.Fav.CatId.ToString() : "");
            searchintent.PutExtra("KeyWord", "");
            searchintent.PutExtra("Etebar", 0);

            mycontex.StartActivity(searchintent);
        }

        private void Btndelete_Click(object sender, EventArgs e)
        {

            AlertDialog.Builder alert = new AlertDialog.Builder(mycontex);
            alert.SetMessage("آیا مایلید رشته مورد نظر از لیست علاقمندی حذف گردد ؟");

            // Only the positive button deletes; the negative button has an empty handler and only
            // closes the dialog.
            alert.SetPositiveButton("موافقم", (s, r) =>
            {
                FavCategoryModel model = new FavCategoryModel();

                progressDialog = new ProgressDialog(mycontex);
                progressDialog.Indeterminate = true;
                progressDialog.SetMessage("در حال اعمال ...");
                progressDialog.Show();

                // The item is read from the button's Tag when the user confirms, not when the
                // dialog opened.
                var item = (sender as ImageButton).Tag.FromJava<FavCategoryTemp>();

                model.Delete(item.Fav).ContinueWith(t =>
                {

                    // A result above 0 counts as success. If no entry matches, FirstOrDefault
                    // gives null, Remove(null) returns false and the list stays unchanged.
                    if (t.Result > 0)
                    {
                        // Matching is by favourite ID, not by reference.
                        items.Remove(items.Where(c => c.Fav.ID == item.Fav.ID).FirstOrDefault());


                        Toast.MakeText(mycontex, "آیتم از لیست علاقمندی حذف گردید", ToastLength.Long).Show();
                        NotifyDataSetChanged();

                    }
                    else
                        Toast.MakeText(mycontex, "عملیات با شکست مواجه شد", ToastLength.Long).Show();

                    // Reached on both branches, so the progress dialog closes whether the delete
                    // succeeded or not.
                    progressDialog.Dismiss();

                }, uiScheduler);
            });

            alert.SetNegativeButton("مخالفم", (s, r) =>
            {
            });

            alert.Create().Show();

        }
    }
}
