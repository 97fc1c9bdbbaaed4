using Melralor.ir.Controller;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melralor.ir.Model
{
  /// <summary>
  /// Stores favourite categories locally when no user is signed in, and otherwise sends each change
  /// to the web service.
  /// </summary>
  public   class FavCategoryModel : BaseDb
	{   public class temp
		{
			public List<g> cat { get; set; }
			public List<g> subcat { get; set; }
		}
		public class tempnew
		{
			public List<g1> cat { get; set; }
			public List<g1> subcat { get; set; }
		}
		public class g
		{
			public string id { get; set; }
			public string count { get; set; }
		}
		public class g1
		{
			public string id { get; set; }
			public string count { get; set; }
			public string name { get; set; }
		}

		public async Task<int> Add(int CatId, string CatName, bool IsSub, MType T)
		{
			UserModel U = new UserModel();
			// Both a stored user and a token are needed to use the server; lacking either, the
			// favourite is kept only in the local database.
			if (U.Get() == null || string.IsNullOrEmpty(ShareController.Token))
			{
				FavCategory fav = new FavCategory() { CatId = CatId, CatName = CatName, IsSub = IsSub, Type = (int)T };
				return await GetConnection().InsertAsync(fav);
			}
			else
			{

				var api = new ir.melralor.www.TenderAppMobileServiceService();
				// The reply is a JSON array of strings; "1" in the first element means success and
				// the third element holds the new id.
				var result = JsonConvert.DeserializeObject<List<string>>(api.AddCategoryToFav(ShareController.Token, CatId, IsSub ? 1 : 0, (int)T));
				if (result[0] == "1")
				{
					return int.Parse(result[2]);
				}
				else

				{
					// -1 signals a server refusal, while the local path returns the insert result.
					return -1;
				}
			}

		}

		public FavCategory Get()
		{
			return GetConnection().Table<FavCategory>().FirstOrDefaultAsync().Result;
		}
		public FavCategory Get(int catid, bool Sub, MType et)
		{
			try
			{

				return GetConnection().Table<FavCategory>().Where(c => c.CatId == catid && c.Type == (int)et && c.IsSub == Sub).FirstOrDefaultAsync().Result;
			}
			catch
			{

				return null;
			}
		}
		public List<FavCategoryTemp> GetCount(List<FavCategory> li, MType et)
		{
			var api = new ir.melralor.www.TenderAppMobileServiceService();
			string result1 = "";
			string result = "";
			// Sub-category ids and top-level ids go in two separate comma lists, so ids 3 and 7
			// become "3,7" with the trailing comma cut.
			foreach (var item in li.Where(c => c.IsSub))
			{
				result = result + item.CatId + ",";
			}
			if(result != "")
			   result = result.Remove(result.Length - 1);
			foreach (var item in li.Where(c => c.IsSub == false))
			{
				result1 = result1 + item.CatId + ",";
			}
			if(result1 != "")
			   result1 = result1.Remove(result1.Length - 1);
			var temp = new temp();
			List<FavCategoryTemp> _li = new List<FavCategoryTemp>();
			try
			{
				switch (et)
				{
					case MType.monaghese:
						// Top-level ids are passed first and sub-category ids second.
						temp = JsonConvert.DeserializeObject<temp>(api.MonagheseFavoriteCount(result1, result));
						break;
					case MType.mozayede:
						temp = JsonConvert.DeserializeObject<temp>(api.MozayedeFavoriteCount(result1, result));
						break;
					case MType.estelam:
						temp = JsonConvert.DeserializeObject<temp>(api.EstelamFavoriteCount(result1, result));
						break;
					default:
						break;
				}
				foreach (var item in li)
				{
					if (item.IsSub)
					{
						// An id missing from the reply counts 0, and the other counts are kept.
						var j = temp.subcat.Where(d => d.id == item.CatId.ToString()).FirstOrDefault();
						_li.Add(new FavCategoryTemp() { Count = int.Parse(j?.count ?? "0"), Fav = item });
					}
					else
					{
						var j = temp.cat.Where(d => d.id == item.CatId.ToString()).FirstOrDefault();
						_li.Add(new FavCategoryTemp() { Count = int.Parse(j?.count ?? "0"), Fav = item });
					}
				}
				return _li;
			}
			catch
			{

				// Any service or parse failure yields an empty list, never a partial one.
				return new List<FavCategoryTemp>();
			}
		}

		public List<FavCategory> GetAll(MType type)
		{
			return GetConnection().Table<FavCategory>().Where(c => c.Type == (int)type).ToListAsync().Result;
		}
		public async Task DeleteAll()
		{
			var count = await GetConnection().Table<FavCategory>().CountAsync();
			if (count > 0)
			{
				await GetConnection().DeleteAllAsync<FavCategory>();
			}
		}
		public async Task<int> Delete(FavCategory Id)
		{
			UserModel U = new UserModel();
			// The same signed-in test as Add picks local or server removal.
			if (U.Get() == null || string.IsNullOrEmpty(ShareController.Token))
			{
				var _first = GetConnection().Table<FavCategory>().Where(c => c.ID == Id.ID).FirstOrDefaultAsync().Result;
				return await GetConnection().DeleteAsync(_first);
			}
			else
			{

				var api = new ir.melralor.www.TenderAppMobileServiceService();
				// The server matches on category id, sub flag and type, not on the local row ID.
				var result = JsonConvert.DeserializeObject<List<string>>(api.RemoveCategoryFromFav(ShareController.Token, Id.CatId, Id.IsSub ? 1 : 0, Id.Type));
				if (result[0] == "1")
				{
					return 1;
				}
				else
				{
					return -1;
				}
			}
		}

		public List<FavCategoryTemp> GetFav(MType _Type)
		{
			var api = new ir.melralor.www.TenderAppMobileServiceService();
			var temp1 = api.FavoriteCategorysListWithCountOfUser(ShareController.Token, (int)_Type);
           var temp = new tempnew();
			
			temp = JsonConvert.DeserializeObject<tempnew>(temp1);
			var result1 = new List<FavCategoryTemp>();
			foreach (var item in temp.cat)
			{

				result1.Add(new FavCategoryTemp()
				{
					Count = int.Parse(item.count),
					Fav = new FavCategory()
					{
						CatId = int.Parse(item.id),
						IsSub = false,
						CatName = item.name,
						Type = (int)_Type,
						ID = int.Parse(item.id)
					}
				});

			}
			foreach (var item in temp.subcat)
			{
				result1.Add(new FavCategoryTemp()
				{
					Count = int.Parse(item.count),
					Fav = new FavCategory()
						  {
						CatId = int.Parse(item.id),
						IsSub = true,
						CatName = item.name,
						Type = (int)_Type,
						ID = int.Parse(item.id)
					}
				});
				
			}
			return result1;
		}
	}

	public class FavCategoryTemp
	{
		public FavCategory Fav { get; set; }
		public int Count { get; set; }
	}
}
