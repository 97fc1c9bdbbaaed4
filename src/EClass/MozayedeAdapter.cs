/*
 * Binds MozayedeModel records to list rows and lets the user mark or unmark each one as a
 * favorite. GetView fills a row with the title, the two dates, the location and the company. It
 * colors the title by seen state and the expiration by whether that date has passed. It picks the
 * heart icon either from the local favorites store or from the item's own fav flag, depending on
 * whether a user and token exist. Tapping the heart reads the item back from the view's Tag and
 * asks for confirmation. It then calls FavModel.Add or Delete asynchronously and updates the list
 * on the UI thread.
 */
using System;
using System.Linq;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Views;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Content;
using Melralor.ir.Model;
using System.Threading.Tasks;
using Melralor.ir.Controller;
using Android.Util;

namespace Melralor.ir.EClass
{
    public class MozayedeAdapter : BaseAdapter<MozayedeModel>
    {
        /// <summary>
        /// Context used to inflate rows, load the font asset and show dialogs and toasts.
        /// </summary>
        Context mycontex;
        /// <summary>
        /// Backing list read by the indexer, Count and GetView; after callers fill or replace it,
        /// NotifyDataSetChanged is needed before the list view redraws.
        /// </summary>
        public List<MozayedeModel> items { get; set; }
        /// <summary>
        /// Item type passed to every FavModel call; the constructor sets it to MType.mozayede.
        /// </summary>
        public MType _type { get; set; }
        public FavModel FavModel { get; set; }
        public SeenModel SeenModel { get; set; }
        /// <summary>
        /// Captured when the adapter is created, so construction must happen on a thread with a
        /// synchronization context, such as the UI thread; the favorite continuations run on it so
        /// they can touch views.
        /// </summary>
        private readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        public MozayedeAdapter(Context mc)
        {
            mycontex = mc;
            items = new List<MozayedeModel>();
            FavModel = new FavModel();
            SeenModel = new SeenModel();
            _type = MType.mozayede;
        }
        public override MozayedeModel this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        /// <summary>
        /// The position doubles as the id, so ids follow list order and are not tied to the item.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View row = convertView;
            // A recycled convertView is reused as it is; only a null one is inflated from
            // MahramaneItem.
            if (row == null)
                row = LayoutInflater.From(mycontex).Inflate(Resource.Layout.MahramaneItem, null, false);


            // The font is loaded from assets again on every bind.
            Typeface font = Typeface.CreateFromAsset(mycontex.Assets, "fonts/BYekan.ttf");


            TextView title = row.FindViewById<TextView>(Resource.Id.MonagheseTitle);
            TextView txt_advert = row.FindViewById<TextView>(Resource.Id.MonagheseAdvert);
            TextView txt_expiration = row.FindViewById<TextView>(Resource.Id.MonagheseExpiration);
            TextView txt_company = row.FindViewById<TextView>(Resource.Id.MonagheseCompany);
            TextView txt_province = row.FindViewById<TextView>(Resource.Id.MonagheseProvince);
            LinearLayout ln = row.FindViewById<LinearLayout>(Resource.Id.LikeLayout);
            ImageView imglike = row.FindViewById<ImageView>(Resource.Id.imgLike);
            ImageView imgstate = row.FindViewById<ImageView>(Resource.Id.imgstate);

            title.SetTypeface(font, TypefaceStyle.Normal);
            txt_advert.SetTypeface(font, TypefaceStyle.Normal);
            txt_province.SetTypeface(font, TypefaceStyle.Normal);
            txt_expiration.SetTypeface(font, TypefaceStyle.Normal);
            txt_company.SetTypeface(font, TypefaceStyle.Normal);
            title.TextSize = 14;
            txt_province.TextSize = 12;
            txt_company.TextSize = 12;

            // Odd positions get grey and even ones white, so positions 0, 1 and 2 give white, grey
            // and white, striping the list.
            if (position % 2 != 0)
            {
                ln.SetBackgroundColor(Color.ParseColor("#dddbdb"));
            }
            else
            {
                ln.SetBackgroundColor(Color.ParseColor("#ffffff"));
            }

            var current = items[position];





            // Items already recorded as seen get the light red title; the id string must parse as
            // an integer or int.Parse throws here.
            if (!SeenModel.Seen(int.Parse(current.id), MType.mozayede))
            {
                title.SetTextColor(Color.Black);
            }
            else
            {
                title.SetTextColor(Color.ParseColor("#f29393"));
            }


            title.Text = current.title;
            // Dates arrive with dashes and are shown with slashes in both text views.
            txt_advert.Text = " انتشار : " + current.date.Replace("-", "/");
            txt_expiration.Text = " اعتبار : " + current.date_asnad.Replace("-", "/");
            txt_province.Text = current.country;
            txt_company.Text = current.company;
            // Starts at today's date with no time of day, so the comparison below works on whole
            // days.
            var expiryDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            try
            {
                expiryDate = PersianDate.GetDate(current.date_asnad.Replace("-", "/"));

            }
            catch
            {
                expiryDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            }
            // An expiry on or after today's midnight shows green with the normal arrow; an earlier
            // one, such as a day before today, shows red with the red arrow.
            if (expiryDate >= new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day))
            {
                txt_expiration.SetTextColor(Color.ParseColor("#186611"));
                imgstate.SetImageResource(Resource.Drawable.arrow32);
            }
            else
            {
                txt_expiration.SetTextColor(Color.Red);
                imgstate.SetImageResource(Resource.Drawable.Redarrow32);
            }


