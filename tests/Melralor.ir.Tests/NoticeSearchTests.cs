/*
 * Runs every search path of the three notice hubs named in Types and counts the result rows in the
 * returned screen text. A test reaches a hub by clicking its Types button and then a search button
 * on it, and returns with two back commands, so every loop pass starts from the home screen.
 * Several tests then change every entry of Service.Data.Notices so that more than one page
 * qualifies. With ServiceDown they make a page load fail, then check that the same scroll succeeds
 * once the service is back.
 */
using System.Text.RegularExpressions;
using Melralor.ir.Model;
using Xunit;

namespace Melralor.ir.Tests
{
    public class NoticeSearchTests : AppTest
    {
        /// <summary>
        /// Hub buttons in a fixed order; index i lines up with the titles, heads and counts arrays
        /// in each test.
        /// </summary>
        static readonly string[] Types = { "Btnmonaghesat", "Btnmozayedat", "Btnestelam" };

        /// <summary>
        /// Counts list rows by their title view. The two names cover the two row layouts, and "]."
        /// limits the match to indexed list items.
        /// </summary>
        static int Rows(string screen) => Regex.Matches(screen, @"\]\.(txtTitle|MonagheseTitle) TextView").Count;

        /// <summary>
        /// Stores a local favourite titled "t" plus its id with fixed dates, and blocks until the
        /// store finishes.
        /// </summary>
        static void AddFav(int id, MType type) => new FavModel().Add(new MonagheseDetailModel { irantender_id = id, title = "t" + id, date = "1405-09-23", date_asnad = "1405-10-23" }, type).Wait();

        [Fact]
        public void GuestFavouritesAreListedPerTypeDeletedAndOpened()
        {
            Launch();
            AddFav(1001, MType.monaghese);
            AddFav(1002, MType.monaghese);
            AddFav(1021, MType.mozayede);
            AddFav(1029, MType.estelam);
            var titles = new[] { "مناقصات مورد علاقه", "مزایدات مورد علاقه", "استعلام های مورد علاقه" };
            // The loop runs from the last type down to 0, so it ends on the first hub's favourites
            // list, where the delete steps run. Only the earlier passes go back.
            for (int i = 2; i >= 0; i--)
            {
                Do("click " + Types[i]);
                var screen = Do("click Btnmonaghesat");
                Assert.Contains($"ActionBarText TextView \"{titles[i]}\"", screen);
                // Two favourites were added for the first type and one for each of the others.
                Assert.Equal(i == 0 ? 2 : 1, Rows(screen));
                if (i > 0) { Do("back"); Do("back"); }
            }
            Do("click monlist[0].btndelete");
            var after = Do("dialog positive");
            Assert.Contains("toast \"آیتم از لیست علاقمندی حذف گردید\"", after);
            Assert.DoesNotContain("t1002", after);
            // Row 0 held 1002: after deleting it t1002 is gone, and opening the new first row
            // shows id 1001.
            Assert.Contains("textView_value1 TextView \"1001\"", Do("item monlist 0"));
            Assert.Single(new FavModel().GetAll(MType.monaghese));
        }

        [Fact]
        public void SubscriberFavouritesComeFromTheServiceAndAreDeletedThere()
        {
            SignIn();
            AddFav(1021, MType.mozayede);
            // For a signed-in user the local Add stores nothing, and the favourites list shows the
            // service's items instead.
            Assert.Null(new FavModel().Get(1021, MType.mozayede));
            Do("click Btnmozayedat");
            Assert.Contains("monlist[0].txtTitle TextView \"فروش خودروهای سواری مستعمل\"", Do("click Btnmonaghesat"));
            Do("click monlist[0].btndelete");
            Assert.Contains("toast \"آیتم از لیست علاقمندی حذف گردید\"", Do("dialog positive"));
            Do("back");
            // After the delete made on the service, going back and reopening the list shows no
            // rows.
            Assert.Equal(0, Rows(Do("click Btnmonaghesat")));
        }

        [Fact]
        public void TodaysNoticesPerTypeArePaged()
        {
            Launch();
            var heads = new[] { "مناقصات امروز", "مزایدات امروز", "استعلام های امروز" };
            var counts = new[] { 4, 2, 2 };
            for (int i = 0; i < 3; i++)
            {
                Do("click " + Types[i]);
                var screen = Do("click Btntoday");
                Assert.Contains($"textView1 TextView \"{heads[i]}\"", screen);
                Assert.Equal(counts[i], Rows(screen));
                // Each row carries today's Persian publish date exactly once, so every listed
                // notice is from today.
                Assert.Equal(counts[i], Regex.Matches(screen, "انتشار : " + PersianDate.GetNowDate()).Count);
                Do("back"); Do("back");
            }
            // With Published set to 0 on every notice, the tenders list fills a first page of 15
            // rows.
            Service.Data.Notices.ForEach(n => n.Published = 0);
            Do("click Btnmonaghesat");
            Assert.Equal(15, Rows(Do("click Btntoday")));
            Do("scroll monlist 7");
            ServiceDown(true);
            Assert.Contains(Failed, Do("scroll monlist 7"));
            ServiceDown(false);
            // With the service down, the page load shows Failed. Once it is back up, the same
            // scroll completes the list to 20 rows.
            Assert.Equal(20, Rows(Do("scroll monlist 7")));
        }

