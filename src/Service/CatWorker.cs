/*
 * Each time Work runs, it may post one notification a day with counts of notices in favourite
 * categories. It runs only from 15:00 on days that are not Friday. For a remembered logged-in user
 * the counts come from the service by user name. Otherwise they come from categories saved locally
 * in FavCategory, and with none saved nothing is shown. The last shown day and a shown flag are
 * kept in the SettingPreferences shared preferences, so they survive restarts. Every error in a
 * run is swallowed, and the next run simply tries again.
 */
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
        /// Day of the last shown notification, kept as text under the Date key. A missing or
        /// unparsable value reads as one day before now, so a first run does not count as already
        /// notified today.
        /// </summary>
        public DateTime LastSeen
        {
            get
            {
                try
                {
                    var preferences =
                        Android.App.Application.Context.GetSharedPreferences("SettingPreferences",
                            FileCreationMode.Private);
                    var s = preferences.GetString("Date", null);
                    return DateTime.Parse(s);
                }
                catch
                {
                    return DateTime.Now.AddDays(-1);
                }
            }
            set
            {
                var preferences =
                    Android.App.Application.Context.GetSharedPreferences("SettingPreferences", FileCreationMode.Private);
                var editor = preferences.Edit();
                editor.PutString("Date", value.ToString());
                editor.Commit();
            }
        }

        public Context Context { get; set; }
        public BaseDb Database { get; set; }

        /// <summary>
        /// Stored as text, and bool.Parse throws when nothing is stored yet. In Work it is read
        /// only after LastSeen matches today's date.
        /// </summary>
        public bool _ShowNotify
        {
            get
            {
                var preferences =
                    Android.App.Application.Context.GetSharedPreferences("SettingPreferences",
                        FileCreationMode.Private);
                var s = preferences.GetString("_ShowNotify", null);
                return bool.Parse(s);
            }
            set
            {
                var preferences =
                    Android.App.Application.Context.GetSharedPreferences("SettingPreferences", FileCreationMode.Private);
                var editor = preferences.Edit();
                editor.PutString("_ShowNotify", value.ToString());
                editor.Commit();
            }
        }

        /// <summary>
        /// The Context is kept for building and posting the notification. Each worker opens its own
        /// BaseDb connection.
        /// </summary>
        public CatWorker(Context Context) : base(120)
        {
            this.Context = Context;
            Database = new BaseDb();
        }

        protected override void Work()
        {
            try
            {
                if (PersianDate.GetWeek(DateTime.Now) == DayOfWeek.Friday)
                    return;

                // r is from 1 to 14 and is drawn again on every run. From 16:00 on, a run passes
                // only when the minute is at least r, while during hour 15 every minute passes.
                // For example, r = 7 makes 16:05 return and 16:07 go on.
                var r = new Random().Next(1, 15);

                if (DateTime.Now.Hour < 15)
                    return;

                if (DateTime.Now.Hour > 15)
                    if (DateTime.Now.Minute < r)
                        return;

                // Skips when a notification was already shown on today's calendar date. Year,
                // month and day are compared, not a 24-hour span.
                if (LastSeen.Year == DateTime.Now.Year)
                    if (LastSeen.Month == DateTime.Now.Month)
                        if (LastSeen.Day == DateTime.Now.Day && _ShowNotify) return;

                var service = new TenderAppMobileServiceService();
                var userModel = new UserModel();
                var user = userModel.Get();
                var str = "";
                // A missing or not-remembered user is counted from locally saved categories. Only
                // a remembered user is counted on the server.
                if (user == null)
                {
                    str = GetCountNoLogin(service);
                }
                else
                {
                    if (!user.RememberMe)
                        str = GetCountNoLogin(service);
                    else
                        str = GetCountForLogin(service, user);
                }
                // An empty string means no saved categories, so nothing is shown and LastSeen
                // stays unchanged, letting a later run try again.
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

        /// <summary>
        /// The user name is sent to the service and also appended after an underscore to the text.
        /// Unlike the no-login text, each count here goes on its own line.
        /// </summary>
        private static string GetCountForLogin(TenderAppMobileServiceService service, User user)
        {
            var counts = JsonConvert.DeserializeObject<FavoriteTotalCount>(service.AllFavoriteTotalCountOfUser(user?.UserName ?? ""));
            return
                "مناقصات:" + counts.monaghese + "\n" +
                " مزایدات:" + counts.mozayede + " \n" +
                "استعلام بها:" + counts.estelam +
                "_" + user.UserName;
        }

        /// <summary>
        /// Builds six comma-joined CatId lists, main and sub for each Type. Type 1 goes to mozayede, 0
        /// to monaghese and 2 to estelam. An example: ids 4 and 9 give "4,9", and a list with no matches stays
        /// "".
        /// </summary>
        private string GetCountNoLogin(TenderAppMobileServiceService service)
        {
            // Rows whose Type matches none of the three MType values are ignored, and an empty
            // table returns "".
            var Favs = Database.GetConnection().Table<FavCategory>().ToListAsync().Result;
            if (Favs.Count > 0)
            {
                var mozayede = Favs.Where(c => c.Type == (int)MType.mozayede);
                var monaghese = Favs.Where(c => c.Type == (int)MType.monaghese);
                var estelam = Favs.Where(c => c.Type == (int)MType.estelam);
                var mozayede_main = "";
                foreach (var f in mozayede.Where(c => !c.IsSub))
                {
                    mozayede_main += f.CatId + ",";
                }
                if (mozayede_main != "")
                {
                    mozayede_main = mozayede_main.Remove(mozayede_main.Length - 1);
                }

                var mozayede_sub = "";
                foreach (var f in mozayede.Where(c => c.IsSub))
                {
                    mozayede_sub += f.CatId + ",";
                }
                if (mozayede_sub != "")
                {
                    mozayede_sub = mozayede_sub.Remove(mozayede_sub.Length - 1);
                }

                var monaghese_main = "";
                foreach (var f in monaghese.Where(c => !c.IsSub))
                {
                    monaghese_main += f.CatId + ",";
                }
                if (monaghese_main != "")
                {
                    monaghese_main = monaghese_main.Remove(monaghese_main.Length - 1);
                }

                var monaghese_sub = "";
                foreach (var f in monaghese.Where(c => c.IsSub))
                {
                    monaghese_sub += f.CatId + ",";
                }
                if (monaghese_sub != "")
                {
                    monaghese_sub = monaghese_sub.Remove(monaghese_sub.Length - 1);
                }

                var estelam_main = "";
                foreach (var f in estelam.Where(c => !c.IsSub))
                {
                    estelam_main += f.CatId + ",";
                }
                if (estelam_main != "")
                {
                    estelam_main = estelam_main.Remove(estelam_main.Length - 1);
                }

                var estelam_sub = "";
                foreach (var f in estelam.Where(c => c.IsSub))
                {
                    estelam_sub += f.CatId + ",";
                }
                if (estelam_sub != "")
                {
                    estelam_sub = estelam_sub.Remove(estelam_sub.Length - 1);
                }

                // The argument order is monaghese before mozayede, so Type 0 lists fill the first two
                // parameters.
                var counts = JsonConvert.DeserializeObject<FavoriteTotalCount>(service.MonagheseMozayedehEstelamFavoriteTotalCount(monaghese_main, monaghese_sub, 
                    mozayede_main, mozayede_sub, estelam_main, estelam_sub));

                // The three counts share one line here. Fields missing from the service JSON stay
                // 0.
                return "مناقصات:" + counts.monaghese + " مزایدات:" + counts.mozayede + " استعلام بها:" + counts.estelam;
            }
            return "";
        }

        /// <summary>
        /// Tapping opens the monaghese favourite list in a new task, clearing any existing activity
        /// stack.
        /// </summary>
        private void ShowNotify(Context Context, string text)
        {    
            var notIntent = FavReshte_Activity.CreateIntent(Context, MType.monaghese);
            notIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop | ActivityFlags.ClearTask);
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
            // The notification id is always 0, so each new notice replaces the previous one.
            notificationManager.Notify(0, notification);
        }

        /// <summary>
        /// Shape of the count JSON returned by both service calls. Json.NET matches these
        /// lower-case property names.
        /// </summary>
        public class FavoriteTotalCount
        {
            public int monaghese { get; set; }
            public int mozayede { get; set; }
            public int estelam { get; set; }
        }
    }
}
