/*
 * Manages favourite notices for each MType, switching between the remote service and the local
 * SQLite Fav table. When a user is stored and a token is set, adds, deletes and listings go to the
 * service. Otherwise they act on local rows matched by id_melralor and type. Results are ints: 1
 * or a row count on success, and negative codes otherwise. FavCategory rows hold the categories a
 * user marked, which CatWorker reads when no remembered user is logged in.
 */
using Melralor.ir.Controller;
using Melralor.ir.EClass;
using Melralor.ir.ir.melralor.www;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

namespace Melralor.ir.Model
{
    public class CatModel
    {
        public int id { set; get; }
        public string name { set; get; }
        public bool sub { set; get; }
    }

    [Table("FavCategory")]
    public class FavCategory
    {
        /// <summary>
        /// Auto-incremented local key. CatId is the category's own id.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int CatId { get; set; }
        public string CatName { get; set; }

        /// <summary>
        /// IsSub splits main from sub categories, and Type holds an MType value. CatWorker groups
        /// the rows by these two fields.
        /// </summary>
        public bool IsSub { set; get; }
        public int Type { get; set; }
    }

    public class FavModel : BaseDb
    {
        /// <summary>
        /// Returns every local row for the id and type, or an empty list. It never asks the
        /// service.
        /// </summary>
        public async Task<List<Fav>> Exist(int id_melralor, MType et)
        {
            return await this.GetConnection().Table<Fav>().Where(v => v.id_melralor == id_melralor && v.type == (int)et).ToListAsync();
        }

        /// <summary>
        /// حذف از مورد علاقه
        /// </summary>
        public async Task<int> Delete(int iranmelralorId, MType et)
        {
            // The online path has no try/catch, so a network or parse error surfaces through the
            // returned task. Any first array element other than "1" maps to -1.
            if (new UserModel().Get() != null && !string.IsNullOrEmpty(ShareController.Token))
            {
                //آنلاین

                return (JsonConvert.DeserializeObject<List<string>>(new TenderAppMobileServiceService().RemoveFromFav(ShareController.Token, iranmelralorId, (int)et))[0] == "1") ? 1 : -1;
            }
            else
            {
                //آفلاین
                var result = await GetConnection().FindAsync<Fav>(r => r.id_melralor == iranmelralorId && r.type == (int)et);
                // DeleteAsync returns the number of rows removed, here 1. -1 means the notice was
                // not stored.
                if (result != null)
                    return await GetConnection().DeleteAsync(result);
                else
                    return -1;
            }
        }

        /// <summary>
        /// Return codes: 1 when the service answers "1", and -4 when it does not. Offline, the
        /// inserted row count, or -1 if the notice is already stored. -2 on any exception.
        /// </summary>
        public async Task<int> Add(MonagheseDetailModel item, MType et)
        {
            try
            {
                if (new UserModel().Get() != null && !string.IsNullOrEmpty(ShareController.Token))
                {
                    //آنلاین

                    return (JsonConvert.DeserializeObject<List<string>>(new TenderAppMobileServiceService().AddToFav(ShareController.Token, item.irantender_id, (int)et))[0] == "1") ? 1 : -4;
                }
                else
                {
                    //آفلاین
                    Fav fav = new Fav();
                    // The notice's province goes into the Fav country field.
                    fav.country = item.province;
                    fav.date = item.date;
                    fav.date_asnad = item.date_asnad;
                    fav.id_melralor = item.irantender_id;
                    fav.title = item.title;
                    fav.company = item.company;
                    fav.type = (int)et;
                    var result = await GetConnection().FindAsync<Fav>(r => r.id_melralor == item.irantender_id && r.type == (int)et);
                    // This lookup keeps at most one local row per id and type.
                    if (result == null)
                        return GetConnection().InsertAsync(fav).Result;
                    else
                        return -1;
                }
            }
            catch
            {
                // -2: the add failed, unlike -1 for a notice already stored.
                return -2;
            }
        }

        public List<Fav> GetAll(MType et)
        {
            // Offline rows are sorted in memory by local ID, newest first.
            if (new UserModel().Get() == null || string.IsNullOrEmpty(ShareController.Token))
                return this.GetConnection().Table<Fav>().Where(c => c.type == (int)et).ToListAsync().Result.OrderByDescending(x => x.ID).ToList();
            else
            {
                TenderAppMobileServiceService service = new TenderAppMobileServiceService();

                // A single request is made with the arguments 1 and 100, and no further calls
                // follow.
                var notices = JsonConvert.DeserializeObject<List<MonaghesatModel>>(service.GetFavList(ShareController.Token, (int)et, 1, 100));

                List<Fav> favs = new List<Fav>();

                foreach (var item in notices)
                {
                    // ID takes the service id rather than a local key. Int32.Parse throws on a
                    // non-numeric id, and nothing here catches it.
                    favs.Add(new Fav
                    {
                        company = item.company,
                        country = item.country,
                        date = item.date,
                        date_asnad = item.date_asnad,
                        id_melralor = Int32.Parse(item.id),
                        title = item.title,
                        type = (int)et,
                        ID = Int32.Parse(item.id)
                    });
                }




                return favs;

            }
        }

        /// <summary>
        /// Reads local rows only, giving the first match or null. A query error also gives null.
        /// </summary>
        public Fav Get(int iranmelralorId, MType et)
        {
            try
            {
                return this.GetConnection().Table<Fav>().Where(c => c.id_melralor == iranmelralorId && c.type == (int)et).FirstOrDefaultAsync().Result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up by the local auto-increment ID, or returns null when absent.
        /// </summary>
        public async Task<Fav> GetWId(long Id)
        {
            return await this.GetConnection().Table<Fav>().Where(c => c.ID == Id).FirstOrDefaultAsync();
        }

    }

    /// <summary>
    /// Shape of each item in the service favourite list. Its id arrives as a string and is parsed
    /// in GetAll.
    /// </summary>
    public class MonaghesatModel
    {
        public string id { get; set; }
        public string title { get; set; }
        public string country { get; set; }
        public string date { get; set; }
        public string date_asnad { get; set; }
        public string company { get; set; }
        public int fav { get; set; }
    }
}
