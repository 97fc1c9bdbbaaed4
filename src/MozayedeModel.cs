/*
 * Wraps calls to TenderAppMobileServiceService and turns the JSON strings it returns into model
 * objects with Newtonsoft.Json. Each static method of MozayedeController creates a new service
 * instance, makes one call and deserializes the reply, so no state is kept between calls.
 */
using Melralor.ir.Controller;
using Melralor.ir.ir.melralor.www;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Melralor.ir
{
    /// <summary>
    /// One row of a Search result, filled from the JSON reply by matching its property names to
    /// these lower-case property names.
    /// </summary>
    public class MozayedeModel
    {
        public string id { get; set; }
        public string title { get; set; }
        public string country { get; set; }
        public string date { get; set; }
        public string date_asnad { get; set; }
        public string company { get; set; }
        public int fav { get; set; }
    }
    public class MozayedeController
    {
        public static Melralor.ir.Model.MonagheseDetailModel Get(int id)
        {
            TenderAppMobileServiceService service = new TenderAppMobileServiceService();
            // Only this lookup and Search send a token, and this one reads ShareController.Token
            // at call time instead of taking it as a parameter.
            return JsonConvert.DeserializeObject<Melralor.ir.Model.MonagheseDetailModel>(service.DetailMozayede(id, ShareController.Token));

        }
        public static List<Melralor.ir.Model.CountryModel> CategoryList()
        {
            TenderAppMobileServiceService service = new TenderAppMobileServiceService();
            return JsonConvert.DeserializeObject<List<Melralor.ir.Model.CountryModel>>(service.MozayedeCategoryList());
        }

        public static List<Melralor.ir.Model.CountryModel> SubCategoryList(int parent)
        {
            TenderAppMobileServiceService service = new TenderAppMobileServiceService();
            return JsonConvert.DeserializeObject<List<Melralor.ir.Model.CountryModel>>(service.MozayedeSubCategoryList(parent));
        }

        public static List<MozayedeModel> Search(int Currentpage, string catid, string subcat, string country, string keyword, int State, int companyid, string companyname, string date, int iranmelralor, string token)
        {
            TenderAppMobileServiceService service = new TenderAppMobileServiceService();
            // The page size is fixed at 15 here, so callers move through results only by changing
            // Currentpage.
            string result = service.SearchMozayede(Currentpage, 15, catid, subcat, country, keyword, State, companyid, companyname, date, iranmelralor, token);
            // An empty reply yields null instead of an empty list, so callers must check for null
            // before iterating.
            if (result != "")
            {
                return JsonConvert.DeserializeObject<List<MozayedeModel>>(result);
            }
            else
            {
                return null;
            }
        }
    }
}
