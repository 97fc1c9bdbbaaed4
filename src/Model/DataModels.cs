/*
 * Defines the Category row and CategoryModel, which loads category lists as JSON from the remote
 * mobile service. For the monaghese list, the stored rows of that type are replaced by the fresh
 * list, and Get later reads them back by type. The mozayede list is fetched with the user token
 * and returned without being stored. Each method turns any failure into an empty list.
 */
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
    [Table("Category")]
    public class Category
    {
        public int id { set; get; }
        public int pr { set; get; }
        public string name { set; get; }
        public int type { set; get; }
        public int fav { set; get; }
    }

    public class CategoryModel : BaseDb
    {
        public List<Category> MonagheseCategorySubCategoryList()
        {
            try
            {
                var db = GetConnection();
                var service = new TenderAppMobileServiceService();
                var categories = JsonConvert.DeserializeObject<List<Category>>(service.MonagheseCategorySubCategoryList());
                // An empty list from the service leaves the stored rows as they are and returns an
                // empty list. A null result throws on Count and lands in the catch.
                if (categories.Count > 0)
                {
                    var stored = db.Table<Category>().Where(c => c.type == (int) CatType.Monaghesat).ToListAsync().Result;
                    foreach (var s in stored)
                    {
                        // The table has no primary key, so each row is deleted by its values, and
                        // each delete ends before the insert below.
                        db.ExecuteAsync("DELETE FROM Category WHERE id = ? AND pr = ? AND type = ?", s.id, s.pr, s.type).Wait();
                    }
                    foreach (var category in categories)
                    {
                        // Each row is tagged Monaghesat before the insert so that
                        // Get(CatType.Monaghesat) finds it later. Any type sent by the service is
                        // overwritten.
                        category.type = (int) CatType.Monaghesat;
                    }
                    db.InsertAllAsync(categories).Wait();
                    return categories;
                }
                return new List<Category>();
            }
            catch
            {
                return new List<Category>();
            }
        }

        public List<Category> MozayedeCategorySubCategoryList(MType Type)
        {
            try
            {
                var service = new TenderAppMobileServiceService();
                var categories = JsonConvert.DeserializeObject<List<Category>>(service.CategorySubCategoryListWithFav(ShareController.Token, (int) Type));
                if (categories.Count > 0)
                {
                    foreach (var category in categories)
                    {
                        // The tag is the MType value passed in, and these rows are never written
                        // to the database.
                        category.type = (int) Type;
                    }
                    return categories;
                }
                return new List<Category>();
            }
            catch
            {
                return new List<Category>();
            }
        }

        public List<Category> Get(CatType t)
        {
            try
            {
                // Result blocks until the query ends. No match and any error both give an empty
                // list.
                return GetConnection().Table<Category>().Where(c => c.type == (int) t).ToListAsync().Result;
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
