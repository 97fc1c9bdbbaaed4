/*
 * Fetches a list of name and url pairs as JSON from a web service and turns it into NerkhModel
 * objects.
 */
using Melralor.ir.ir.melralor.www;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Melralor.ir.Model
{
    public class NerkhController
    {

        public static List<NerkhModel> Get()
        {
            try
            {
                TenderAppMobileServiceService service = new TenderAppMobileServiceService();
                return JsonConvert.DeserializeObject<List<NerkhModel>>(service.GetNerkh());
            }
            catch
            {
                // Any exception yields an empty list, so callers cannot tell a failure from a
                // reply with no data.
                return new List<NerkhModel>();
            }
        }


    }
    public class NerkhModel
    {
        public string name { get; set; }
        public string url { get; set; }
    }
}
