using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Melralor.ir.Activites;
using Melralor.ir.EClass;
using Melralor.ir.ir.melralor.www;
using Melralor.ir.Model;
using Newtonsoft.Json;

namespace Melralor.ir.Service
{
    public class CatWorker : BaseWorker
    {
        /// <summary>
        /// Stored as DateTime.ToString() text and read back with DateTime.Parse, so both depend on
        /// the device culture. A missing or unparsable value yields yesterday, which lets today's
        /// check pass.
        /// </summary>
        public DateTime LastSeen
        {
            get
            {
                try
                {
                    var Pre =
                        Android.App.Application.Context.GetSharedPreferences("SettingPreferences",
                            FileCreationMode.Private);
                    var s = Pre.GetString("Date", null);
                    return DateTime.Parse(s);
                }
                catch
                {
                    return DateTime.Now.AddDays(-1);
                }
            }
            set
            {
                var Pre =
                    Android.App.Application.Context.GetSharedPreferences("SettingPreferences", FileCreationMode.Private);
                var editor = Pre.Edit();
                editor.PutString("Date", value.ToString());
                editor.Commit();
            }
        }

        public Context Context { get; set; }
        public BaseDb Database { get; set; }

        /// <summary>
        /// Parsed with bool.Parse on every read. Before the first successful notification the key
        /// is missing, Parse throws, and Work's catch swallows it only if this is reached.
        /// </summary>
        public bool _ShowNotify
        {
            get
            {
                var Pre =
                    Android.App.Application.Context.GetSharedPreferences("SettingPreferences",
                        FileCreationMode.Private);
                var s = Pre.GetString("_ShowNotify", null);
                return bool.Parse(s);
            }
            set
            {
                var Pre =
                    Android.App.Application.Context.GetSharedPreferences("SettingPreferences", FileCreationMode.Private);
                var editor = Pre.Edit();
                editor.PutString("_ShowNotify", value.ToString());
                editor.Commit();
            }
        }

        /// <summary>
        /// The base constructor gets 120. This class doesn't show its unit or meaning.
        /// </summary>
        public CatWorker(Context Context) : base(120)
        {
            this.Context = Context;
            Database = new BaseDb();
        }

        /// <summary>
        /// The gates run in this order: Persian-calendar Friday, before 15:00, the random minute
        /// past 16:00, then already shown today. Any exception is swallowed, so a failed fetch just
        /// retries on the next run.
        /// </summary>
        protected override void Work()
        {
            try
            {
                if (PersianDate.GetWeek(DateTime.Now) == DayOfWeek.Friday)
                    return;

                // Drawn fresh on every run, so the minute cutoff moves each time. During hour 15
                // it is never checked; from 16:00 on the run is skipped while the minute is below
                // r, which is 1 to 14.
                var r = new Random().Next(1, 15);

                if (DateTime.Now.Hour < 15)
                    return;

                if (DateTime.Now.Hour > 15)
                    if (DateTime.Now.Minute < r)
                        return;

                // Year, month and day are compared separately, so the same date in any earlier
                // year still counts as not seen today.
                if (LastSeen.Year == DateTime.Now.Year)
                    if (LastSeen.Month == DateTime.Now.Month)
                        if (LastSeen.Day == DateTime.Now.Day && _ShowNotify) return;

                var o = new TenderAppMobileServiceService();
                var userModel = new UserModel();
                var user = userModel.Get();
                var str = "";
                if (user == null)
                {
                    str = GetCountNoLogin(o);
                }
                else
                {
                    // Only a remembered user gets the per-user server count. Everyone else gets
                    // counts built from the local favourites.
                    if (!user.RememberMe)
                        str = GetCountNoLogin(o);
                    else
                        str = GetCountForLogin(o, user);
                }
                // An empty string means there are no local favourites, so nothing is shown and
                // LastSeen stays as is. The run repeats on later runs that pass the time checks.
                if (!string.IsNullOrEmpty(str))
                {
                    ShowNotify(Context, str);
                    LastSeen = DateTime.Now;
                    _ShowNotify = true;
                }
            }
            catch (Exception)
            {
            }
        }

