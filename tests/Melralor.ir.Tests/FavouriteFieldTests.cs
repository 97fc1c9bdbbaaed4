/*
 * Tests for favourite fields (categories): starring them in the search-by-field screen, the
 * favourite fields list with today's counts, and the daily notification. The daily-notification
 * tests run Device.exe as a separate process under faketime, through RunAt. Calls that share one
 * NewHome folder keep the app's saved state from run to run, so a favourite added in one run still
 * counts in later runs at other clock times.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Melralor.ir.Tests
{
    public class FavouriteFieldTests : AppTest
    {
        /// <summary>
        /// Child 0 of group 0, the "همه زیرگروه ها" row of the first category, so starring it
        /// covers that whole category.
        /// </summary>
        const string Star = "click expandableListView1[0/0].BtnFavSubItem";
        /// <summary>
        /// The trailing space separates the title from the quoted body that each assertion appends.
        /// </summary>
        const string Posted = "notification \"رشته های مورد علاقه امروز\" ";
        /// <summary>
        /// The embedded newlines make this one argument expand to four commands in RunAt's input,
        /// ending by confirming the add dialog.
        /// </summary>
        const string AddFavourite = "click Btnmonaghesat\nclick BtnsearchReshte\n" + Star + "\ndialog positive";

        /// <summary>Runs Device.exe with HOME at home under faketime at the given time, feeding the commands; returns its output.</summary>
        string RunAt(string home, string time, params string[] commands)
        {
            // The commands are written up front and stdin is closed, so Device.exe reads to the
            // end and exits. Output is read to the end before WaitForExit so the child cannot
            // block on a full output pipe.
            var start = new ProcessStartInfo("faketime", "\"" + time + "\" mono Device.exe")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = System.Text.Encoding.UTF8,
            };
            start.EnvironmentVariables["HOME"] = home;
            // Each process gets this test's service address, since it does not inherit the value
            // AppTest sets in this process.
            start.EnvironmentVariables["TENDERAPP_URL"] = Service.Url;
            using (var p = Process.Start(start))
            {
                p.StandardInput.Write(string.Join("\n", commands) + "\n");
                p.StandardInput.Close();
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// A unique folder for each test, so runs within one test share state but tests do not.
        /// </summary>
        static string NewHome() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "fav-" + Guid.NewGuid().ToString("N"))).FullName;

        [Fact]
        public void ByFieldStarsFieldsAndOpensTheirNotices()
        {
            Launch();
            Do("click Btnmonaghesat");
            var s = Do("click BtnsearchReshte");
            Assert.Contains("expandableListView1[1].LblCategoryItem TextView \"رایانه و شبکه\"", s);
            Assert.Contains("expandableListView1[1/0].TxtSubCategoryItem TextView \"همه زیرگروه ها\"", s);
            Assert.Contains("expandableListView1[1/2].TxtSubCategoryItem TextView \"نرم افزار\"", s);
            Assert.Contains("dialog \"آیا مایلید دسته مورد نظر به لیست علاقمندی اضافه گردد ؟\"", Do(Star));
            // The trailing newline makes this match star2 exactly and not the prefix of star23,
            // which appears once the star is removed again.
            Assert.Contains("expandableListView1[0/0].BtnFavSubItem ImageButton \"\" image=star2\n", Do("dialog positive"));
            Assert.Contains("dialog \"آیا مایلید دسته مورد نظر از لیست علاقمندی حذف گردد ؟\"", Do(Star));
            Assert.Contains("expandableListView1[0/0].BtnFavSubItem ImageButton \"\" image=star23", Do("dialog positive"));
            s = Do("click expandableListView1[1/2].TxtSubCategoryItem");
            Assert.Contains("--- MonaghestatActivity ---", s);
            Assert.Contains("monlist[1].txtTitle TextView \"طراحی سامانه شهر هوشمند\"", s);
            // The field opened above lists just one notice, so no row at index 2 exists.
            Assert.DoesNotContain("monlist[2]", s);
            Do("back");
            Assert.Contains("monlist[5].txtTitle TextView \"خرید لوله و اتصالات آبرسانی\"", Do("click expandableListView1[0/0].TxtSubCategoryItem"));
        }

        [Fact]
        public void FavouriteFieldsShowTodaysCountsDeleteAndOpenNotices()
        {
            Launch();
            Do("click Btnmonaghesat");
            Do("click Btnfavreshte");
            Assert.Contains("--- SearchByReshte_Activity ---", Do("click btnadd"));
            Do(Star);
            Do("dialog positive");
            Do("click expandableListView1[1/2].BtnFavSubItem");
            Do("dialog positive");
            Do("back");
            Do("back");
            var s = Do("click Btnfavreshte");
            // The first favourite (a whole category) has one notice today and the second (a
            // subcategory) has none.
            Assert.Contains("favlist[0].txttitle TextView \"عمرانی و ساختمانی\"\nfavlist[0].txtcount TextView \"تعداد آگهی امروز : 1\"", s);
            Assert.Contains("favlist[1].txttitle TextView \"نرم افزار\"\nfavlist[1].txtcount TextView \"تعداد آگهی امروز : 0\"", s);
            Assert.Contains("monlist[1].txtTitle TextView \"طراحی سامانه شهر هوشمند\"", Do("item favlist 1"));
            Do("back");
            // Deleting row 0 must shift the remaining favourite up to row 0.
            Assert.Contains("dialog \"آیا مایلید رشته مورد نظر از لیست علاقمندی حذف گردد ؟\"", Do("click favlist[0].btndelete"));
            s = Do("dialog positive");
            Assert.Contains("favlist[0].txttitle TextView \"نرم افزار\"", s);
            Assert.DoesNotContain("favlist[1]", s);
            Assert.Contains("--- JanebiActivity ---", Do("click imgbtnLogo"));
        }

        [Fact]
        public void DailyNotificationAfterThreeNotOnFridayOnceADayWithFavourites()
        {
            var home = NewHome();
            // The wait runs before the favourite is added, so this first run has nothing to
            // report.
            Assert.DoesNotContain("notification", RunAt(home, "2026-12-14 16:30:00", "wait 2", AddFavourite));
            // The same day before three gives no notification.
            Assert.DoesNotContain("notification", RunAt(home, "2026-12-14 14:30:00", "wait 2"));
            // This clock time falls on a Friday at the same hour, which also gives none.
            Assert.DoesNotContain("notification", RunAt(home, "2026-12-18 16:30:00", "wait 2"));
            // The first eligible run posts the counts. The command after the wait leads to the
            // FavReshte_Activity screen.
            var s = RunAt(home, "2026-12-14 16:30:00", "wait 2", "notification");
            Assert.Contains(Posted + "\"مناقصات:1 مزایدات:0 استعلام بها:0\"", s);
            Assert.Contains("--- FavReshte_Activity ---", s);
            // A later hour on the same day stays silent because the notification has already gone
            // out that day.
            Assert.DoesNotContain("notification", RunAt(home, "2026-12-14 17:30:00", "wait 2"));
            Directory.Delete(home, true);
        }

        [Fact]
        public void BootStartsTheDailyCheck()
        {
            var home = NewHome();
            // The favourite is added before the boot command, so the check that boot starts finds
            // it and posts at once.
            var s = RunAt(home, "2026-12-14 16:30:00", AddFavourite, "boot", "wait 2");
            Assert.Contains(Posted + "\"مناقصات:1 مزایدات:0 استعلام بها:0\"", s);
            Directory.Delete(home, true);
        }

        [Fact]
        public void SubscriberFieldsAndDailyTotalsComeFromTheService()
        {
            Service.AddSubscriber("ali", "123", 30);
            var home = NewHome();
            var s = RunAt(home, "2026-12-14 16:30:00", "click Btnlogin", "type UserName ali", "type Pass 123", "click cbRemeber", "click loginBtn",
                "click Btnmonaghesat", "click Btnfavreshte", "click btnadd", Star, "dialog positive", "back", "back", "click Btnfavreshte", "boot", "wait 2");
            Assert.Contains("favlist[0].txttitle TextView \"عمرانی و ساختمانی\"\nfavlist[0].txtcount TextView \"تعداد آگهی امروز : 1\"", s);
            // For a signed-in subscriber the expected text has literal backslash-n pairs between
            // the counts and the user name appended after an underscore, unlike the guest text
            // above.
            Assert.Contains(Posted + "\"مناقصات:1\\n مزایدات:0 \\nاستعلام بها:0_ali\"", s);
            Directory.Delete(home, true);
        }
    }
}
