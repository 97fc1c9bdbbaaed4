using Melralor.ir.Controller;
using Melralor.ir.EClass;
using Melralor.ir.ir.melralor.www;
using Newtonsoft.Json;
using SQLite;
using System;

namespace Melralor.ir.Model
{
    public class CatModel
    {
        public int id { set; get; }
        public string name { set; get; }
        public bool sub { set; get; }
    }

    /// <summary>
    /// Type is 0, 1 or 2. CatWorker groups by these values and by IsSub to build the count query.
    /// </summary>
    [Table("FavCategory")]
    public class FavCategory
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        /// <summary>
        /// Each ID is joined as is into comma-separated server arguments, so duplicates are sent
        /// twice.
        /// </summary>
        public int CatId { get; set; }
        public string CatName { get; set; }

        public bool IsSub { set; get; }
        public int Type { get; set; }
    }
}