        [Fact]
        public void ByProvincePicksListAndStartOver()
        {
            Launch();
            var counts = new[] { 5, 2, 2 };
            for (int i = 2; i >= 0; i--)
            {
                Do("click " + Types[i]);
                Assert.Contains("--- SelectCountry ---", Do("click BtnsearchCountry"));
                // Row 8 of the province list is the province whose name is counted in every result
                // row below.
                Do("click companylist[8].txtTitle");
                var screen = Do("click btnselect");
                Assert.Equal(counts[i], Rows(screen));
                Assert.Equal(counts[i], Regex.Matches(screen, "(txtCountry|MonagheseProvince) TextView \"تهران\"").Count);
                if (i > 0) { Do("back"); Do("back"); }
            }
            Do("click btnSearchByCountry");
            Do("click companylist[8].txtTitle");
            Do("click companylist[17].txtTitle");
            var fars = Do("click btnselect");
            // Clicking row 8 again deselects it, and row 17 alone gives three rows, none from row
            // 8's province.
            Assert.Equal(3, Rows(fars));
            Assert.DoesNotContain("تهران", fars);
            Do("click btnSearchByCountry");
            Do("click companylist[17].txtTitle");
            Do("click companylist[2].txtTitle");
            Assert.Contains("متاسفانه هیچ یک از آگهی ها", Do("click btnselect"));
            // Row 2 alone matches nothing and gives the no-results row; tapping that row must not
            // crash.
            Assert.DoesNotContain("crash", Do("item lvMonaghesat 0"));
        }

        [Fact]
        public void ByDeadlineAllOpenAndPast()
        {
            Launch();
            // For each type, the expected rows for spinner choices 0, 1 and 2.
            var counts = new[] { new[] { 15, 13, 7 }, new[] { 8, 5, 3 }, new[] { 8, 5, 3 } };
            for (int i = 0; i < 3; i++)
            {
                Do("click " + Types[i]);
                Assert.Equal(counts[i][0], Rows(Do("click BtnsearchMohlat")));
                Assert.Equal(counts[i][1], Rows(Do("select EtebarSpinner 1")));
                Assert.Equal(counts[i][2], Rows(Do("select EtebarSpinner 2")));
                if (i == 0)
                {
                    Do("select EtebarSpinner 0");
                    ServiceDown(true);
                    Assert.Contains(Failed, Do("scroll lvMonaghesat 7"));
                    ServiceDown(false);
                    Assert.Equal(20, Rows(Do("scroll lvMonaghesat 7")));
                }
                Do("back"); Do("back");
            }
            // With Deadline set to 1 on every notice, spinner choice 2 finds nothing.
            Service.Data.Notices.ForEach(n => n.Deadline = 1);
            Do("click Btnmonaghesat");
            Do("click BtnsearchMohlat");
            Assert.Contains("متاسفانه هیچ یک از آگهی ها", Do("select EtebarSpinner 2"));
            Assert.DoesNotContain("crash", Do("item lvMonaghesat 0"));
        }

        [Fact]
        public void ByOrganiserIsForSubscribersAndPaged()
        {
            Launch();
            Do("click Btnmonaghesat");
            // A guest gets a subscribers-only hint instead of the organiser search.
            Assert.Contains("hint=\"فقط برای مشترکین فعال می باشد\"", Do("click BtnsearchBargozarKonnade"));
            SignIn();
            var counts = new[] { 3, 2, 1 };
            for (int i = 0; i < 3; i++)
            {
                Do("click " + Types[i]);
                Do("click BtnsearchBargozarKonnade");
                // Typing part of the name lists the organiser; picking it shows only that
                // organiser's rows.
                Assert.Contains("autoComplete[0].txtAutoComplete TextView \"شهرداری شهر نمونه\"", Do("type autoComplete شهرداری"));
                var screen = Do("item autoComplete 0");
                Assert.Equal(counts[i], Rows(screen));
                Assert.Equal(counts[i], Regex.Matches(screen, "(txtowner|MonagheseCompany) TextView \"شهرداری شهر نمونه\"").Count);
                Do("back"); Do("back");
            }
            // With Company set to 2 on every notice, the organiser's results fill a first page of
            // 15 rows and scroll on to 20.
            Service.Data.Notices.ForEach(n => n.Company = 2);
            Do("click Btnmonaghesat");
            Do("click BtnsearchBargozarKonnade");
            Do("type autoComplete شهرداری");
            Assert.Equal(15, Rows(Do("item autoComplete 0")));
            Assert.Equal(20, Rows(Do("scroll companylist 7")));
        }
    }
}
