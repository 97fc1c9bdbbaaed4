/*
 * Launcher screen that creates the local database tables, starts RefresherService, and then opens
 * MainActivity. It is declared NoHistory, so the system drops it from the back stack once it is
 * left.
 */
using System.Threading;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Melralor.ir;
using Melralor.ir.Model;
using Melralor.ir.Service;

namespace Melralor.ir.Alarm
{
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true,ScreenOrientation =ScreenOrientation.Portrait)]
    public class SplashActivity : Activity
    {
        public static bool FromMain = false;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Blocks the UI thread for 150 ms before any setup runs.
            Thread.Sleep(150);
            // Static flag set on every launch; nothing in this class clears it.
            FromMain = true;
            var db = new BaseDb();
            db.CreateTables();
            StartService(new Intent(this, typeof(RefresherService)));
            StartActivity(typeof(MainActivity));

        }
    }
}
