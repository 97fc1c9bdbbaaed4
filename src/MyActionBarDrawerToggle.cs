/*
 * Subclass of the support library ActionBarDrawerToggle that passes its drawer and resource ids
 * straight to the base constructor. Each drawer callback only calls the base method, so it behaves
 * like the base toggle.
 */
using Android.App;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Views;

namespace Melralor.ir
{
    public class MyActionBarDrawerToggle : ActionBarDrawerToggle
    {
        private readonly Activity mActivity;

        /// <summary>
        /// drawerImageRes is the toggle icon, and the two string ids are the content descriptions
        /// the base class uses for the open and closed states.
        /// </summary>
        public MyActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout,
            int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : base(activity, drawerLayout, drawerImageRes, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
            mActivity = activity;
        }

        public override void OnDrawerOpened(View drawerView)
        {
            base.OnDrawerOpened(drawerView);
        }

        public override void OnDrawerClosed(View drawerView)
        {
            base.OnDrawerClosed(drawerView);
        }

        public override void OnDrawerSlide(View drawerView, float slideOffset)
        {
            base.OnDrawerSlide(drawerView, slideOffset);
        }
    }
}
