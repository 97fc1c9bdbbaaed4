/*
 * Plain data holder for one detail record: an integer irantender_id plus twenty-one text
 * properties, with no logic of its own.
 */
namespace Melralor.ir.Model
{
    public class MonagheseDetailModel
    {
        /// <summary>
        /// This is the only numeric property; dates, province_id and the URLs below are all kept as
        /// raw strings, so any parsing or comparison happens in the caller.
        /// </summary>
        public int irantender_id { get; set; }
        public string code { get; set; }
        public string category { get; set; }
        public string company { get; set; }
        public string title { get; set; }
        public string comment { get; set; }
        public string baravord { get; set; }
        public string tazmin { get; set; }
        public string date { get; set; }
        public string date_asnad { get; set; }
        /// <summary>
        /// Text, unlike irantender_id.
        /// </summary>
        public string province_id { get; set; }
        public string province { get; set; }
        public string rasaneh { get; set; }
        public string tel { get; set; }
        public string address { get; set; }
        public string disc { get; set; }
        public string file_pic_url { get; set; }
        public string file_asnad_url { get; set; }
        public string pic_btn_link { get; set; }
        public string pic_btn_text { get; set; }
        public string asnad_btn_link { get; set; }
        public string asnad_btn_text { get; set; }
    }
}
