/*
 * Shows a static about screen under a custom action bar whose title uses a font loaded from the
 * app assets. The custom back image and the back text both go to one handler, and
 * OnOptionsItemSelected treats the platform up button the same way. Each of these exits finishes
 * the activity and plays the same pair of slide animations.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;

namespace Melralor.ir
{
    [Activity(Label = "درباره ما", ScreenOrientation=ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class AboutMeActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // The typeface is created from the asset file each time the activity is created, and
            // only the title view below uses it.
            var myfont = Typeface.CreateFromAsset(Assets, "fonts/BYekan.ttf");

            base.OnCreate(bundle);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            // The custom view lookups below search the view inflated by SetCustomView, not this
            // content layout.
            SetContentView(Resource.Layout.AboutMeView);
            ActionBar.SetDisplayShowCustomEnabled(true);
            // Turning off the built-in title and home icon leaves only the custom view, which
            // supplies its own back controls.
            ActionBar.SetDisplayShowTitleEnabled(false);
            ActionBar.SetDisplayShowHomeEnabled(false);
            ActionBar.SetCustomView(Resource.Layout.CustomActionBarView);
            ActionBar.CustomView.FindViewById<ImageView>(Resource.Id.btnBack).Click += RegisterActivity_Click;
            ActionBar.CustomView.FindViewById<TextView>(Resource.Id.TxtBtnBack).Click += RegisterActivity_Click;
            var ActionBarText = ActionBar.CustomView.FindViewById<TextView>(Resource.Id.ActionBarText);
            ActionBarText.Text = "درباره ما";
            ActionBarText.SetTypeface(myfont, TypefaceStyle.Normal);
        }
        private void RegisterActivity_Click(object sender, EventArgs e)
        {
            // OverridePendingTransition is called right after Finish, so the slide animations
            // replace the default exit transition for this finish.
            Finish();
            OverridePendingTransition(Resource.Animation.slideleft, Resource.Animation.slideright);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            // Android.Resource.Id.Home is the platform id of the home/up button, so this handles the up
            // arrow the same way as the custom back button.
            if (id == Android.Resource.Id.Home)
            {
                Finish();
                OverridePendingTransition(Resource.Animation.slideleft, Resource.Animation.slideright);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
