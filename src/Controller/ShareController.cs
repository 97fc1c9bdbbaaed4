/*
 * Holds app-wide state in public static fields, mainly the login Token and the values GetAllDoc
 * pulls from the service, plus static helpers for service calls, pixel conversion and image
 * download. Login sets Token and CountPackage. Other classes read Token to decide whether a user
 * is signed in. GetAllDoc fills the link and count fields and CanUpdateCat. GetAllDoc, CountryList
 * and Login return 0 or an empty list on failure, while PackageList and GetImageBitmapFromUrl let
 * errors through.
 */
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
            // Divides by the display density and truncates toward zero. For example, 300 pixels at
            // density 2.0 gives 150, and 301 pixels at density 3.0 gives 100.
            return (int)(pixelValue / Android.Content.Res.Resources.System.DisplayMetrics.Density);
        }
        public static Bitmap GetImageBitmapFromUrl(string url)
        {
            Bitmap imageBitmap = null;

            // Blocks until the whole download finishes and lets network errors propagate; an empty
            // body returns null.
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
            var service = new TenderAppMobileServiceService();
            return JsonConvert.DeserializeObject<List<MyPackage>>(service.RegisterPackageList());
        }

        /// <summary>
        /// Reads a positional string array. Indexes 0 to 7 and 9 are used; index 8 is not read. A
        /// parse failure or a short array returns 0, with version at 1 and UpdateLink empty.
        /// Fields assigned before the failure keep their new values.
        /// </summary>
        public static int GetAllDoc(out int version, out string UpdateLink)
        {
            version = 1;
            UpdateLink = "";
            try
            {
                var service = new TenderAppMobileServiceService();
                var result = JsonConvert.DeserializeObject<List<string>>(service.OnlineDataVersion8());

                TodayAgahiCount = result[0];
                AsnadLogin = result[1];
                AsnadLogout = result[2];
                NamayeshgahLink = result[3];
                OnlinePaymentLink = result[4];
                ForignMonagheseCategoryID = result[5];
                version = int.Parse(result[6]);
                UpdateLink = result[7];
                CanUpdateCat = bool.Parse(result[9]);

                // Parses the first element again, now as an int. A non-numeric value there reaches
                // the catch and returns 0 after TodayAgahiCount has already been set.
                return int.Parse(result[0]);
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
                var service = new TenderAppMobileServiceService();
                return JsonConvert.DeserializeObject<List<CountryModel>>(service.CountryUnitedList());
            }
            catch (Exception)
            {
                return new List<CountryModel>();
            }
        }
        public static void CheckNumber(string number)
        {
            if (string.IsNullOrEmpty(number))
            {
                return;
            }

            SoftModel softModel = new SoftModel();
            int count = 0;

            // The lookup and registration run on a background thread, and the method returns at
            // once; count is written only on that thread. The number is sent with the device model
            // and OS release only when the local store reports no record, and softModel.Add is
            // then awaited. Any exception on the thread is swallowed.
            var ThreadSentDevice = new Thread(() =>
            {
                try
                {
                    count = softModel.GetAll().Result;

                    if (count <= 0)
                    {
                        var service = new TenderAppMobileServiceService();
                        service.SetMobileNumber(number, Android.OS.Build.Model, Android.OS.Build.VERSION.Release);
                        softModel.Add().Wait();
                    }
                }
                catch (Exception)
                {

                }
            });

            ThreadSentDevice.Start();
        }
        public static int Login(string user, string pass, out string message, out string Token, out string username)
        {
            message = "";
            Token = "";
            username = "";
            try
            {
                var service = new TenderAppMobileServiceService();
                // Expects a string array of a numeric status, the message and the username. A
                // status of 1 or more means success: element 1 is then also stored as the token,
                // in both the out parameter and the static Token, and element 0 goes to
                // CountPackage. For example, ["3", "x", "u"] returns 3 and sets Token to "x". A
                // short array or a non-numeric status returns 0, with the outs left empty or
                // partly set.
                var result = JsonConvert.DeserializeObject<List<string>>(service.UserLogin(user, pass));
                message = result[1];
                username = result[2];
                if (int.Parse(result[0]) >= 1)
                { Token = ShareController.Token = result[1]; CountPackage = result[0]; }
                return int.Parse(result[0]);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
