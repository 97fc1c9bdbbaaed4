using System;
using System.Collections.Generic;
using Melralor.ir.ir.melralor.www;
using Android.Graphics;
using Melralor.ir.Model;
using Newtonsoft.Json;
using Android.Widget;
using Android.Content;
using Android.App;
using Android.OS;
using System.Threading;

namespace Melralor.ir.Controller
{
    /// <summary>
    /// Process-wide state. Login fills the session fields and GetAllDoc fills the server settings.
    /// </summary>
    public class ShareController
    {
        static public string UserName = "";
        static public string Password = "";
        static public string Token = "";
        static public string CountPackage = "";
        static public bool CanUpdateCat = true;
        static public string TodayAgahiCount = "";
        static public string AsnadLogin = "";
        static public string AsnadLogout = "";
        static public string NamayeshgahLink = "";
        static public string OnlinePaymentLink = "";
        static public string ForignMonagheseCategoryID = "";
        static public string SoftareDownloadLink = "";
        static public string SoftwareChangeLog = "";



        public static int ConvertPixelsToDp(float pixelValue)
        {
            // Divides by the display density and truncates. At density 2.0, 300 px gives 150 dp,
            // and 301 px also gives 150.
            int dp = (int)((pixelValue) / Android.Content.Res.Resources.System.DisplayMetrics.Density);
            return dp;
        }
        public static Bitmap GetImageBitmapFromUrl(string url)
        {
            Bitmap imageBitmap = null;

            using (var webClient = new System.Net.WebClient())
            {
                var imageBytes = webClient.DownloadData(url);
                if (imageBytes != null && imageBytes.Length > 0)
                {
                    imageBitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                }
            }

            return imageBitmap;
        }
        public static List<MyPackage> PackageList()
        {
            var ftp = new TenderAppMobileServiceService();
            return JsonConvert.DeserializeObject<List<MyPackage>>(ftp.RegisterPackageList());
        }

        /// <summary>
        /// Reads a positional string array. Indexes 0 to 7 and 9 are used; index 8 is not read. A
        /// parse failure or a short array returns 0, with _Version at 1 and UpdateLink empty.
        /// Fields assigned before the failure keep their new values.
        /// </summary>
        public static int GetAllDoc(out int _Version, out string UpdateLink)
        {
            _Version = 1;
            UpdateLink = "";
            try
            {
                var ftp = new TenderAppMobileServiceService();
                var TMP = JsonConvert.DeserializeObject<List<string>>(ftp.OnlineDataVersion8());

                TodayAgahiCount = TMP[0];
                AsnadLogin = TMP[1];
                AsnadLogout = TMP[2];
                NamayeshgahLink = TMP[3];
                OnlinePaymentLink = TMP[4];
                ForignMonagheseCategoryID = TMP[5];
                _Version = int.Parse(TMP[6]);
                UpdateLink = TMP[7];
                CanUpdateCat = bool.Parse(TMP[9]);

                // The return value is index 0, today's count, parsed as an int.
                return int.Parse(TMP[0]);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        public static List<CountryModel> CountryList()
        {
            try
            {
                var ftp = new TenderAppMobileServiceService();
                return JsonConvert.DeserializeObject<List<CountryModel>>(ftp.CountryUnitedList());
            }
            catch (Exception)
            {
                return new List<CountryModel>();
            }
        }
        /// <summary>
        /// Sends the number only while the local SoftModel store reports no records. After a
        /// successful Add, later calls skip the send. This runs on a background thread and swallows
        /// every error, so a failed send is tried again on the next call.
        /// </summary>
        public static void CheckNumber(string Numebr)
        {
            if (string.IsNullOrEmpty(Numebr))
            {
                return;
            }

            SoftModel SoftModel = new SoftModel();
            int count = 0;

            var ThreadSentDevice = new Thread(() =>
            {
                try
                {
                    count = SoftModel.GetAll().Result;

                    if (count <= 0)
                    {
                        var ftp = new TenderAppMobileServiceService();
                        ftp.SetMobileNumber(Numebr, Android.OS.Build.Model, Android.OS.Build.VERSION.Release);
                        var Count = SoftModel.Add().Result;
                    }
                }
                catch (Exception)
                {

                }
            });

            ThreadSentDevice.Start();
        }
        /// <summary>
        /// Response array: [0] is a status and package count, [1] the message, [2] the username. A
        /// status of 1 or more means success. Then [1] also becomes the token and [0] becomes
        /// CountPackage. Any exception returns 0.
        /// </summary>
        public static int Login(string U, string P, out string message, out string Token, out string username)
        {
            message = "";
            Token = "";
            username = "";
            try
            {
                var ftp = new TenderAppMobileServiceService();
                var TMP = JsonConvert.DeserializeObject<List<string>>(ftp.UserLogin(U, P));
                message = TMP[1];
                username = TMP[2];
                if (int.Parse(TMP[0]) >= 1)
                { Token = ShareController.Token = TMP[1]; CountPackage = TMP[0]; }
                return int.Parse(TMP[0]);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
