/*
 * Opens an async SQLite connection to ete.db in the user's personal folder and creates the six
 * tables the models use. Subclasses reach the database through GetConnection.
 */
using SQLite;
using System;
using System.IO;

namespace Melralor.ir.Model
{
    public class BaseDb
    {
        SQLiteAsyncConnection DB;
        public BaseDb()
        {
            // The false argument stores DateTime values as text rather than ticks.
            DB = new SQLiteAsyncConnection(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"ete.db"), false);
        }

        public void CreateTables()
        {
            // Each Wait blocks until that table exists, so the tables are made one after another
            // before CreateTables returns.
            DB.CreateTableAsync<Fav>().Wait();
            DB.CreateTableAsync<FavCategory>().Wait();
            DB.CreateTableAsync<Soft>().Wait();
            DB.CreateTableAsync<User>().Wait();
            DB.CreateTableAsync<Category>().Wait();
            DB.CreateTableAsync<Seen>().Wait();
        }
        public SQLiteAsyncConnection GetConnection()
        {
            if (DB != null)
                return DB;
            else
                return new SQLiteAsyncConnection(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"ete.db"), false);
        }
    }
}
