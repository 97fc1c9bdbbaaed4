/*
 * Covers the hub screens, advanced search, the three result lists and the notice detail screen.
 * Most tests open an activity directly through Start with an Intent instead of navigating from
 * home. Each test runs a table of per-type tuples through one shared sequence of commands, so the
 * three notice types get the same checks and differ only in control ids and expected texts.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Melralor.ir.Model;
using Newtonsoft.Json;
using TenderAppService;
using Xunit;

namespace Melralor.ir.Tests
{
    public class NoticeTests : AppTest
    {
        /// <summary>
        /// Disposes any running Phone, recreates the tables, starts a new Phone on the given intent
        /// and returns its first screen. The ?. handles the first call, when no Phone exists yet.
        /// </summary>
        string Start(Intent intent)
        {
            Phone?.Dispose();
            new BaseDb().CreateTables();
            Phone = Device.Phone.Start(intent);
            return Phone.Screen();
        }

        /// <summary>
        /// The type goes in as an int extra and the id as a string extra.
        /// </summary>
        string Detail(MType type, int id) =>
            Start(new Intent(null, typeof(MonagheseDetailActivity)).PutExtra("type", (int)type).PutExtra("id", id.ToString()));

        [Fact]
        public void HubButtonsOpenTheScreensOfTheirType()
        {
            // Each tuple holds the hub button, the word that starts its list titles and the name
            // of its advanced search activity.
            foreach (var (hub, name, search) in new[] { ("Btnmonaghesat", "مناقصات", "SearchMonaghesatActivity"), ("Btnmozayedat", "مزایدات", "SearchMozayedeActivity"), ("Btnestelam", "استعلام های", "SearchEstelamActivity") })
            {
                Launch();
                Do("click " + hub);
                // Only the first hub is checked against all eight buttons; the other two are
                // checked against the first three.
                foreach (var (button, shows) in new[] { ("Btnmonaghesat", $"\"{name} مورد علاقه\""), ("Btntoday", $"\"{name} امروز\""), ("Btnsearch", $"--- {search} ---"),
                    ("BtnsearchCountry", "--- SelectCountry ---"), ("BtnsearchReshte", "--- SearchByReshte_Activity ---"), ("BtnsearchBargozarKonnade", "--- SearchByBargozarkonande_Activity ---"),
                    ("BtnsearchMohlat", "--- SearchByMohlat_Activity ---"), ("Btnfavreshte", "--- FavReshte_Activity ---") }.Take(hub == "Btnmonaghesat" ? 8 : 3))
                {
                    Assert.Contains(shows, Do("click " + button));
                    Do("back");
                    // The province picker needs a second back before the next button is on screen.
                    if (button == "BtnsearchCountry")
                        Do("back");
                }
            }
            Assert.StartsWith("--- MainActivity ---", Do("click Btnback"));
        }

        [Fact]
        public void AdvancedSearchHandsItsCriteriaToTheResults()
        {
            // ids lists control ids in role order: category, subcategory, add, chosen list,
            // province button, an unused slot, state, keyword and search. D's placeholders {0} to
            // {8} pick them by that position.
            foreach (var (screen, ids, cat, catName, subs, state, found, list, again) in new[] {
                (typeof(SearchMonaghesatActivity), "CatList SubCatList BtnAddToCatList lvCat BtnSeletedCountry CountryList ltEitbar txtKeyWord BtnSearch", 1, "عمرانی و ساختمانی", 4, 2, "خرید لوله و اتصالات آبرسانی", "monlist", "btnSearch"),
                (typeof(SearchMozayedeActivity), "Care_State state btnAddcat Catlist btnSelectdCountry lblSelectedCountry CareArea KeyWord btnSearch", 2, "املاک", 3, 1, "فروش زمین تجاری", "MozayedLists", "textView3"),
                (typeof(SearchEstelamActivity), "CatList SubCatList BtnAddToCatList lvCat BtnSeletedCountry CountryList ltEitbar txtKeyWord BtnSearch", 1, "عمرانی و ساختمانی", 4, 1, "استعلام بهای مصالح ساختمانی", "monlist", "TxtSearchBtn") })
            {
                // Fills the {n} placeholders in command with the matching entries of ids before
                // passing the command to Do.
                string D(string command) => Do(string.Format(command, ids.Split(' ')));
                Start(new Intent(null, screen));
                // Adding before a category is chosen gives a toast.
                Assert.Contains("toast \"دسته ای انتخاب نشده است\"", D("click {2}"));
                Assert.Contains($"items={subs}", D("select {0} " + cat));
                D("select {1} 1");
                D("click {2}");
                // Adding the same subcategory twice leaves a single row; choosing subcategory 0
                // then adds a second row.
                Assert.DoesNotContain("[1].txtName", D("click {2}"));
                D("select {1} 0");
                Assert.Contains("[1].txtName", D("click {2}"));
                var s = D("click {3}[0].btnDelete");
                Assert.Contains($"[0].txtName TextView \"{catName}\"", s);
                // Deleting row 0 leaves exactly one row, which shows the category name.
                Assert.DoesNotContain("[1].txtName", s);
                D("click {4}");
                Do("click companylist[8].txtTitle");
                Do("click companylist[4].txtTitle");
                s = Do("click companylist[0].txtTitle");
                Assert.Contains("\"همه\" checked", s);
                // Picking row 0 after rows 8 and 4 leaves only the all option checked; picking
                // rows 8 and 4 again clears it.
                Assert.DoesNotContain("\"تهران\" checked", s);
                Do("click companylist[8].txtTitle");
                Assert.DoesNotContain("\"همه\" checked", Do("click companylist[4].txtTitle"));
                // The chosen provinces come back joined with a bar.
                Assert.Matches("TextView \"تهران ?\\| ?اصفهان", D("click btnselect"));
                D("select {6} " + state);
                s = D("click {8}");
                Assert.Contains($"[0].{(list == "monlist" ? "txtTitle" : "MonagheseTitle")} TextView \"{found}\"", s);
                // The state choice plus the earlier criteria narrows the results to exactly one
                // row.
                Assert.DoesNotContain(list + "[1]", s);
                Do("click " + again);
                D("type {7} zzz");
                s = D("click {8}");
                Assert.Contains("[0].text1 TextView \"متاسفانه هیچ یک از آگهی ها", s);
                // After the again control, the keyword zzz finds nothing, and tapping the
                // no-results row opens no detail screen.
                Assert.DoesNotContain("MonagheseDetailActivity", Do($"item {list} 0"));
            }
        }

        [Fact]
        public void ResultListsPageMarkSeenAndStar()
        {
            // The JSON round trip makes separate copies of every notice whose Type is above 0.
            // Their ids are shifted by 100 and added, so the lists have enough rows to page.
            var copies = JsonConvert.DeserializeObject<List<Notice>>(JsonConvert.SerializeObject(Service.Data.Notices.Where(n => n.Type > 0)));
            copies.ForEach(n => n.Id += 100);
            Service.Data.Notices.AddRange(copies);
            foreach (var (screen, list, title, seen, star, off, on, fav, favTitle) in new[] {
                (typeof(MonaghestatActivity), "monlist", "txtTitle", "تامین غذای کارکنان بیمارستان", "btnMonagheseDetil", "star_white", "star_orange", "btnFav", "مناقصات"),
                (typeof(MozayedatActivity), "MozayedLists", "MonagheseTitle", "فروش خودروهای سواری مستعمل", "imgLike", "hearticon", "hearticon2", "textView2", "مزایدات"),
                (typeof(EstelamActivity), "monlist", "txtTitle", "استعلام بهای چاپگر و اسکنر", "btnMonagheseDetil", "star_white", "star_orange", "favs", "استعلام های") })
            {
                // The first load stops before row 15; a failed scroll followed by a retry brings
                // rows 15 to 19.
                Assert.DoesNotContain(list + "[15]", Start(new Intent(null, screen)));
                Do($"scroll {list} 7");
                ServiceDown(true);
                Assert.Contains(Failed, Do($"scroll {list} 7"));
                ServiceDown(false);
                var s = Do($"scroll {list} 7");
                Assert.Contains(list + "[15]", s);
                Assert.DoesNotContain(list + "[20]", s);
                Assert.Contains($"text_desc_value TextView \"{seen}\"", Do($"item {list} 1"));
                s = Do("back");
                // After a row has been opened, back shows its title in the seen colour. The
                // Matches check requires row 0's line to end right after its title, so it carries
                // no colour.
                Assert.Contains($"{list}[1].{title} TextView \"{seen}\" color=#f29393", s);
                Assert.Matches($"{list}\\[0\\].{title} TextView \"[^\"]*\"\n", s);
                Assert.Contains("dialog \"آیا مایلید آیتم مورد نظر به لیست علاقمندی اضافه گردد ؟\"", Do($"click {list}[0].{star}"));
                // Confirming the add turns row 0's star to the on image, and confirming the remove
                // turns it back to off with a toast.
                Assert.Contains($"{list}[0].{star} ImageView \"\" image={on}\n", Do("dialog positive"));
                Assert.Contains("dialog \"آیا مایلید آیتم مورد نظر از لیست علاقمندی حذف گردد ؟\"", Do($"click {list}[0].{star}"));
                s = Do("dialog positive");
                Assert.Contains($"{list}[0].{star} ImageView \"\" image={off}\n", s);
                Assert.Contains("toast \"مناقصه از لیست علاقمندی حذف گردید\"", s);
                // Each list's favourites button opens the favourites list of that type.
                Assert.Contains($"\"{favTitle} مورد علاقه\"", Do("click " + fav));
            }
        }

        [Fact]
        public void DetailShowsTheNoticeAndKeepsItsFavourite()
        {
            // Each tuple holds the type, the notice id, the place and organiser labels, the title
            // and the expected place.
            foreach (var (type, id, place, by, title, where) in new[] {
                (MType.monaghese, 1004, "کشور :", "مناقصه گذار :", "ساخت مخزن ذخیره نفت در بصره", "عراق"),
                (MType.mozayede, 1022, "استان :", "مزایده گذار :", "فروش زمین تجاری", "اصفهان"),
                (MType.estelam, 1029, "استان :", "استعلام گذار :", "استعلام بهای چاپگر و اسکنر", "تهران") })
            {
                var s = Detail(type, id);
                foreach (var line in new[] { $"instutiton TextView \"{by}\"", $"text_desc_value TextView \"{title}\"", $"textView9 TextView \"{place}\"", $"textView_value9 TextView \"{where}\"", "textView_value11 TextView \"\"", "btnpic Button \"ثبت نام\"", "picFav ImageView \"\" image=unfav" })
                    Assert.Contains(line, s);
                // A new detail starts with the unfav image. Confirming the dialog sets fav, and
                // reopening the notice asks to remove it, which restores unfav.
                Do("click picFav");
                Assert.Contains("picFav ImageView \"\" image=fav", Do("dialog positive"));
                Detail(type, id);
                Assert.Contains("dialog \"آیا مایلید آیتم مورد نظر از لیست علاقمندی حذف گردد ؟\"", Do("click picFav"));
                Assert.Contains("picFav ImageView \"\" image=unfav", Do("dialog positive"));
            }
            // The last detail opened is the one for id 1029; as a guest its btnpic leads to the
            // register screen.
            Assert.StartsWith("--- RegisterActivity ---", Do("click btnpic"));
            ServiceDown(true);
            Start(new Intent(null, typeof(MonagheseDetailActivity)).PutExtra("type", 0).PutExtra("id", "1001").PutExtra("fav", 1));
            Do("click picFav");
            // With the service down, favouriting a notice opened with the fav extra must not
            // crash.
            Assert.DoesNotContain("crash", Do("dialog positive"));
            ServiceDown(false);
            Assert.Contains("btnzip Button \"خرید اسناد مناقصه\"", Detail(MType.monaghese, 1004));
            // Notice 1004 offers a buy-documents button that loads buy-documents.html.
            Assert.Contains("url=" + Service.Url.Replace("com/TenderAppService.php", "buy-documents.html"), Do("click btnzip"));
            SignIn();
            var m = Detail(MType.mozayede, 1022);
            Assert.Contains("bitmap=", m);
            Assert.Contains("btnpic Button \"تصاویر ملک\"", m);
            // Signed in, notice 1022 shows an image, a pictures button that loads gallery.html,
            // and a non-empty value in textView_value11.
            Assert.DoesNotContain("textView_value11 TextView \"\"", m);
            Assert.Contains("url=" + Service.Url.Replace("com/TenderAppService.php", "gallery.html"), Do("click btnpic"));
            Do("back");
            Assert.Contains("url=", Do("click zip"));
        }
    }
}
