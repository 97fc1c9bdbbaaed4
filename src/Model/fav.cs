using Melralor.ir.ir.melralor.www;
using Newtonsoft.Json;

namespace Melralor.ir.Model
{
	/// <summary>
	/// A locally stored notice; ID is assigned by SQLite and id_melralor holds the notice's own id.
	/// </summary>
	public class Fav
	{
		
		public Fav()
		{
		}

		[SQLite.PrimaryKey, SQLite.AutoIncrement]
		public int ID { get; set; }
		public int id_melralor { get; set; }
		public string title { get; set; }
		public string country { get; set; }
		public string date { get; set; }
		public string date_asnad { get; set; }
		public string company { get; set; }
		public int type { get; set; }
		
	}
}
