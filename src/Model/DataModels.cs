using SQLite;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Melralor.ir.Controller;
using Melralor.ir.EClass;
using Melralor.ir.ir.melralor.www;
using Newtonsoft.Json;

namespace Melralor.ir.Model
{
    /// <summary>
    /// There is no primary key, so rows have no identity.
    /// </summary>
    [Table("Category")]
    public class Category
    {
        public int id { set; get; }
        public int pr { set; get; }
        public string name { set; get; }
        public int type { set; get; }
        public int fav { set; get; }
    }

    /// <summary>
    /// Inherits BaseDb, so each instance opens its own connection.
    /// </summary>
    public class CategoryModel : BaseDb
    {
        public List<Category> MonagheseCategorySubCategoryList()
        {
            try
            {
                var db = GetConnection();
                var o = new TenderAppMobileServiceService();
                var aa = o.MonagheseCategorySubCategoryList();
                var l = JsonConvert.DeserializeObject<List<Category>>(aa);
                // Local rows are replaced only when the server returns items. An empty list leaves
                // the cached categories alone.
                if (l.Count > 0)
                {
                    var sss = db.Table<Category>().Where(c => c.type == (int) CatType.Monaghesat).ToListAsync().Result;
                    foreach (var s in sss)
                    {
                        // The table has no primary key, so each row is deleted by its values, and
                        // each delete ends before the insert below.
                        db.ExecuteAsync("DELETE FROM Category WHERE id = ? AND pr = ? AND type = ?", s.id, s.pr, s.type).Wait();
                    }
                    foreach (var category in l)
                    {
                        // The server data is stamped with the local type so Get(CatType) can
                        // filter on it.
                        category.type = (int) CatType.Monaghesat;
                    }
                    db.InsertAllAsync(l).Wait();
                    return l;
                }
                return new List<Category>();
            }
            catch
            {
                return new List<Category>();
            }
        }

        /// <summary>
        /// Nothing is stored locally. The result uses the caller's token and is only tagged with
        /// Type.
        /// </summary>
        public List<Category> MozayedeCategorySubCategoryList(MType Type)
        {
            try
            {
                var db = GetConnection();
                var o = new TenderAppMobileServiceService();
                var aa = o.CategorySubCategoryListWithFav(ShareController.Token, (int) Type);
                var l = JsonConvert.DeserializeObject<List<Category>>(aa);
                if (l.Count > 0)
                {
                    foreach (var category in l)
                    {
                        category.type = (int) Type;
                    }
                    return l;
                }
                return new List<Category>();
            }
            catch
            {
                return new List<Category>();
            }
        }

        /// <summary>
        /// Any failure gives an empty list rather than an exception.
        /// </summary>
        public List<Category> Get(CatType t)
        {
            try
            {
                var l = GetConnection().Table<Category>().Where(c => c.type == (int) t).ToListAsync().Result;
                return l;
            }
            catch
            {
                return new List<Category>();
            }
        }
    }

    public class CountryModel
    {
        public int id { set; get; }
        public string name { set; get; }
    }
}
