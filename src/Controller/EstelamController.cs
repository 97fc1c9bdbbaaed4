/*
 * Wraps three web-service calls that return JSON text and turns that text into model lists with
 * Newtonsoft.Json. The category and sub-category lists become CountryModel items, and search
 * results become MonaghesatModel items. Each method creates its own service proxy, so the calls
 * share no state and can be made in any order.
 */
using Melralor.ir.ir.melralor.www;
using Melralor.ir.Model;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Melralor.ir.Controller
{
    public class EstelamController
    {
        public static List<CountryModel> CategoryList()
        {
            TenderAppMobileServiceService service = new TenderAppMobileServiceService();
            var json = service.MonagheseCategoryList();

            return JsonConvert.DeserializeObject<List<CountryModel>>(json);
        }

        public static List<CountryModel> SubCategoryList(int parent)
        {
            TenderAppMobileServiceService service = new TenderAppMobileServiceService();
            var json = service.MonagheseSubCategoryList(parent);

            return JsonConvert.DeserializeObject<List<CountryModel>>(json);
        }


        public static List<MonaghesatModel> Search(int CurrentPage, string catid, string subcat,
            string country, string keyword, int state, int companyid, string companyname, string date, int iranmelralor,
            string token)
        {
            TenderAppMobileServiceService service = new TenderAppMobileServiceService();
            // The filters and token are passed through unchanged, and CurrentPage sits beside two
            // fixed literal arguments.
            var json = service.SearchMonaghese_EstelamBaha(1, CurrentPage, 15, catid, subcat, country, keyword, state,
                companyid, companyname, date, iranmelralor, token);

            // An empty reply gives null rather than an empty list, so callers must check for null
            // before they iterate.
            if (json != "")
            {
                return JsonConvert.DeserializeObject<List<MonaghesatModel>>(json);
            }

            return null;
        }
    }
}
