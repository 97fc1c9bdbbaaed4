/*
 * Shows a list of Fav entries, each with a title, publication and validity dates, country, company
 * and a delete image. The validity date is parsed as a Persian date and coloured by whether it
 * lies in the future. Deleting asks for confirmation, shows a progress dialog and calls
 * FavModel.Delete asynchronously. Its continuation runs on the scheduler captured at construction,
 * where it removes the entry, shows a toast and redraws. The list is the reference passed to the
 * constructor, so removals also change the caller's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Melralor.ir.Model;
using Melralor.ir;


namespace Melralor.ir.EClass
{
     public class FavAdapter : BaseAdapter<Fav>
    {

         List<Fav> items = new List<Fav>();

        private Android.Content.Context mycontex;

        private ProgressDialog progressDialog;
        /// <summary>
        /// The scheduler is captured when the adapter is built, so construction must happen on the
        /// UI thread for the delete continuation to touch views there.
        /// </summary>
        readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();
         public FavAdapter(Android.Content.Context mc,List<Fav> li)
        {
            mycontex = mc;
            items = li;
        }

         public override int Count
         {
             get { return items.Count; }
         }

         public override Fav this[int position]
         {
             get { return items[position]; }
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
                 row = LayoutInflater.From(mycontex).Inflate(Resource.Layout.FavRow, null, false);


             }
             Typeface fonttf = Typeface.CreateFromAsset(mycontex.Assets, "fonts/BYekan.ttf");
             TextView txtTitle = row.FindViewById<TextView>(Resource.Id.txtTitle);
             TextView txtDate = row.FindViewById<TextView>(Resource.Id.txtDate);
             TextView txtexDate = row.FindViewById<TextView>(Resource.Id.txtexDate);
             TextView txtowner = row.FindViewById<TextView>(Resource.Id.txtowner);
             TextView txtCountry = row.FindViewById<TextView>(Resource.Id.txtCountry);

             LinearLayout MainLayout = row.FindViewById<LinearLayout>(Resource.Id.MainLayout);

             ImageView btndelete = row.FindViewById<ImageView>(Resource.Id.btndelete);

             txtTitle.SetTypeface(fonttf, TypefaceStyle.Normal);
             txtDate.SetTypeface(fonttf, TypefaceStyle.Normal);
             txtCountry.SetTypeface(fonttf, TypefaceStyle.Normal);
             txtexDate.SetTypeface(fonttf, TypefaceStyle.Normal);
             txtowner.SetTypeface(fonttf, TypefaceStyle.Normal);

             txtTitle.TextSize = 14;
             txtCountry.TextSize = 12;
             txtowner.TextSize = 12;

             // Odd positions get a grey stripe and even ones get white.
             if (position % 2 != 0)
             {
                 MainLayout.SetBackgroundColor(Color.ParseColor("#dddbdb"));
             }
             else
             {
                 MainLayout.SetBackgroundColor(Color.ParseColor("#ffffff"));
             }

             var fav = items[position];

             txtTitle.Text = fav.title;
             // Dashes become slashes for display, so a-b-c shows as a/b/c. The validity date is
             // parsed in that same form below.
             txtDate.Text = " انتشار : " + fav.date.Replace("-", "/");
             txtexDate.Text = " اعتبار : " + fav.date_asnad.Replace("-", "/");
             txtCountry.Text =fav.country;
             txtowner.Text = fav.company;
             DateTime edate = DateTime.Now;
             try
             {
                 edate = PersianDate.GetDate(fav.date_asnad.Replace("-", "/"));
             }
             catch
             {
                 // An unparsable date falls back to now, which the strict comparison below then
                 // treats as expired.
                 edate = DateTime.Now;
             }
             // Only dates strictly after the current moment count as still valid and show green.
             // The rest show red.
             if (edate > DateTime.Now)
             {
                 txtexDate.SetTextColor(Color.ParseColor("#186611"));
             }
             else
             {
                 txtexDate.SetTextColor(Color.Red);
             }
             if (convertView == null)
             {
                 btndelete.Click += Btndelete_Click;
             }
             // The Tag is reset on every call so that the handler, attached once per inflated row,
             // deletes the row's current item.
             btndelete.Tag = fav.ToJava();

             return row;
         }

         void Btndelete_Click(object sender, EventArgs e)
         {
             Fav fav = (sender as ImageView).Tag.FromJava<Fav>();
             // Nothing is deleted until the positive button is pressed.
             AlertDialog.Builder alert = new AlertDialog.Builder(mycontex);
             alert.SetMessage("آیا مایلید آیتم مورد نظر از لیست علاقمندی حذف گردد ؟");
             alert.SetPositiveButton("موافقم", (s, r) =>
             {
                 FavModel FavModel = new FavModel();
                 progressDialog = new ProgressDialog(mycontex);
                 progressDialog.Indeterminate = true;
                 progressDialog.SetMessage("در حال اعمال ...");
                 progressDialog.Show();
                 // A positive result count means the store removed the entry. The continuation
                 // runs on the UI scheduler and dismisses the progress dialog in both branches.
                 FavModel.Delete(fav.id_melralor,(MType)fav.type).ContinueWith(t =>
                 {
                     if (t.Result > 0)
                     {
                         // Removes by ID rather than by object.
                         items.Remove(items.Where(c => c.ID == fav.ID).FirstOrDefault());
                         Toast.MakeText(mycontex, "آیتم از لیست علاقمندی حذف گردید", ToastLength.Long).Show();
                         NotifyDataSetChanged();
                     }
                     else
                     {
                         Toast.MakeText(mycontex, "عملیات با شکست مواجه شد", ToastLength.Long).Show();
                     }
                     progressDialog.Dismiss();
                 }, uiScheduler);

             });
             alert.SetNegativeButton("مخالفم", (s, r) =>
             {
                 // Declining only closes the dialog.
                 return;
             });
             Dialog dialog = alert.Create();
             dialog.Show();
         }

    }
}
