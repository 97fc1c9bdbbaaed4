/*
 * Shows the second-level menu for one listing kind (MType) chosen on the main screen. CreateIntent
 * stores the kind in the launching Intent. OnCreate reads it back into the Type property, and
 * LoadContent restyles two buttons to match it. Each button handler then forwards Type to the next
 * screen, either through that screen's CreateIntent, as a FavListActivity extra, or through a
 * switch that picks one of three search activities. OnCreate must therefore set Type before any
 * click arrives.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Android.Graphics;
using Android.Views;
using Android.Util;
using Melralor.ir.Model;

namespace Melralor.ir
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class JanebiActivity : Activity
    {
        /// <summary>
        /// Extra key shared by CreateIntent and OnCreate. Both must use the same string, or the
        /// kind is lost and OnCreate reads the default 0 instead.
        /// </summary>
        private const String __Type = "Type";

        #region Constructor
        public MType Type { get; set; }

        /// <summary>
        /// Launch this activity through this method so the extra is written under the key and in
        /// the Box.Save form that OnCreate's Box.Load reads back.
        /// </summary>
        public static Intent CreateIntent(Context c, MType Type)
        {
            var intent = new Intent(c, typeof(JanebiActivity));
            intent.PutExtra(__Type, Box.Save(Type));
            return intent;
        }
        #endregion

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Window.RequestFeature(WindowFeatures.NoTitle);

            SetContentView(Resource.Layout.Janebi);
            // The extra is read as an int with a default of 0, so an Intent not built by
            // CreateIntent yields whatever Box.Load makes of 0.
            this.Type = Box.Load<MType>(Intent.GetIntExtra(__Type, 0));
            LoadContent(this.Type);

            Button BtnfavReshte = FindViewById<Button>(Resource.Id.Btnfavreshte);
            Button BtnSearch = FindViewById<Button>(Resource.Id.Btnsearch);

            Button BtnSearchCountry = FindViewById<Button>(Resource.Id.BtnsearchCountry);
            Button BtnSearchReshte = FindViewById<Button>(Resource.Id.BtnsearchReshte);
            Button BtnSearchBargozarKonnade = FindViewById<Button>(Resource.Id.BtnsearchBargozarKonnade);
            Button BtnSearchMohlat = FindViewById<Button>(Resource.Id.BtnsearchMohlat);
            Button Btnback = FindViewById<Button>(Resource.Id.Btnback);

            BtnfavReshte.Click += Btnfavreshte_Click;
            BtnSearch.Click += Btnsearch_Click;
            BtnSearchCountry.Click += BtnsearchCountry_Click;
            BtnSearchReshte.Click += BtnsearchReshte_Click;
            BtnSearchBargozarKonnade.Click += BtnsearchBargozarKonnade_Click;
            BtnSearchMohlat.Click += BtnsearchMohlat_Click;
            Btnback.Click += Btnback_Click;
            // The font is applied only to the BtnsearchCategory text view, not to the buttons
            // above.
            Typeface tf = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");

            TextView BtnsearchCategory = FindViewById<TextView>(Resource.Id.BtnsearchCategory);
            BtnsearchCategory.SetTypeface(tf, TypefaceStyle.Normal);
        }

        void BtnsearchMohlat_Click(object sender, EventArgs e)
        {
            StartActivity(Melralor.ir.Activites.SearchByMohlat_Activity.CreateIntent(this, Type));
        }

        void Btnback_Click(object sender, EventArgs e)
        {
            StartActivity(new Intent(this, typeof(MainActivity)));
        }

        void BtnsearchBargozarKonnade_Click(object sender, EventArgs e)
        {
            StartActivity(Melralor.ir.Activites.SearchByBargozarkonande_Activity.CreateIntent(this, Type));
        }

        void BtnsearchReshte_Click(object sender, EventArgs e)
        {
            StartActivity(Melralor.ir.Activites.SearchByReshte_Activity.CreateIntent(this, Type,null));
        }

        void BtnsearchCountry_Click(object sender, EventArgs e)
        {
            StartActivity(Melralor.ir.Activites.SearchByCountry_Activity.CreateIntent(this, Type));
        }

        void Btnsearch_Click(object sender, EventArgs e)
        {
            // Only the three known kinds open a search screen. Any other value starts nothing, yet
            // the transition below still runs.
            switch (this.Type)
            {
                case MType.monaghese:
                    StartActivity(typeof(SearchMonaghesatActivity));
                break;
                case MType.mozayede:
                    StartActivity(typeof(SearchMozayedeActivity));
                break;
                case MType.estelam:
                    StartActivity(typeof(SearchEstelamActivity));
                break;
            }
            OverridePendingTransition(Resource.Animation.hold, Resource.Animation.left_out);
        }

        void Btnfavreshte_Click(object sender, EventArgs e)
        {
            StartActivity(Melralor.ir.Activites.FavReshte_Activity.CreateIntent(this, Type));
        }

        /// <summary>
        /// Wires the two kind-specific buttons and swaps their backgrounds. For a kind outside the
        /// three cases, the layout's own backgrounds stay. It is called once from OnCreate after
        /// SetContentView, because FindViewById needs the inflated layout.
        /// </summary>
        private void LoadContent(MType type)
        {
            Button btnmonaghesat = FindViewById<Button>(Resource.Id.Btnmonaghesat);
            Button btntoday = FindViewById<Button>(Resource.Id.Btntoday);

            btnmonaghesat.Click += Btnmonaghesat_Click;
            btntoday.Click += Btntoday_Click;

            switch (type)
            {
                case MType.monaghese:
                    btnmonaghesat.SetBackgroundResource(Resource.Drawable.MonaghasatButton);
                    btntoday.SetBackgroundResource(Resource.Drawable.JabMonaghsatFarda);
                    break;
                case MType.mozayede:
                    btnmonaghesat.SetBackgroundResource(Resource.Drawable.MozayedatButton);
                    btntoday.SetBackgroundResource(Resource.Drawable.JamMozayedatFardab);
                    break;
                case MType.estelam:
                    btnmonaghesat.SetBackgroundResource(Resource.Drawable.estelamatBtn);
                    btntoday.SetBackgroundResource(Resource.Drawable.JamEstelamatFarda);
                    break;
            }
        }

        void Btntoday_Click(object sender, EventArgs e)
        {
            // The search-by-today screen receives the same Type this menu was opened with.
            StartActivity(Melralor.ir.Activites.SearchByToday_Activity.CreateIntent(this,Type));
            switch (this.Type)
            {
                case MType.monaghese:
                break;
                case MType.mozayede:
                break;
                case MType.estelam:
                break;
            }

        }

        void Btnmonaghesat_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(this,typeof(FavListActivity));
            // The kind is sent as the string form of its underlying int rather than as an int
            // extra, in the same format MainActivity's favourite-list handlers use.
            intent.PutExtra("type", ((int)Type).ToString());
            StartActivity(intent);
        }
    }
}
