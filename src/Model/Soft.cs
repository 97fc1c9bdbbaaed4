/*
 * Stores and counts Soft rows in a SQLite table through BaseDb's connection.
 */
using System.Linq;
using System.Threading.Tasks;

using SQLite;
namespace Melralor.ir.Model
{
    public class Soft
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public bool FirstRun{ get; set; }
    }

    public class SoftModel : BaseDb
    {
        public async Task<int> Add()
        {
            Soft soft = new Soft();
            soft.FirstRun = false;
            // InsertAsync yields the inserted-row count, not the new ID; each call adds another
            // row with FirstRun false.
            return await GetConnection().InsertAsync(soft);
        }

        public Task<int> GetAll()
        {
            return GetConnection().Table<Soft>().CountAsync();
        }
    }
}