            // The item is serialized into the heart's Tag on every bind, so a recycled row always
            // carries its current item for Like_Click to read back.
            imglike.Tag = current.ToJava();

            // Without a user or token, favorite state comes from the local FavModel store and is
            // written into current.fav; otherwise the fav value already on the item is used as it
            // is.
            if (new UserModel().Get() == null || string.IsNullOrEmpty(ShareController.Token))
            {
                if (FavModel.Get(int.Parse(current.id), _type) == null)
                {
                    imglike.SetImageResource(Resource.Drawable.hearticon);
                    current.fav = 0;
                }
                else
                {
                    imglike.SetImageResource(Resource.Drawable.hearticon2);
                    current.fav = 1;
                }

            }
            else
            {
                if (current.fav == 0)
                {
                    imglike.SetImageResource(Resource.Drawable.hearticon);
                }
                else
                {

                    imglike.SetImageResource(Resource.Drawable.hearticon2);
                }
            }


            // The handler is attached only when the row was freshly inflated; recycled rows
            // already have it, and attaching it again would fire Like_Click more than once per
            // tap.
            if (convertView == null)
            {
                imglike.Click += Like_Click;
            }

            return row;
        }
        /// <summary>
        /// Decides between adding and removing: a FavItem that ends up non-null means remove. In
        /// local mode that depends on a stored favorite; with a user and token it depends on
        /// item.fav being 1, and then a Fav is built from the item only to act as that marker.
        /// </summary>
        void Like_Click(object sender, EventArgs e)
        {
            Fav FavItem = null;
            var item = (sender as ImageView).Tag.FromJava<MozayedeModel>();
            if (new UserModel().Get() == null || string.IsNullOrEmpty(ShareController.Token))
            {
                FavItem = FavModel.Get(int.Parse(item.id), _type);
            }
            else
            {
                if (item.fav == 1)
                {
                    FavItem = new Fav()
                    {
                        company = item.company,
                        country = item.country,
                        date = item.date,
                        date_asnad = item.date_asnad,
                        ID = int.Parse(item.id),
                        id_melralor = int.Parse(item.id),
                        title = item.title,
                        type = (int)_type
                    };
                }

            }
            // This is built for both paths. Add uses all fields, while Delete uses only
            // irantender_id.
            var detailModel = new MonagheseDetailModel()
            {
                province = item.country,
                date = item.date,
                company = item.company,
                date_asnad = item.date_asnad,
                irantender_id = int.Parse(item.id),
                title = item.title

            };

            // The confirmation text is chosen by the same FavItem test that later picks Delete or
            // Add.
            string message = FavItem != null ? "آیا مایلید آیتم مورد نظر از لیست علاقمندی حذف گردد ؟" : "آیا مایلید آیتم مورد نظر به لیست علاقمندی اضافه گردد ؟";
            var builder = new AlertDialog.Builder(mycontex);
            builder.SetMessage(message);
            builder.SetPositiveButton("موافقم", delegate (object s, DialogClickEventArgs r)
            {

                // The progress dialog is shown before the async call and dismissed in the
                // continuation whether the call succeeds or fails.
                ProgressDialog progressDialog = new ProgressDialog(mycontex);
                progressDialog.Indeterminate = true;

                progressDialog.SetMessage("در حال ثبت ...");
                progressDialog.Show();
                if (FavItem == null)
                {


                    FavModel.Add(detailModel, _type).ContinueWith(t =>
                    {
                        // A result greater than zero counts as success; then the matching list
                        // item and the tapped icon are updated and the list rebinds.
                        if (t.Result > 0)
                        {
                            // The flag is set on the matching list entry by id, so the next bind
                            // shows the new state.
                            items.Where(c => c.id == item.id).FirstOrDefault().fav = 1;
                            (sender as ImageView).SetImageResource(Resource.Drawable.hearticon2);
                            Toast.MakeText(mycontex, "عملیات موفقیت آمیز بود", ToastLength.Long).Show();
                            NotifyDataSetChanged();
                        }
                        else
                        {
                            Toast.MakeText(mycontex, "عملیات با شکست مواجه شد", ToastLength.Long).Show();
                        }
                        progressDialog.Dismiss();

                    }, uiScheduler);
                }
                else
                {


                    FavModel.Delete(detailModel.irantender_id, _type).ContinueWith(t =>
                    {
                        // Same success rule as Add, but fav is cleared and the empty heart is
                        // shown.
                        if (t.Result > 0)
                        {
                            items.Where(c => c.id == item.id).FirstOrDefault().fav = 0;
                            (sender as ImageView).SetImageResource(Resource.Drawable.hearticon);
                            Toast.MakeText(mycontex, "مناقصه از لیست علاقمندی حذف گردید", ToastLength.Long).Show();
                            NotifyDataSetChanged();
                        }
                        else
                        {
                            Toast.MakeText(mycontex, "عملیات با شکست مواجه شد", ToastLength.Long).Show();
                        }
                        progressDialog.Dismiss();

                    }, uiScheduler);
                }
            });

            // Cancelling only closes the dialog and changes nothing.
            builder.SetNegativeButton("مخالفم", delegate (object s, DialogClickEventArgs r)
            {
                return;
            });
            builder.Create().Show();
        }

    }




}
