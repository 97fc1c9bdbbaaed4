/*
 * Saves a login (user name, password, remember flag) in a local SQLite table and relays contact
 * and renewal messages to a web service. Add updates the first stored row when any exists and
 * inserts only into an empty table. All database calls block on their async results through Result
 * or Wait.
 */
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Newtonsoft.Json;
using Melralor.ir.Controller;
using Melralor.ir.ir.melralor.www;

namespace Melralor.ir.Model
{
    public class User
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string UserName { get; set; }
        public string Pass { get; set; }
        public bool RememberMe { get; set; }
    }

    public class UserModel : BaseDb
    {
        public bool Add(string userName, string password, bool remember)
        {
            // With several rows present, only the row FirstOrDefaultAsync returns is overwritten.
            if (this.GetConnection().Table<User>().CountAsync().Result > 0)
            {
                var user = this.GetConnection().Table<User>().FirstOrDefaultAsync().Result;
                user.UserName = userName;
                user.Pass = password;
                user.RememberMe = remember;
                // UpdateAsync returns the number of rows changed, so true means the stored row was
                // rewritten.
                return this.GetConnection().UpdateAsync(user).Result > 0;
            }
            else
            {
                User user = new User();
                user.UserName = userName;
                user.Pass = password;
                user.RememberMe = remember;
                return this.GetConnection().InsertAsync(user).Result > 0;
            }
        }
        public User Get()
        {
            // Null when no login has been saved.
            return this.GetConnection().Table<User>().FirstOrDefaultAsync().Result;
        }
        public void DeleteAll()
        {
            if (this.GetConnection().Table<User>().CountAsync().Result > 0)
            {
                // Rows are fetched first, then deleted one by one, each delete finishing before
                // the next starts.
                var result = this.GetConnection().Table<User>().ToListAsync().Result;
                foreach (var item in result)
                {
                    this.GetConnection().DeleteAsync(item).Wait();
                }
            }
        }

        public void Login()
        {
        }


        public string Email(string Name, string Tell, string message, string UserName)
        {
            try
            {
                TenderAppMobileServiceService service = new TenderAppMobileServiceService();

                // The reply is a JSON string array, and its second element is returned; bad JSON,
                // a shorter array or a service error all yield the fixed message below.
                return JsonConvert.DeserializeObject<List<string>>(service.ContactUs(Name, Tell, message, UserName))[1];
            }
            catch
            {
                return "عملیات با شکست مواجه شد";
            }
        }

        public string Temdid(string Name, string Tell, string message, string UserName,string Token)
        {
            try
            {
                TenderAppMobileServiceService service = new TenderAppMobileServiceService();

                // The service takes UserName and Token first, then Name, Tell and message, which
                // differs from this method's parameter order.
                return JsonConvert.DeserializeObject<List<string>>(service.ReNewService(UserName, Token, Name, Tell, message))[1];
            }
            catch
            {
                return "عملیات با شکست مواجه شد";
            }
        }
    }
}
