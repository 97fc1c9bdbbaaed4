/*
 * Shows the details of one notice of type MType.monaghese, estelam or mozayede, and lets the user
 * add it to or remove it from favourites. OnCreate binds the views and the custom action bar,
 * reads the id, type and fav extras, and calls GetDetailInfo. GetDetailInfo fetches the detail and
 * its picture on a background thread, then fills the views and wires the link buttons on the UI
 * thread. Fav_Click asks for confirmation and calls FavModel Add or Delete, whose continuations
 * run on uiScheduler and update IsFav and the fav icon. detailModel, IsFav and progressDialog are
 * shared by the loading and favourite flows.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Widget;
using Android.App;
using Android.Runtime;
using Melralor.ir.Model;
using Melralor.ir.Controller;

using System;

namespace Melralor.ir
{
    /// <summary>
    /// Reads its input from the launching Intent: "id" as a numeric string, "type" as an int cast
    /// to MType, and "fav" as an int where 1 means the notice starts as a favourite.
    /// </summary>
    [Activity(Label = "جزئیات مناقصه", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class MonagheseDetailActivity : Activity
    {


        /// <summary>
        /// These hold the targets of the picture and document click handlers. An empty string means
        /// the detail had no such link, and the handler then returns without opening anything.
        /// </summary>
        string picurl = "";
        string zipurl = "";
        string piclink = "";
        string ziplink = "";

        /// <summary>
        /// Kept as a field because its caption is chosen only after the detail loads, from
        /// province_id.
        /// </summary>
        TextView lbl9;

        /// <summary>
        /// Captured when the activity object is built. FavModel continuations are scheduled on it
        /// so they can touch the views and IsFav from the UI thread.
        /// </summary>
        readonly System.Threading.Tasks.TaskScheduler uiScheduler =
            System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext();
        /// <summary>
        /// Favourite state shown by picfav. It is seeded from the "fav" extra, may be recomputed
        /// when the detail arrives, and changes only after a FavModel call returns its result.
        /// </summary>
        bool IsFav = false;
        FavModel favModel;

        /// <summary>
        /// Favourite record found for this notice, or null when none was found. It is written on
        /// the loading thread and read in the UI callback that follows.
        /// </summary>
        Fav favobj;
        MonagheseDetailModel detailModel;

        TextView id;
        TextView code;
        TextView monaghese;
        TextView title;
        TextView descagahi;
        TextView price;
        TextView pricetazmin;
        TextView dateenteshar;
        TextView asnad;
        TextView osatan;
        TextView resane;
        TextView tell;
        TextView address;
        TextView desc;
        Button btnzip;
        Button btnpic;
        Button zip;
        ImageView pic;
        ImageView picfav;
        /// <summary>
        /// Shared by the loading and favourite flows. Each flow creates a new dialog and stores it
        /// here, and each completion handler dismisses whatever dialog this field holds at that
        /// moment.
        /// </summary>
        ProgressDialog progressDialog;

        protected override void OnCreate(Bundle bundle)
        {
            // The same font is applied below to every caption, value and button on the screen and
            // in the action bar.
            Typeface font = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");

            base.OnCreate(bundle);
            SetContentView(Resource.Layout.monaghese_item_details);
            ActionBar.SetDisplayShowCustomEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.actionbar_multi);

            // Both the icon and the title in the custom action bar close the screen.
            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.imageView1).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView1).Click += RegisterActivity_Click;

            TextView tv_first = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.textView1);
            TextView btnFav = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.btnFav);
            picfav = ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.picFav);
            btnFav.Click += Fav_Click;
            picfav.Click += Fav_Click;

            tv_first.SetTypeface(font, TypefaceStyle.Normal);
            btnFav.SetTypeface(font, TypefaceStyle.Normal);

            TextView lbl1 = FindViewById<TextView>(Resource.Id.textView1);
            TextView lbl2 = FindViewById<TextView>(Resource.Id.textView2);
            TextView lbl3 = FindViewById<TextView>(Resource.Id.textView3);
            TextView lbl4 = FindViewById<TextView>(Resource.Id.textView4);
            TextView lbl5 = FindViewById<TextView>(Resource.Id.textView5);
            TextView lbl6 = FindViewById<TextView>(Resource.Id.textView6);
            TextView lbl7 = FindViewById<TextView>(Resource.Id.textView7);
            TextView lbl8 = FindViewById<TextView>(Resource.Id.textView8);
            lbl9 = FindViewById<TextView>(Resource.Id.textView9);
            TextView lbl10 = FindViewById<TextView>(Resource.Id.textView10);
            TextView lbl11 = FindViewById<TextView>(Resource.Id.textView11);
            TextView lbl12 = FindViewById<TextView>(Resource.Id.textView12);
            TextView lbl13 = FindViewById<TextView>(Resource.Id.textView13);
            TextView lbl14 = FindViewById<TextView>(Resource.Id.textView14);
            TextView lbltype = FindViewById<TextView>(Resource.Id.instutiton);

            id = FindViewById<TextView>(Resource.Id.textView_value1);
            code = FindViewById<TextView>(Resource.Id.textView_value2);
            monaghese = FindViewById<TextView>(Resource.Id.textView_value3);
            title = FindViewById<TextView>(Resource.Id.text_desc_value);
            descagahi = FindViewById<TextView>(Resource.Id.textView_value4);
            price = FindViewById<TextView>(Resource.Id.textView_value5);
            pricetazmin = FindViewById<TextView>(Resource.Id.textView_value6);
            dateenteshar = FindViewById<TextView>(Resource.Id.textView_value7);
            asnad = FindViewById<TextView>(Resource.Id.textView_value8);
            osatan = FindViewById<TextView>(Resource.Id.textView_value9);
            resane = FindViewById<TextView>(Resource.Id.textView_value10);
            tell = FindViewById<TextView>(Resource.Id.textView_value11);
            address = FindViewById<TextView>(Resource.Id.textView_value12);
            desc = FindViewById<TextView>(Resource.Id.textView_value13);
            pic = FindViewById<ImageView>(Resource.Id.imageView1);
            zip = FindViewById<Button>(Resource.Id.zip);
            btnpic = FindViewById<Button>(Resource.Id.btnpic);
            btnzip = FindViewById<Button>(Resource.Id.btnzip);

            // The three link buttons start hidden. GetDetailInfo shows each one only if the loaded
            // detail has a matching URL or link.
            zip.Visibility = ViewStates.Invisible;
            btnzip.Visibility = ViewStates.Invisible;
            btnpic.Visibility = ViewStates.Invisible;

            lbl1.SetTypeface(font, TypefaceStyle.Normal);
            lbl2.SetTypeface(font, TypefaceStyle.Normal);
            lbl3.SetTypeface(font, TypefaceStyle.Normal);
            lbl4.SetTypeface(font, TypefaceStyle.Normal);
            lbl5.SetTypeface(font, TypefaceStyle.Normal);
            lbl6.SetTypeface(font, TypefaceStyle.Normal);
            lbl7.SetTypeface(font, TypefaceStyle.Normal);
            lbl8.SetTypeface(font, TypefaceStyle.Normal);
            lbl9.SetTypeface(font, TypefaceStyle.Normal);
            lbl10.SetTypeface(font, TypefaceStyle.Normal);
            lbl11.SetTypeface(font, TypefaceStyle.Normal);
            lbl12.SetTypeface(font, TypefaceStyle.Normal);
            lbl13.SetTypeface(font, TypefaceStyle.Normal);
            lbl14.SetTypeface(font, TypefaceStyle.Normal);
            lbltype.SetTypeface(font, TypefaceStyle.Normal);
            id.SetTypeface(font, TypefaceStyle.Normal);
            code.SetTypeface(font, TypefaceStyle.Normal);
            monaghese.SetTypeface(font, TypefaceStyle.Normal);
            title.SetTypeface(font, TypefaceStyle.Normal);
            descagahi.SetTypeface(font, TypefaceStyle.Normal);
            price.SetTypeface(font, TypefaceStyle.Normal);
            pricetazmin.SetTypeface(font, TypefaceStyle.Normal);
            dateenteshar.SetTypeface(font, TypefaceStyle.Normal);
            asnad.SetTypeface(font, TypefaceStyle.Normal);
            osatan.SetTypeface(font, TypefaceStyle.Normal);
            resane.SetTypeface(font, TypefaceStyle.Normal);
            tell.SetTypeface(font, TypefaceStyle.Normal);
            address.SetTypeface(font, TypefaceStyle.Normal);
            desc.SetTypeface(font, TypefaceStyle.Normal);
            zip.SetTypeface(font, TypefaceStyle.Normal);
            btnpic.SetTypeface(font, TypefaceStyle.Normal);
            btnzip.SetTypeface(font, TypefaceStyle.Normal);


            favModel = new FavModel();

            string sid = Intent.GetStringExtra("id");
            int CurrentType = Intent.GetIntExtra("type", 0);

            // The icon is set from the extra right away so it is correct while the detail loads;
            // GetDetailInfo may change it later.
            IsFav = Intent.GetIntExtra("fav", 0) == 1;
            if (IsFav)
                picfav.SetImageResource(Resource.Drawable.fav);
            else
                picfav.SetImageResource(Resource.Drawable.unfav);
            // Returns as soon as the background fetch has started, so the caption switch below
            // runs before the detail arrives.
            GetDetailInfo(sid, CurrentType);

            // The same "type" extra is read again, here as MType. Only mozayede and monaghese get
            // their own caption; any other value falls to the default caption.
            MType type = (MType)Intent.GetIntExtra("type", 0);
            string labelText = "";
            switch (type)
            {
                case MType.mozayede:
                    labelText = "مزایده گذار :"; break;
                case MType.monaghese:
                    labelText = "مناقصه گذار :"; break;
                default:
                    labelText = "استعلام گذار :"; break;
            }
            lbltype.Text = labelText;
        }

        /// <summary>
        /// Confirms with a dialog, then adds or removes the notice depending on IsFav; the negative
        /// button does nothing. The type is read from the Intent again rather than kept from
        /// OnCreate.
        /// </summary>
        private void Fav_Click(object sender, EventArgs e)
        {
            MType CurrentType = (MType)Intent.GetIntExtra("type", 0);
            string message = IsFav ? "آیا مایلید آیتم مورد نظر از لیست علاقمندی حذف گردد ؟" : "آیا مایلید آیتم مورد نظر به لیست علاقمندی اضافه گردد ؟";
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetMessage(message);

            alert.SetPositiveButton("موافقم", (s, r) =>
            {
                progressDialog = new ProgressDialog(this);
                progressDialog.Indeterminate = true;
                progressDialog.SetMessage("در حال ثبت ...");
                progressDialog.Show();
                // If the detail has not loaded yet, detailModel is still null at this point and is
                // passed to Add as it is.
                if (!IsFav)
                {
                    favModel.Add(detailModel, CurrentType).ContinueWith(t =>
                    {
                        // A result above zero counts as success. Zero or less leaves IsFav false
                        // and only shows a failure toast.
                        if (t.Result > 0)
                        {
                            IsFav = true;
                            picfav.SetImageResource(Resource.Drawable.fav);
                            Toast.MakeText(this, "عملیات موفقیت آمیز بود", ToastLength.Short).Show();
                        }
                        else
                        {
                            IsFav = false;
                            Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Short).Show();
                        }
                        progressDialog.Dismiss();
                    }, uiScheduler);
                    return;
                }
                else
                {
                    // Before the detail has loaded, the notice is removed by the id it was opened
                    // with.
                    favModel.Delete(detailModel?.irantender_id ?? int.Parse(Intent.GetStringExtra("id")), CurrentType).ContinueWith(t =>
                    {
                        // On a result of zero or less, IsFav is set back to true so it still
                        // matches the icon, which is left unchanged.
                        if (t.Result > 0)
                        {
                            IsFav = false;
                            picfav.SetImageResource(Resource.Drawable.unfav);
                            Toast.MakeText(this, "مناقصه از لیست علاقمندی حذف گردید", ToastLength.Short).Show();
                        }
                        else
                        {
                            IsFav = true;
                            Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Short).Show();
                        }
                        progressDialog.Dismiss();
                    }, uiScheduler);
                }
            });
            alert.SetNegativeButton("مخالفم", (s, r) =>
            {

            });
            alert.Create().Show();

        }

        /// <summary>
        /// Closes the screen with a slide-out animation instead of the default transition.
        /// </summary>
        private void RegisterActivity_Click(object sender, EventArgs e)
        {
            Finish();
            OverridePendingTransition(Android.Resource.Animation.SlideInLeft, Resource.Animation.slide_out_left);
        }

        /// <summary>
        /// Loads the detail on a new thread so the network calls stay off the UI thread, then hands
        /// every view update to RunOnUiThread. The dialog shown here is dismissed on both the
        /// success path and the failure path.
        /// </summary>
        private void GetDetailInfo(string ide, int type)
        {
            progressDialog = new ProgressDialog(this);
            progressDialog.Indeterminate = true;
            progressDialog.SetMessage("منتظر بمانید...");
            progressDialog.Show();

            new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                try
                {
                    MonagheseDetailModel detail = null;
                    // Both monaghese and estelam are loaded from MonaghesatController. Every other
                    // type, including mozayede, comes from MozayedeController.
                    if (type == (int)MType.monaghese || type == (int)MType.estelam)
                    {
                        // int.Parse throws on a null or non-numeric id; the catch below shows
                        // the failure and the screen stays empty.
                        detail = MonaghesatController.Get(int.Parse(ide));
                    }
                    else
                    {
                        detail = MozayedeController.Get(int.Parse(ide));
                    }

                    // The local favourite lookup uses the id returned in the detail, not the id
                    // string from the Intent.
                    favobj = favModel.Get(detail.irantender_id, (MType)type);
                    // The picture is downloaded here, off the UI thread.
                    var bitmap = detail.file_pic_url != "" ? ShareController.GetImageBitmapFromUrl(detail.file_pic_url) : null;


                    RunOnUiThread(() =>
                    {
                        // detailModel is assigned on the UI thread so the favourite handlers, which
                        // also run there, see a fully loaded model.
                        detailModel = detail;

                        progressDialog.Dismiss();
                        id.Text = detail.irantender_id.ToString();
                        code.Text = detail.code;
                        descagahi.Text = detail.comment;
                        monaghese.Text = detail.company;
                        title.Text = detail.title;
                        price.Text = detail.baravord;
                        pricetazmin.Text = detail.tazmin;
                        dateenteshar.Text = detail.date;
                        asnad.Text = detail.date_asnad;
                        osatan.Text = detail.province;
                        // province_id values above 31 are labelled as a country instead of a
                        // province; an empty or non-numeric value is labelled a province.
                        lbl9.Text = int.TryParse(detail.province_id, out int provinceId) && provinceId > 31 ? "کشور :" : "استان :";
                        resane.Text = detail.rasaneh;
                        tell.Text = detail.tel;
                        address.Text = detail.address;
                        desc.Text = detail.disc;
                        // When there is no stored user or no token, the local favourite record or
                        // the "fav" extra decides the state. When both a user record and a token
                        // exist, the state taken from the extra is kept and only the icon is
                        // redrawn.
                        if (new UserModel().Get() == null || string.IsNullOrEmpty(ShareController.Token))
                        {
                            IsFav = (favobj != null || Intent.GetIntExtra("fav", 0) == 1);
                            if (IsFav)
                                picfav.SetImageResource(Resource.Drawable.fav);
                            else
                                picfav.SetImageResource(Resource.Drawable.unfav);
                        }
                        else
                        {
                            if (IsFav)
                                picfav.SetImageResource(Resource.Drawable.fav);
                            else
                                picfav.SetImageResource(Resource.Drawable.unfav);
                        }


                        // Handlers are attached here with +=. This callback runs once per activity
                        // because GetDetailInfo is called only from OnCreate, so each click
                        // handler is wired once.
                        if (detail.file_pic_url != "")
                        {
                            picurl = detail.file_pic_url;
                            pic.SetImageBitmap(bitmap);
                            pic.Click += Pic_Click;
                        }



                        // For example, an empty file_asnad_url leaves zip hidden and without a
                        // handler. A non-empty one shows zip with a fixed caption and stores the
                        // URL for Zip_Click.
                        zip.Visibility = detail.file_asnad_url == "" ?
                            ViewStates.Invisible : ViewStates.Visible;

                        if (detail.file_asnad_url != "")
                        {
                            zip.Text = "دریافت اسناد";
                            zipurl = detail.file_asnad_url;
                            zip.Click += Zip_Click;
                        }


                        // These two buttons take their captions from the detail, unlike zip, whose
                        // caption is fixed.
                        btnpic.Visibility = detail.pic_btn_link == "" ?
                            ViewStates.Invisible : ViewStates.Visible;
                        btnzip.Visibility = detail.asnad_btn_link == "" ?
                            ViewStates.Invisible : ViewStates.Visible;


                        if (detail.pic_btn_link != "")
                        {
                            btnpic.Text = detail.pic_btn_text;
                            piclink = detail.pic_btn_link;
                            btnpic.Click += Btnpic_Click;
                        }
                        if (detail.asnad_btn_link != "")
                        {
                            btnzip.Text = detail.asnad_btn_text;
                            ziplink = detail.asnad_btn_link;
                            btnzip.Click += Btnzip_Click;
                        }



                    });
                }
                catch (Exception)
                {
                    // This catch covers only the work on the loading thread, such as a non-numeric
                    // id, a failed fetch or a null detail. Exceptions inside the UI callback above
                    // happen later on the UI thread, outside this try.
                    RunOnUiThread(() =>
                    {
                        progressDialog.Dismiss();
                        Toast.MakeText(this, "عملیات با شکست مواجه شد", ToastLength.Short).Show();
                    });
                }
            })).Start();
        }

        /// <summary>
        /// Opens the documents file URL in IFreamActivity, passed as the "Url" extra.
        /// </summary>
        private void Zip_Click(object sender, EventArgs e)
        {
            if (zipurl == "")
                return;
            Intent it = new Intent(this, typeof(IFreamActivity));
            it.PutExtra("Url", zipurl);
            this.StartActivity(it);
        }

        private void Btnzip_Click(object sender, EventArgs e)
        {
            if (ziplink == "")
                return;
            Intent it = new Intent(this, typeof(IFreamActivity));
            it.PutExtra("Url", ziplink);
            this.StartActivity(it);
        }

        /// <summary>
        /// A link that contains "register" anywhere opens RegisterActivity, and the link itself is
        /// not passed on. Any other link opens in IFreamActivity.
        /// </summary>
        private void Btnpic_Click(object sender, EventArgs e)
        {
            if (piclink == "")
                return;

            Intent it;
            if (piclink.Contains("register"))
            {
                it = new Intent(this, typeof(RegisterActivity));
                this.StartActivity(it);
            }
            else
            {
                var uri = Android.Net.Uri.Parse(piclink);
                it = new Intent(this, typeof(IFreamActivity));
                it.PutExtra("Url", piclink);
                this.StartActivity(it);
            }


        }

        /// <summary>
        /// Opens the picture URL in IFreamActivity. This handler is attached only when the detail
        /// had a picture URL.
        /// </summary>
        private void Pic_Click(object sender, EventArgs e)
        {
            if (picurl == "")
                return;
            Intent it = new Intent(this, typeof(IFreamActivity));
            it.PutExtra("Url", picurl);
            this.StartActivity(it);
        }
    }
}
