/*
 * Wraps tender web service calls as static methods that deserialize the returned JSON strings into
 * model lists or objects, with a new service client for each call. Get and Search pass a token.
 * Bargozarkkonande swallows every exception and returns an empty list, so the auto-complete filter
 * always gets a list. The other methods let service and parsing errors reach the caller.
 */
using Android.Widget;
using System.Collections.Generic;
using Melralor.ir.ir.melralor.www;
using Newtonsoft.Json;
using Melralor.ir.Model;
using Java.Lang;

namespace Melralor.ir.Controller
{
    public class MonaghesatController
    {
        public static MonagheseDetailModel Get(int id)
        {
            var service = new TenderAppMobileServiceService();
            return JsonConvert.DeserializeObject<MonagheseDetailModel>(service.DetailMonaghese_EstelamBaha(id, ShareController.Token));

        }
        public static List<CountryModel> CategoryList()
        {
            using (TenderAppMobileServiceService service = new TenderAppMobileServiceService())
            {
                return JsonConvert.DeserializeObject<List<CountryModel>>(service.MonagheseCategoryList());
            }
        }
        public static List<CountryModel> SubCategoryList(int parent)
        {

            var service = new TenderAppMobileServiceService();
            return JsonConvert.DeserializeObject<List<CountryModel>>(service.MonagheseSubCategoryList(parent));
        }
        static public List<MonaghesatModel> Search(int CurrentPage, string catid, string subcat, string country, string keyword, int state, int companyid, string companyname, string date, int iranmelralor, string token)
        {
            var service = new TenderAppMobileServiceService();
            // Requests page CurrentPage with a fixed page size of 15. An empty response yields
            // null rather than an empty list, so callers must check for null.
            string result = service.SearchMonaghese_EstelamBaha(0, CurrentPage, 15, catid, subcat, country, keyword, state, companyid, companyname, date, iranmelralor, token);
            if (result != "")
            {
                return JsonConvert.DeserializeObject<List<MonaghesatModel>>(result);
            }
            return null;
        }
        static public List<company> Bargozarkkonande(string search)
        {
            try
            {
                var service = new TenderAppMobileServiceService();
                string result = service.CompanyList(search, 10);
                // An empty response gives an empty list, and the catch below does the same for
                // network and JSON errors, so the suggestion filter never receives null.
                return (result != "" ? JsonConvert.DeserializeObject<List<company>>(result) : new List<company>());
            }
            catch
            {
                return new List<company>();
            }
        }
        /// <summary>
        /// Shape of each item in the company JSON; name is the text shown in each suggestion row.
        /// </summary>
        public class company
        {
            public int id { get; set; }
            public string name { get; set; }
        }
    }
}
