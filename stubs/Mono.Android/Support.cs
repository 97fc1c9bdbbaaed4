// Stand-in for the Android support library (Xamarin.Android.Support.v4): the drawer the app uses.
using Android.App;
using Android.Support.V4.Widget;

namespace Android.Support.V4.Widget
{
    // Drawers start closed, and the app only ever closes them.
    public class DrawerLayout : Android.Views.ViewGroup
    {
        public void CloseDrawer(Android.Views.View drawerView) { }
    }
}

namespace Android.Support.V4.App
{
    public class ActionBarDrawerToggle
    {
        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes) { }

        public virtual void OnDrawerOpened(Android.Views.View drawerView) { }
        public virtual void OnDrawerClosed(Android.Views.View drawerView) { }
        public virtual void OnDrawerSlide(Android.Views.View drawerView, float slideOffset) { }
    }
}
