/*
 * A dialog-themed chooser that receives the full country list and the current selection through
 * Box values in intent extras. It shows them in a CountryAdapter and returns the chosen set the
 * same way. CreateIntent and GetIntent are the caller's pair: CreateIntent packs the two lists,
 * and GetIntent unpacks the result written by B_Click and keeps only its keys. Each change
 * reported by the adapter reaches Adapter_ChangeCountry, which edits Adapter.Selecteditems.
 * Checking the id 0 entry clears all others, and checking any other entry removes it.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Melralor.ir.EClass;
using Melralor.ir.Model;
using System.Linq;

namespace Melralor.ir
{
    [Activity(Label = "انتخاب استان - کشور", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@android:style/Theme.Dialog")]
    public class SelectCountry : Activity
    {
        public CountryAdapter Adapter { get; set; }

        /// <summary>
        /// The same key carries the full list into this activity and the selection back out in the
        /// result intent.
        /// </summary>
        const string __CountryList = "bbbb";
        const string __SelectedList = "SelectedList";
        ListView listView;
        public static Intent CreateIntent(Context context, List<CountryModel> countries, List<CountryModel> SelectedList)
        {
            var intent = new Intent(context, typeof(SelectCountry));
            intent.PutExtra(__CountryList, Box.Save(countries));
            intent.PutExtra(__SelectedList, Box.Save(SelectedList));
            return intent;
        }
        public static List<CountryModel> GetIntent(Intent intent)
        {
            return Box.Load<Dictionary<CountryModel, bool>>(intent.GetIntExtra(__CountryList, 0)).Select(c => c.Key).ToList();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SelectCountry);
            listView = FindViewById<ListView>(Resource.Id.companylist);
            Button btnSelect = FindViewById<Button>(Resource.Id.btnselect);

            // Both extras are read back as ints, and Box.Load turns them into lists.
            List<CountryModel> liCountrys = Box.Load<List<CountryModel>>(Intent.GetIntExtra(__CountryList, 0));
            List<CountryModel> SelectedCountry = Box.Load<List<CountryModel>>(Intent.GetIntExtra(__SelectedList, 0));

            // Countrys maps every country to false and only lists what is shown; the checked state
            // lives in Selecteditems. Dictionary.Add throws if either list yields the same key
            // twice.
            Dictionary<CountryModel, bool> Countrys = new Dictionary<CountryModel, bool>();
            Dictionary<CountryModel, bool> Selectedcountrys = new Dictionary<CountryModel, bool>();
            foreach (var item in liCountrys)
            {
                Countrys.Add(item, false);
            }
            foreach (var item in SelectedCountry)
            {
                Selectedcountrys.Add(item, true);
            }

            this.Adapter = new CountryAdapter(this); ;
            Adapter.items = Countrys;
            Adapter.Selecteditems = Selectedcountrys;
            listView.Adapter = Adapter;
            Adapter.ChangeCountry += new CountryAdapter.Change(Adapter_ChangeCountry);
            btnSelect.Click += new EventHandler(B_Click);

            Typeface Font = Typeface.CreateFromAsset(this.Assets, "fonts/BYekan.ttf");
            btnSelect.SetTypeface(Font, TypefaceStyle.Normal);
        }

        /// <summary>
        /// The whole Selecteditems dictionary is saved, which is why GetIntent loads a Dictionary
        /// and not a List.
        /// </summary>
        void B_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent();
            intent.PutExtra(__CountryList, Box.Save(this.Adapter.Selecteditems)); //ذخیره آیتم که کاربر کلیک کرده است
            SetResult(Result.Ok, intent);
            Finish();
        }

        /// <summary>
        /// item is the country with its new checked state. An existing entry is looked up by id,
        /// not by reference. A change on id 0 always takes the first branch: all selections are
        /// cleared, and when checked, id 0 alone is added. Checking any other id first removes an
        /// id 0 entry, so {0} plus a check on 5 gives {5}. Unchecking a country not yet in the set
        /// changes nothing.
        /// </summary>
        void Adapter_ChangeCountry(KeyValuePair<CountryModel, bool> item)
        {

            if (Adapter.Selecteditems.Where(c => c.Key.id == item.Key.id && c.Key.id != 0).FirstOrDefault().Key == null)
            {
                if (item.Key.id == 0)
                {
                    Adapter.Selecteditems.Clear();
                }
                if (item.Value)
                {
                    var allEntry = Adapter.Selecteditems.Where(c => c.Key.id == 0).FirstOrDefault();
                    if (allEntry.Key != null)
                    {
                        Adapter.Selecteditems.Remove(allEntry.Key);

                    }
                    Adapter.Selecteditems.Add(item.Key, item.Value); ;
                }

            }
            else
            {
                // An existing entry is updated when checked and removed when unchecked.
                if (item.Value)
                {
                    Adapter.Selecteditems[item.Key] = item.Value;

                }
                else
                {
                    Adapter.Selecteditems.Remove(item.Key);

                }
            }
            // The rows are refreshed so added or removed checks show at once.
            Adapter.NotifyDataSetChanged();


        }
    }
}
