/*
 * Keeps a user's favourite categories in a local SQLite table or on a web service, and pairs them
 * with notice counts from that service. Add and Delete work on the local table when no user record
 * is stored or ShareController.Token is empty, and call the service otherwise. Get, GetAll and
 * DeleteAll only read or clear the local table. GetCount sends the ids of local favourites to the
 * service and matches the returned counts back to them. GetFav builds the whole list, names and
 * counts included, from the service reply for the current token.
 */
using Melralor.ir.Controller;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melralor.ir.Model
{
  public   class FavCategoryModel : BaseDb
	{   public class CategoryCounts
		{
			/// <summary>
			/// cat holds counts for top-level categories and subcat for subcategories, each keyed
			/// by id as a string.
			/// </summary>
			public List<CategoryCount> cat { get; set; }
			public List<CategoryCount> subcat { get; set; }
		}
		public class NamedCategoryCounts
		{
			public List<NamedCategoryCount> cat { get; set; }
			public List<NamedCategoryCount> subcat { get; set; }
		}
		public class CategoryCount
		{
			public string id { get; set; }
			public string count { get; set; }
		}
		public class NamedCategoryCount
		{
			public string id { get; set; }
			public string count { get; set; }
			public string name { get; set; }
		}

		/// <summary>
		/// Locally it returns the result of InsertAsync. Remotely the reply is a JSON list of
		/// strings: "1" in element 0 means success, and element 2 is parsed as the return value.
		/// Any other reply returns -1. CatName is not sent to the service.
		/// </summary>
		public async Task<int> Add(int CatId, string CatName, bool IsSub, MType type)
		{
			UserModel userModel = new UserModel();
			if (userModel.Get() == null || string.IsNullOrEmpty(ShareController.Token))
			{
				FavCategory fav = new FavCategory() { CatId = CatId, CatName = CatName, IsSub = IsSub, Type = (int)type };
				return await GetConnection().InsertAsync(fav);
			}
			else
			{

				var api = new ir.melralor.www.TenderAppMobileServiceService();
				var result = JsonConvert.DeserializeObject<List<string>>(api.AddCategoryToFav(ShareController.Token, CatId, IsSub ? 1 : 0, (int)type));
				if (result[0] == "1")
				{
					return int.Parse(result[2]);
				}
				else

				{
					return -1;
				}
			}

		}

		public FavCategory Get()
		{
			return GetConnection().Table<FavCategory>().FirstOrDefaultAsync().Result;
		}
		/// <summary>
		/// A match needs CatId, Type and IsSub all equal, so one CatId can be a favourite both as a
		/// category and as a subcategory. Any exception returns null.
		/// </summary>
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
			string categoryIds = "";
			string subCategoryIds = "";
			// For example, subcategories 5 and 7 with category 3 give subCategoryIds "5,7" and
			// categoryIds "3". The trailing comma is cut only from a non-empty string, so an empty
			// group is sent as "".
			foreach (var item in li.Where(c => c.IsSub))
			{
				subCategoryIds = subCategoryIds + item.CatId + ",";
			}
			if(subCategoryIds != "")
			   subCategoryIds = subCategoryIds.Remove(subCategoryIds.Length - 1);
			foreach (var item in li.Where(c => c.IsSub == false))
			{
				categoryIds = categoryIds + item.CatId + ",";
			}
			if(categoryIds != "")
			   categoryIds = categoryIds.Remove(categoryIds.Length - 1);
			var counts = new CategoryCounts();
			List<FavCategoryTemp> favCounts = new List<FavCategoryTemp>();
			try
			{
				// For any other MType, counts keeps null lists. With a non-empty li, the first
				// lookup then throws and the catch returns an empty list.
				switch (et)
				{
					case MType.monaghese:
						counts = JsonConvert.DeserializeObject<CategoryCounts>(api.MonagheseFavoriteCount(categoryIds, subCategoryIds));
						break;
					case MType.mozayede:
						counts = JsonConvert.DeserializeObject<CategoryCounts>(api.MozayedeFavoriteCount(categoryIds, subCategoryIds));
						break;
					case MType.estelam:
						counts = JsonConvert.DeserializeObject<CategoryCounts>(api.EstelamFavoriteCount(categoryIds, subCategoryIds));
						break;
					default:
						break;
				}
				foreach (var item in li)
				{
					if (item.IsSub)
					{
						// An id missing from the reply counts 0, and the other counts are kept.
						var match = counts.subcat.Where(d => d.id == item.CatId.ToString()).FirstOrDefault();
						favCounts.Add(new FavCategoryTemp() { Count = int.Parse(match?.count ?? "0"), Fav = item });
					}
					else
					{
						var match = counts.cat.Where(d => d.id == item.CatId.ToString()).FirstOrDefault();
						favCounts.Add(new FavCategoryTemp() { Count = int.Parse(match?.count ?? "0"), Fav = item });
					}
				}
				return favCounts;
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
		/// <summary>
		/// Rows are deleted only when the count is above zero.
		/// </summary>
		public async Task DeleteAll()
		{
			var count = await GetConnection().Table<FavCategory>().CountAsync();
			if (count > 0)
			{
				await GetConnection().DeleteAllAsync<FavCategory>();
			}
		}
		/// <summary>
		/// Returns the DeleteAsync result locally. Remotely it returns 1 when element 0 of the
		/// reply is "1", and -1 otherwise.
		/// </summary>
		public async Task<int> Delete(FavCategory fav)
		{
			UserModel userModel = new UserModel();
			if (userModel.Get() == null || string.IsNullOrEmpty(ShareController.Token))
			{
				// The row is found by ID alone, so fav must carry the ID of a local row.
				var stored = GetConnection().Table<FavCategory>().Where(c => c.ID == fav.ID).FirstOrDefaultAsync().Result;
				return await GetConnection().DeleteAsync(stored);
			}
			else
			{

				var api = new ir.melralor.www.TenderAppMobileServiceService();
				var result = JsonConvert.DeserializeObject<List<string>>(api.RemoveCategoryFromFav(ShareController.Token, fav.CatId, fav.IsSub ? 1 : 0, fav.Type));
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

		/// <summary>
		/// Category entries come first, then subcategory entries. ID is set to the parsed category
		/// id, since these entries are not local rows. No exception is caught here, so a bad reply
		/// or a number that cannot be parsed reaches the caller.
		/// </summary>
		public List<FavCategoryTemp> GetFav(MType type)
		{
			var api = new ir.melralor.www.TenderAppMobileServiceService();
			var counts = JsonConvert.DeserializeObject<NamedCategoryCounts>(api.FavoriteCategorysListWithCountOfUser(ShareController.Token, (int)type));
			var result = new List<FavCategoryTemp>();
			foreach (var item in counts.cat)
			{

				result.Add(new FavCategoryTemp()
				{
					Count = int.Parse(item.count),
					Fav = new FavCategory()
					{
						CatId = int.Parse(item.id),
						IsSub = false,
						CatName = item.name,
						Type = (int)type,
						ID = int.Parse(item.id)
					}
				});

			}
			foreach (var item in counts.subcat)
			{
				result.Add(new FavCategoryTemp()
				{
					Count = int.Parse(item.count),
					Fav = new FavCategory()
						  {
						CatId = int.Parse(item.id),
						IsSub = true,
						CatName = item.name,
						Type = (int)type,
						ID = int.Parse(item.id)
					}
				});
				
			}
			return result;
		}
	}

	/// <summary>
	/// Holds one favourite together with the notice count that GetCount or GetFav found for it.
	/// </summary>
	public class FavCategoryTemp
	{
		public FavCategory Fav { get; set; }
		public int Count { get; set; }
	}
}