        private static string GetCountForLogin(TenderAppMobileServiceService o, User user)
        {
            // An empty user name is sent when user is null. The user.UserName below is
            // dereferenced without that guard.
            var s = JsonConvert.DeserializeObject<C1>(o.AllFavoriteTotalCountOfUser(user?.UserName ?? ""));
            return
                "مناقصات:" + s.monaghese + "\n" +
                " مزایدات:" + s.mozayede + " \n" +
                "استعلام بها:" + s.estelam +
                "_" + user.UserName;
        }

        /// <summary>
        /// Builds six comma-joined CatId lists, main and sub for each Type. Type 1 goes to mss, 0
        /// to mds and 2 to es. An example: ids 4 and 9 give "4,9", and a list with no matches stays
        /// "".
        /// </summary>
        private string GetCountNoLogin(TenderAppMobileServiceService o)
        {
            // Blocks on the async query with .Result. Zero favourites returns "" and no server
            // call is made.
            var Favs = Database.GetConnection().Table<FavCategory>().ToListAsync().Result;
            if (Favs.Count > 0)
            {
                var ms = Favs.Where(c => c.Type == 1);
                var mds = Favs.Where(c => c.Type == 0);
                var es = Favs.Where(c => c.Type == 2);
                var mss = "";
                foreach (var f in ms.Where(c => !c.IsSub))
                {
                    mss += f.CatId + ",";
                }
                if (mss != "")
                {
                    mss = mss.Remove(mss.Length - 1);
                }

                var mss_sub = "";
                foreach (var f in ms.Where(c => c.IsSub))
                {
                    mss_sub += f.CatId + ",";
                }
                if (mss_sub != "")
                {
                    mss_sub = mss_sub.Remove(mss_sub.Length - 1);
                }

                var mds_f = "";
                foreach (var f in mds.Where(c => !c.IsSub))
                {
                    mds_f += f.CatId + ",";
                }
                if (mds_f != "")
                {
                    mds_f = mds_f.Remove(mds_f.Length - 1);
                }

                var mds_sub = "";
                foreach (var f in mds.Where(c => c.IsSub))
                {
                    mds_sub += f.CatId + ",";
                }
                if (mds_sub != "")
                {
                    mds_sub = mds_sub.Remove(mds_sub.Length - 1);
                }

                var es_main = "";
                foreach (var f in es.Where(c => !c.IsSub))
                {
                    es_main += f.CatId + ",";
                }
                if (es_main != "")
                {
                    es_main = es_main.Remove(es_main.Length - 1);
                }

                var es_sub = "";
                foreach (var f in es.Where(c => c.IsSub))
                {
                    es_sub += f.CatId + ",";
                }
                if (es_sub != "")
                {
                    es_sub = es_sub.Remove(es_sub.Length - 1);
                }

                // The argument order is mds before mss, so Type 0 lists fill the first two
                // parameters.
                var sm = JsonConvert.DeserializeObject<C1>(o.MonagheseMozayedehEstelamFavoriteTotalCount(mds_f, mds_sub, 
                    mss, mss_sub, es_main, es_sub));

                return "مناقصات:" + sm.monaghese + " مزایدات:" + sm.mozayede + " استعلام بها:" + sm.estelam;
            }
            return "";
        }

        private void ShowNotify(Context Context, string text)
        {    
            // Every notification opens the favourites screen with MType.monaghese, whatever counts
            // it shows.
            var notIntent = Activites.FavReshte_Activity.CreateIntent(Context, MType.monaghese);
            notIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop | ActivityFlags.ClearTask);
            // Request code 0 and flags 0 mean a matching earlier PendingIntent is reused as it is.
            var pendingIntent = Android.App.PendingIntent.GetActivity(Context, 0, notIntent, 0);
            var notification =
                new Android.App.Notification.Builder(Context)
                    .SetContentIntent(pendingIntent)
                    .SetContentTitle("رشته های مورد علاقه امروز")
                    .SetContentText(text)
                    .SetDefaults(Android.App.NotificationDefaults.Sound)
                    .SetSmallIcon(Resource.Drawable.icon)
                    .Build();
            var notificationManager =
                Context.GetSystemService(Context.NotificationService) as Android.App.NotificationManager;
            // A fixed id of 0 replaces the previous day's notification instead of stacking.
            notificationManager.Notify(0, notification);
        }

        /// <summary>
        /// The JSON field names must match these lowercase property names for the counts to bind.
        /// </summary>
        public class C1
        {
            public int monaghese { get; set; }
            public int mozayede { get; set; }
            public int estelam { get; set; }
        }
    }
}
