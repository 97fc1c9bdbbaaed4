/*
 * Binds model collections to Android list rows through two adapters. CatAdapter shows each
 * CatModel name beside a delete image, and a tap removes that model from items and redraws.
 * CountryAdapter keeps a dictionary from CountryModel to a checked flag and shows each entry as a
 * checkbox. Taps are written back into that dictionary and reported through ChangeCountry. Both
 * adapters recycle rows: a click handler is attached only when a row is first inflated, while Tag
 * is reset on every GetView call so that handler acts on the row's current item.
 */
using Melralor.ir.Controller;
using Melralor.ir.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
namespace Melralor.ir.EClass
{
     public class CatAdapter : BaseAdapter<CatModel>
    {
         /// <summary>
         /// Callers fill or replace this list after construction. Count, the indexer and GetView
         /// read it directly, and Img_Click removes from it.
         /// </summary>
         public List<CatModel> items { set; get; }
         private Context mycontex;
         public CatAdapter(Context mc)
        {
            mycontex = mc;
            items = new List<CatModel>();
        }

         public override int Count
         {
             get { return items.Count; }
         }

         public override CatModel this[int position]
         {
             get { return items[position]; }
         }

         public override long GetItemId(int position)
         {
             // The id is just the position, so after a removal the id of every later row shifts
             // down by one.
             return position;
         }

         public override View GetView(int position, View convertView, ViewGroup parent)
         {
             View row = convertView;


             if (row == null)
             {
                 row = LayoutInflater.From(mycontex).Inflate(Resource.Layout.CatRow, null);


             }
             Typeface fonttf = Typeface.CreateFromAsset(mycontex.Assets, "fonts/BYekan.ttf");
             TextView txtName = row.FindViewById<TextView>(Resource.Id.txtName);
             ImageView btnDelete = row.FindViewById<ImageView>(Resource.Id.btnDelete);

             // The check is on convertView, not row, so the handler is added once per inflated
             // row. Adding it on every call would stack handlers on recycled rows.
             if (convertView == null)
             {
                 btnDelete.Click += Img_Click;
             }
            
             txtName.SetTextColor(Color.Black);
             txtName.SetTypeface(fonttf, TypefaceStyle.Normal);

             txtName.Text = items[position].name;
             // Tag is rewritten on each call because a recycled row may now show a different item
             // from the one it showed when its handler was attached.
             btnDelete.Tag = items[position].ToJava();
            return row;
         }

         void Img_Click(object sender, EventArgs e)
         {
             CatModel item = (sender as ImageView).Tag.FromJava<CatModel>();
             // List.Remove drops the first entry equal to the model read back from the Tag and
             // leaves the list unchanged if no entry is equal. NotifyDataSetChanged then redraws
             // the rows.
             items.Remove(item);
             NotifyDataSetChanged();
         }
    }


     public class CountryAdapter : BaseAdapter<CountryModel>
     {
        
         public  event Change ChangeCountry;
         public delegate void Change(KeyValuePair<CountryModel, bool> I);
         
        
         public Dictionary<CountryModel, bool> items { set; get; }

         /// <summary>
         /// This collection is read only by GetView, to set each checkbox's initial state, and it
         /// starts empty.
         /// </summary>
         public Dictionary<CountryModel, bool> Selecteditems { set; get; }

         public Context mycontex { set; get; }
         public CountryAdapter(Context mc)
         {
             items = new Dictionary<CountryModel, bool>();
             Selecteditems = new Dictionary<CountryModel, bool>();
             mycontex = mc;
         }

         public override int Count
         {
             get { return items.Count; }
         }

         public override CountryModel this[int position]
         {
             // A position maps to the position-th key in the dictionary's enumeration order,
             // walked from the start on each call.
             get { return items.Keys.ElementAt(position); }
         }

         public override long GetItemId(int position)
         {
             return position;
         }

         public override View GetView(int position, View convertView, ViewGroup parent)
         {
             View row = convertView;


             if (row == null)
             {
                 row = LayoutInflater.From(mycontex).Inflate(Resource.Layout.CountryRow, null);


             }
             Typeface fonttf = Typeface.CreateFromAsset(mycontex.Assets, "fonts/BYekan.ttf");
             CheckBox txtName = row.FindViewById<CheckBox>(Resource.Id.txtTitle);
             if (convertView == null)
             {
                 txtName.Click += Txt_Click;
             }
             txtName.SetTextColor(Color.Black);
             txtName.SetTypeface(fonttf, TypefaceStyle.Normal);
             var country=items.Keys.ElementAt(position);
             try
             {
                 // A country missing from Selecteditems makes the indexer throw
                 // KeyNotFoundException. The catch turns that into an unchecked box.
                 txtName.Checked = Selecteditems[country];
             }
             catch
             {
                 txtName.Checked = false;
             }
             // Ids above 31 get a grey background, and the rest get white.
             if (country.id > 31)
             {
                 row.SetBackgroundColor(Color.ParseColor("#e2e0e0"));
             }
             else
             {
                 row.SetBackgroundColor(Color.ParseColor("#ffffff"));
             }
             txtName.Text = country.name;
             // The Tag carries the country and its current flag in items, but the click handlers
             // read back only the key.
             txtName.Tag = new KeyValuePair<CountryModel, bool>(country,items[country]).ToJava();
            return row;
         }
        

         /// <summary>
         /// Stores the box's new state in items and then reports it. Checking the entry with id 0
         /// reports that entry as true and redraws every row. Any other change, such as unchecking
         /// id 5, reports that country with its new state, which here is false.
         /// </summary>
         void Txt_Click(object sender, EventArgs e)
         {
             KeyValuePair<CountryModel, bool> entry = (sender as CheckBox).Tag.FromJava<KeyValuePair<CountryModel, bool>>();
             var country = entry.Key;
             items[country] = (sender as CheckBox).Checked; 
             if (country.id == 0 && (sender as CheckBox).Checked)
             {
                 var allEntry=items.Where(c=>c.Key.id==0).FirstOrDefault();
                 if(ChangeCountry != null )
                 ChangeCountry(new KeyValuePair<CountryModel, bool>(allEntry.Key, true));
                 NotifyDataSetChanged();
             }
             else if (ChangeCountry != null)
             ChangeCountry(new KeyValuePair<CountryModel,bool>(country, (sender as CheckBox).Checked));
         }

         /// <summary>
         /// Repeats Txt_Click's logic with the signature of a CheckedChange handler.
         /// </summary>
         void Txt_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
         {
             KeyValuePair<CountryModel, bool> entry = (sender as CheckBox).Tag.FromJava<KeyValuePair<CountryModel, bool>>();
             var country = entry.Key;
             items[country] = (sender as CheckBox).Checked; 
             if (country.id == 0 && (sender as CheckBox).Checked)
             {
                 var allEntry = items.Where(c => c.Key.id == 0).FirstOrDefault();
                 if (ChangeCountry != null)
                     ChangeCountry(new KeyValuePair<CountryModel, bool>(allEntry.Key, true));
                 NotifyDataSetChanged();
             }
             else if (ChangeCountry != null)
            ChangeCountry(new KeyValuePair<CountryModel, bool>(country, (sender as CheckBox).Checked));
         }
     }



}
