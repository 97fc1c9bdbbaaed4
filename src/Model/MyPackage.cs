/*
 * Plain data holder for a package: id, title, titleprice and price, all as text.
 */
namespace Melralor.ir.Model
{
    public class MyPackage
    {
        public string id { get; set; }
        public string title { get; set; }
        public string titleprice { get; set; }
        public string price { get; set; }
    }
}
