namespace Melralor.ir.Model
{
    /// <summary>
    /// Notices the user has opened, per type, kept in the Seen table.
    /// </summary>
    public class SeenModel : BaseDb
    {
        public int AddSeen(int id, MType type)
        {
            if (Seen(id, type))
                return 0;
            return GetConnection().InsertAsync(new Seen { MId = id, Type = (int)type }).Result;
        }

        public bool Seen(int id, MType type)
        {
            return GetConnection().Table<Seen>().Where(s => s.MId == id && s.Type == (int)type).CountAsync().Result > 0;
        }
    }
}
