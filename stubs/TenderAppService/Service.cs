// Replacement for the app's web service (not the real service): SOAP 1.1 rpc/encoded over HTTP on 127.0.0.1,
// content from data.json beside it, state in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace TenderAppService
{
    /// <summary>
    /// Content of data.json. Notice dates are day offsets from today; notice types are 0 tender,
    /// 1 auction, 2 inquiry (the app's MType). Inquiries use the tender categories.
    /// </summary>
    public class Data
    {
        public int VersionCode;
        public string DownloadPage;
        public int ForeignCategoryId;
        public List<Category> TenderCategories;
        public List<Category> AuctionCategories;
        public List<Named> Provinces;
        public List<Named> Companies;
        public List<Package> Packages;
        public List<Rate> Rates;
        public Dictionary<string, string> Pages;
        public List<Notice> Notices;
    }

    public class Category { public int Id; public int Pr; public string Name; }
    public class Named { public int Id; public string Name; }
    public class Package { public string Id; public string Title; public string TitlePrice; public string Price; }
    public class Rate { public string Name; public string File; }

    public class Notice
    {
        public int Id, Type, Cat, Sub, Province, Company, Published, Deadline;
        public string Title, Comment, Baravord, Tazmin, Tel, Address, Rasaneh, Pic;
        public bool Docs;
        /// <summary>The notice's own picture and documents buttons: caption and page; a guest gets the register button in place of the picture one.</summary>
        public string PicBtnText = "", PicBtnLink = "", AsnadBtnText = "", AsnadBtnLink = "";
    }

    public class Service
    {
        const string Ns = "http://www.melralor.example/com/TenderAppService.php";
        const string Endpoint = "/com/TenderAppService.php";
        static readonly PersianCalendar Calendar = new PersianCalendar();
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg==");

        public Data Data = JsonConvert.DeserializeObject<Data>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json")));

        class User
        {
            public string Password, Token, Name;
            public int DaysLeft;
            public HashSet<string> Favs = new HashSet<string>();
            public List<FavCat> FavCats = new List<FavCat>();
        }
        class FavCat { public int Id, CatId, Type; public bool IsSub; }
        class Registration { public int Id; public string Company, Name, Mob, Package; }

        readonly Dictionary<string, User> users = new Dictionary<string, User>();
        readonly List<Registration> registrations = new List<Registration>();
        /// <summary>ContactUs and ReNewService requests received: kind, user, name, tel, message or duration.</summary>
        public readonly List<string[]> Messages = new List<string[]>();
        /// <summary>SetMobileNumber requests received: number, os name, os version.</summary>
        public readonly List<string[]> Mobiles = new List<string[]>();
        int lastFavCatId;
        HttpListener listener;
        string site;

        /// <summary>The SOAP address, for TENDERAPP_URL.</summary>
        public string Url => site + Endpoint.Substring(1);

        public void Start(int port)
        {
            site = "http://127.0.0.1:" + port + "/";
            listener = new HttpListener();
            listener.Prefixes.Add(site);
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        /// <summary>A paid subscriber; the only way one comes to exist.</summary>
        public void AddSubscriber(string user, string password, int daysLeft)
        {
            lock (this)
                users[user] = new User { Password = password, DaysLeft = daysLeft, Name = user, Token = Guid.NewGuid().ToString("N") };
        }

        void Loop()
        {
            while (true)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); }
                catch { return; }
                try { Handle(c); }
                catch
                {
                    try { c.Response.StatusCode = 500; c.Response.Close(); } catch { }
                }
            }
        }

        void Handle(HttpListenerContext c)
        {
            var path = c.Request.Url.AbsolutePath;
            if (c.Request.HttpMethod == "POST" && path == Endpoint)
            {
                var call = XDocument.Load(c.Request.InputStream).Root.Elements().First(e => e.Name.LocalName == "Body").Elements().First();
                var method = call.Name.LocalName;
                var args = call.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
                object result;
                lock (this)
                    result = Call(method, args);
                var body = result == null
                    ? "<SOAP-ENV:Fault><faultcode>SOAP-ENV:Client</faultcode><faultstring>Procedure '" + SecurityElement.Escape(method) + "' not present</faultstring></SOAP-ENV:Fault>"
                    : "<ns1:" + method + "Response><return xsi:type=\"xsd:" + (result is int ? "int" : "string") + "\">" + SecurityElement.Escape(result.ToString()) + "</return></ns1:" + method + "Response>";
                Send(c, result == null ? 500 : 200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(
                    "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ns1=\"" + Ns +
                    "\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:SOAP-ENC=\"http://schemas.xmlsoap.org/soap/encoding/\"" +
                    " SOAP-ENV:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><SOAP-ENV:Body>" + body + "</SOAP-ENV:Body></SOAP-ENV:Envelope>"));
            }
            else if (c.Request.HttpMethod == "GET" && path.EndsWith(".png"))
                Send(c, 200, "image/png", Png);
            else if (c.Request.HttpMethod == "GET" && Data.Pages.TryGetValue(path.TrimStart('/'), out var text))
                Send(c, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(
                    "<html dir=\"rtl\"><head><meta charset=\"utf-8\"><title>" + text + "</title></head><body><p>" + text + "</p></body></html>"));
            else
                Send(c, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
        }

        static void Send(HttpListenerContext c, int status, string type, byte[] body)
        {
            c.Response.StatusCode = status;
            c.Response.ContentType = type;
            c.Response.ContentLength64 = body.Length;
            c.Response.OutputStream.Write(body, 0, body.Length);
            c.Response.Close();
        }

        /// <summary>The answer (JSON text, or an int for SetMobileNumber); null for a method it doesn't have.</summary>
        object Call(string method, Dictionary<string, string> a)
        {
            string S(string k) => a.TryGetValue(k, out var v) ? v : "";
            int I(string k) => int.TryParse(S(k), out var n) ? n : 0;

            switch (method)
            {
                case "OnlineDataVersion8":
                    return Json(new[] { Data.Notices.Count(n => n.Published == 0).ToString(), site + "documents.html?member=1", site + "documents.html",
                        site + "exhibitions.html", site + "payment.html", Data.ForeignCategoryId.ToString(), Data.VersionCode.ToString(),
                        site + Data.DownloadPage, "", "true" });
                case "CountryUnitedList":
                    return Json(WithAll(Data.Provinces));
                case "MonagheseCategoryList":
                    return Json(WithAll(Data.TenderCategories.Where(c => c.Pr == 0).Select(c => new Named { Id = c.Id, Name = c.Name })));
                case "MozayedeCategoryList":
                    return Json(WithAll(Data.AuctionCategories.Where(c => c.Pr == 0).Select(c => new Named { Id = c.Id, Name = c.Name })));
                case "MonagheseSubCategoryList":
                    return Json(WithAll(Data.TenderCategories.Where(c => c.Pr != 0 && c.Pr == I("parent_id")).Select(c => new Named { Id = c.Id, Name = c.Name })));
                case "MozayedeSubCategoryList":
                    return Json(WithAll(Data.AuctionCategories.Where(c => c.Pr != 0 && c.Pr == I("parent_id")).Select(c => new Named { Id = c.Id, Name = c.Name })));
                case "MonagheseCategorySubCategoryList":
                    return Json(Data.TenderCategories.Select(c => new { id = c.Id, pr = c.Pr, name = c.Name }));
                case "CategorySubCategoryListWithFav":
                    {
                        var u = ByToken(S("encoded_token"));
                        int type = I("type");
                        return Json(Cats(type).Select(c => new { id = c.Id, pr = c.Pr, name = c.Name,
                            fav = u != null && u.FavCats.Any(f => f.Type == type && f.CatId == c.Id && f.IsSub == (c.Pr != 0)) ? 1 : 0 }));
                    }
                case "SearchMonaghese_EstelamBaha":
                    return Search(I("only_estelam") == 1 ? 2 : 0, S, I);
                case "SearchMozayede":
                    return Search(1, S, I);
                case "DetailMonaghese_EstelamBaha":
                    return Detail(I("irantender_id"), S("encoded_token"), 0, 2);
                case "DetailMozayede":
                    return Detail(I("irantender_id"), S("encoded_token"), 1, 1);
                case "CompanyList":
                    return Json(Data.Companies.Where(c => c.Name.Contains(S("search"))).Take(I("count")).Select(c => new { id = c.Id, name = c.Name }));
                case "RegisterPackageList":
                    return Json(Data.Packages.Select(p => new { id = p.Id, title = p.Title, titleprice = p.TitlePrice, price = p.Price }));
                case "UserRegisterStep1":
                    {
                        var mob = S("mob");
                        if (S("name").Trim() == "")
                            return Json(new[] { "0", "نام را وارد کنید" });
                        if (mob.Length != 11 || !mob.All(ch => ch >= '0' && ch <= '9'))
                            return Json(new[] { "0", "شماره موبایل باید ۱۱ رقم باشد" });
                        if (registrations.Any(r => r.Mob == mob))
                            return Json(new[] { "0", "این شماره موبایل قبلا ثبت شده است" });
                        var reg = new Registration { Id = registrations.Count + 1, Company = S("company"), Name = S("name"), Mob = mob };
                        registrations.Add(reg);
                        return Json(new[] { "2", reg.Id.ToString() });
                    }
                case "UserRegisterStep2":
                    {
                        var reg = registrations.FirstOrDefault(r => r.Id.ToString() == S("registerid"));
                        var package = Data.Packages.FirstOrDefault(p => p.Id == S("packageid"));
                        if (reg == null || package == null)
                            return Json(new[] { "0", "ثبت نام یا بسته یافت نشد" });
                        reg.Package = package.Id;
                        return Json(new[] { "2", site + "payment.html?register=" + reg.Id + "&package=" + package.Id });
                    }
                case "UserLogin":
                    {
                        if (!users.TryGetValue(S("user"), out var u) || u.Password != S("pass"))
                            return Json(new[] { "0", "نام کاربری یا رمز عبور اشتباه است", "" });
                        if (u.DaysLeft <= 0)
                            return Json(new[] { "0", "اشتراک شما به پایان رسیده است", "" });
                        return Json(new[] { u.DaysLeft.ToString(), u.Token, u.Name });
                    }
                case "ReNewService":
                    if (S("name") == "" || S("tel") == "" || S("duration") == "")
                        return Json(new[] { "0", "فیلدهای مورد نیاز را تکمیل فرمایید" });
                    Messages.Add(new[] { "renew", S("user"), S("name"), S("tel"), S("duration") });
                    return Json(new[] { "1", "درخواست تمدید شما ثبت شد" });
                case "ContactUs":
                    if (S("name") == "" || S("tel") == "" || S("message") == "")
                        return Json(new[] { "0", "فیلدهای مورد نیاز را تکمیل فرمایید" });
                    Messages.Add(new[] { "contact", S("user"), S("name"), S("tel"), S("message") });
                    return Json(new[] { "1", "پیام شما ارسال شد" });
                case "SetMobileNumber":
                    Mobiles.Add(new[] { S("mob_number"), S("os_name"), S("os_version") });
                    return 1;
                case "GetFavList":
                    {
                        var u = ByToken(S("encoded_token"));
                        if (u == null)
                            return "[]";
                        return Json(Page(Data.Notices.Where(n => n.Type == I("type") && u.Favs.Contains(n.Type + ":" + n.Id)), I("page"), I("row")).Select(n => Row(n, u)));
                    }
                case "AddToFav":
                case "RemoveFromFav":
                    {
                        var u = ByToken(S("encoded_token"));
                        var key = I("type") + ":" + I("IrantenderId");
                        if (u == null)
                            return Json(new[] { "0", "ابتدا وارد حساب کاربری شوید" });
                        if (method == "RemoveFromFav")
                            return Json(u.Favs.Remove(key) ? new[] { "1", "از علاقه مندی ها حذف شد" } : new[] { "0", "این آگهی در علاقه مندی ها نیست" });
                        if (!Data.Notices.Any(n => n.Type + ":" + n.Id == key))
                            return Json(new[] { "0", "آگهی یافت نشد" });
                        u.Favs.Add(key);
                        return Json(new[] { "1", "به علاقه مندی ها اضافه شد" });
                    }
                case "AddCategoryToFav":
                case "RemoveCategoryFromFav":
                    {
                        var u = ByToken(S("encoded_token"));
                        if (u == null)
                            return Json(new[] { "0", "ابتدا وارد حساب کاربری شوید" });
                        Func<FavCat, bool> same = f => f.CatId == I("CategoryId") && f.IsSub == (I("IsSub") == 1) && f.Type == I("type");
                        if (method == "RemoveCategoryFromFav")
                        {
                            u.FavCats.RemoveAll(f => same(f));
                            return Json(new[] { "1", "از رشته های مورد علاقه حذف شد" });
                        }
                        var fav = u.FavCats.FirstOrDefault(same);
                        if (fav == null)
                            u.FavCats.Add(fav = new FavCat { Id = ++lastFavCatId, CatId = I("CategoryId"), IsSub = I("IsSub") == 1, Type = I("type") });
                        return Json(new[] { "1", "به رشته های مورد علاقه اضافه شد", fav.Id.ToString() });
                    }
                case "MonagheseFavoriteCount":
                case "MozayedeFavoriteCount":
                case "EstelamFavoriteCount":
                    {
                        int type = method == "MonagheseFavoriteCount" ? 0 : method == "MozayedeFavoriteCount" ? 1 : 2;
                        return Json(new
                        {
                            cat = Ids(S("category_id")).Select(id => new { id = id.ToString(), count = Today(type, n => n.Cat == id).ToString() }),
                            subcat = Ids(S("subcategory_id")).Select(id => new { id = id.ToString(), count = Today(type, n => n.Sub == id).ToString() })
                        });
                    }
                case "FavoriteCategorysListWithCountOfUser":
                    {
                        int type = I("type");
                        var favs = ByToken(S("encoded_token"))?.FavCats.Where(f => f.Type == type).ToList() ?? new List<FavCat>();
                        string Name(int id) => Cats(type).FirstOrDefault(c => c.Id == id)?.Name ?? "";
                        return Json(new
                        {
                            cat = favs.Where(f => !f.IsSub).Select(f => new { id = f.CatId.ToString(), count = Today(type, n => n.Cat == f.CatId).ToString(), name = Name(f.CatId) }),
                            subcat = favs.Where(f => f.IsSub).Select(f => new { id = f.CatId.ToString(), count = Today(type, n => n.Sub == f.CatId).ToString(), name = Name(f.CatId) })
                        });
                    }
                case "MonagheseMozayedehEstelamFavoriteTotalCount":
                    return Json(new
                    {
                        monaghese = Total(0, Ids(S("category_id")), Ids(S("subcategory_id"))),
                        mozayede = Total(1, Ids(S("category_id_z")), Ids(S("subcategory_id_z"))),
                        estelam = Total(2, Ids(S("category_id_e")), Ids(S("subcategory_id_e")))
                    });
                case "AllFavoriteTotalCountOfUser":
                    {
                        var t = S("encoded_token");
                        var favs = (ByToken(t) ?? (users.TryGetValue(t, out var u) ? u : null))?.FavCats ?? new List<FavCat>();
                        int Of(int type) => Total(type, favs.Where(f => f.Type == type && !f.IsSub).Select(f => f.CatId).ToList(),
                            favs.Where(f => f.Type == type && f.IsSub).Select(f => f.CatId).ToList());
                        return Json(new { monaghese = Of(0), mozayede = Of(1), estelam = Of(2) });
                    }
                case "GetNerkh":
                    return Json(Data.Rates.Select(r => new { name = r.Name, url = site + "nerkh/" + r.File }));
            }
            return null;
        }

        string Search(int type, Func<string, string> S, Func<string, int> I)
        {
            var cats = Ids(S("category_id"));
            var subs = Ids(S("subcategory_id"));
            var countries = Ids(S("country_united_id"));
            var u = ByToken(S("encoded_token"));
            var found = Data.Notices.Where(n => n.Type == type
                && (cats.Count + subs.Count == 0 || cats.Contains(n.Cat) || subs.Contains(n.Sub))
                && (countries.Count == 0 || countries.Contains(n.Province))
                && (n.Title.Contains(S("keyword")) || n.Comment.Contains(S("keyword")))
                && (I("state") != 1 || n.Deadline >= 0) && (I("state") != 2 || n.Deadline < 0)
                && (I("company_id") == 0 || n.Company == I("company_id"))
                && CompanyName(n).Contains(S("company_name"))
                && (S("date") == "" || Date(n.Published) == S("date"))
                && (I("irantender_id") == 0 || n.Id == I("irantender_id")));
            return Json(Page(found, I("page"), I("row")).Select(n => Row(n, u)));
        }

        string Detail(int id, string token, int type1, int type2)
        {
            var n = Data.Notices.FirstOrDefault(x => x.Id == id && (x.Type == type1 || x.Type == type2));
            if (n == null)
                return "null";
            bool member = ByToken(token) != null;
            var cats = Cats(n.Type);
            return Json(new
            {
                irantender_id = n.Id,
                code = n.Id.ToString(),
                category = cats.First(c => c.Id == n.Cat).Name + " - " + cats.First(c => c.Id == n.Sub).Name,
                company = CompanyName(n),
                title = n.Title,
                comment = n.Comment,
                baravord = n.Baravord,
                tazmin = n.Tazmin,
                date = Date(n.Published),
                date_asnad = Date(n.Deadline),
                province_id = n.Province,
                province = ProvinceName(n),
                rasaneh = n.Rasaneh,
                tel = member ? n.Tel : "",
                address = member ? n.Address : "",
                disc = "",
                file_pic_url = member && n.Pic != "" ? site + "pic/" + n.Pic : "",
                file_asnad_url = member && n.Docs ? site + "documents.html?id=" + n.Id : "",
                pic_btn_link = !member ? site + "register.html" : n.PicBtnLink == "" ? "" : site + n.PicBtnLink,
                pic_btn_text = member ? n.PicBtnText : "ثبت نام",
                asnad_btn_link = n.AsnadBtnLink == "" ? "" : site + n.AsnadBtnLink,
                asnad_btn_text = n.AsnadBtnText
            });
        }

        object Row(Notice n, User u) => new
        {
            id = n.Id.ToString(),
            title = n.Title,
            country = ProvinceName(n),
            date = Date(n.Published),
            date_asnad = Date(n.Deadline),
            company = CompanyName(n),
            fav = u != null && u.Favs.Contains(n.Type + ":" + n.Id) ? 1 : 0
        };

        /// <summary>Newest first; page below 1 counts as 1.</summary>
        static IEnumerable<Notice> Page(IEnumerable<Notice> notices, int page, int row) =>
            notices.OrderByDescending(n => n.Published).ThenByDescending(n => n.Id).Skip((Math.Max(page, 1) - 1) * row).Take(row);

        /// <summary>Today's notices of a type in the given categories or subcategories.</summary>
        int Total(int type, List<int> cats, List<int> subs) => Today(type, n => cats.Contains(n.Cat) || subs.Contains(n.Sub));

        int Today(int type, Func<Notice, bool> match) => Data.Notices.Count(n => n.Type == type && n.Published == 0 && match(n));

        /// <summary>A subscriber with days left, by token.</summary>
        User ByToken(string token) => users.Values.FirstOrDefault(u => token != "" && u.Token == token && u.DaysLeft > 0);

        List<Category> Cats(int type) => type == 1 ? Data.AuctionCategories : Data.TenderCategories;

        string CompanyName(Notice n) => Data.Companies.First(c => c.Id == n.Company).Name;

        string ProvinceName(Notice n) => Data.Provinces.First(p => p.Id == n.Province).Name;

        /// <summary>Comma list of ids; 0 and blanks are dropped.</summary>
        static List<int> Ids(string list) =>
            list.Split(',').Select(s => int.TryParse(s.Trim(), out var n) ? n : 0).Where(n => n != 0).ToList();

        static object WithAll(IEnumerable<Named> items) =>
            new[] { new Named { Id = 0, Name = "همه" } }.Concat(items).Select(c => new { id = c.Id, name = c.Name });

        /// <summary>Persian calendar yyyy-MM-dd of today plus the offset.</summary>
        static string Date(int offset)
        {
            var d = DateTime.Today.AddDays(offset);
            return string.Format("{0:0000}-{1:00}-{2:00}", Calendar.GetYear(d), Calendar.GetMonth(d), Calendar.GetDayOfMonth(d));
        }

        static string Json(object o) => JsonConvert.SerializeObject(o);
    }
}
