/*
 * Shows tenders of one MType, each with a title coloured by whether SeenModel reports it seen,
 * dates, country, company, a validity icon and a favourite star. When no user or token is
 * available, the star's state comes from the local favourite store; otherwise it comes from each
 * item's fav field. Tapping the star asks for confirmation, then adds or removes the favourite
 * through FavModel asynchronously. The continuation runs on the scheduler captured at
 * construction, where it updates the matching item's fav, swaps the star image and redraws the
 * list.
 */
using Melralor.ir.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
namespace Melralor.ir.EClass
{
     /// <summary>
     /// Callers fill items after construction. _type is passed to every seen and favourite lookup,
     /// so one adapter serves one tender type.
     /// </summary>
     public class MonaghesatAdapter : BaseAdapter<MonaghesatModel>
    {
         public List<MonaghesatModel> items { set; get; }
         public MType _type { set; get; }
         public FavModel FavModel { set; get; }

         public SeenModel SeenModel { set; get; }

         private Android.Content.Context mycontex;
         /// <summary>
         /// The scheduler is captured at construction, so the adapter must be built on the UI
         /// thread for the favourite continuations to update views.
         /// </summary>
         readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();


         public MonaghesatAdapter(Android.Content.Context mc, MType type)
        {
            mycontex = mc;
            items = new List<MonaghesatModel>();
            FavModel = new FavModel();
            SeenModel = new SeenModel();
            _type = type;
        }

         public override int Count
         {
             get { return items.Count; }
         }

         public override MonaghesatModel this[int position]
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
                 row = LayoutInflater.From(mycontex).Inflate(Resource.Layout.MonakeseRow, null, false);


             }
             Typeface fonttf = Typeface.CreateFromAsset(mycontex.Assets, "fonts/BYekan.ttf");
             TextView txtTitle = row.FindViewById<TextView>(Resource.Id.txtTitle);
             TextView txtDate = row.FindViewById<TextView>(Resource.Id.txtDate);
             TextView txtexDate = row.FindViewById<TextView>(Resource.Id.txtexDate);
             TextView txtowner = row.FindViewById<TextView>(Resource.Id.txtowner);
             TextView txtCountry = row.FindViewById<TextView>(Resource.Id.txtCountry);

             LinearLayout MainLayout = row.FindViewById<LinearLayout>(Resource.Id.MainLayout);

             ImageView btnMonagheseDetil = row.FindViewById<ImageView>(Resource.Id.btnMonagheseDetil);

             ImageView img = row.FindViewById<ImageView>(Resource.Id.ImgMonaghes);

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

             var item = items[position];
             // item.id must be an integer string, since int.Parse throws otherwise.
             if (!SeenModel.Seen(int.Parse(item.id), _type))
             {
                 txtTitle.SetTextColor(Color.Black);
             }
             else
             {
                 // Seen titles take a different colour, while unseen ones stay black.
                 txtTitle.SetTextColor(Color.ParseColor("#f29393"));
             }

                 txtTitle.Text = item.title;
             txtDate.Text = " انتشار : " + item.date.Replace("-", "/");
             txtexDate.Text = " اعتبار : " + item.date_asnad.Replace("-", "/");
             txtCountry.Text =item.country;
             txtowner.Text = item.company;
             // The default is today at midnight. A parse failure uses the same value, so such an
             // item counts as still valid.
             DateTime edate = new DateTime( DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day);
             try
             {
                 edate = PersianDate.GetDate(item.date_asnad.Replace("-", "/"));
             }
             catch
             {
                 edate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
             }
             // The comparison is by day, so a validity date equal to today still shows green with
             // the normal archive icon. Only earlier dates show red with the red icon.
             if (edate >= new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day))
             {
                 txtexDate.SetTextColor(Color.ParseColor("#186611"));
                 img.SetImageResource(Resource.Drawable.ArchiveCol);
             }
             else
             {
                 txtexDate.SetTextColor(Color.Red);
                 img.SetImageResource(Resource.Drawable.ArchiveColRed); 
             }
             // The Tag holds the item for Like_Click, which reads its id and fav back.
             btnMonagheseDetil.Tag = item.ToJava();
             // With no stored user or no token, the star comes from the local favourites store,
             // and item.fav is rewritten to match; otherwise the fav value already on the item is
             // trusted.
             if (new UserModel().Get() == null || string.IsNullOrEmpty(Melralor.ir.Controller.ShareController.Token))
             {
                 // A null result means the tender is not stored locally as a favourite.
                 if (FavModel.Get(int.Parse(item.id),_type) == null)
                 {
                     btnMonagheseDetil.SetImageResource(Resource.Drawable.star_white);
                     item.fav = 0;
                 }
                 else
                 {
                     btnMonagheseDetil.SetImageResource(Resource.Drawable.star_orange);
                     item.fav = 1;
                 }
             }
             else
             {
                 if (item.fav == 0)
                 {
                     btnMonagheseDetil.SetImageResource(Resource.Drawable.star_white);
                 }
                 else
                 {
                     btnMonagheseDetil.SetImageResource(Resource.Drawable.star_orange);
                 }
             }
             // The handler is added only to newly inflated rows, so recycled rows gain no extra
             // handlers. The Tag set above points it at the current item.
             if (convertView == null)
             {
                 btnMonagheseDetil.Click += Like_Click;
             }

             return row;
         }

         /// <summary>
         /// Chooses between removing and adding. FavItem ends non-null when there is no stored user
         /// and the local store holds the tender, or when there is a user and the item's fav is 1.
         /// A null FavItem means add.
         /// </summary>
         void Like_Click(object sender, EventArgs e)
         {
             MonaghesatModel item = (sender as ImageView).Tag.FromJava<MonaghesatModel>();
             Fav FavItem =null;
              if (new UserModel().Get() == null) {
                   FavItem = FavModel.Get(int.Parse(item.id), _type);
              }
              else  if (item.fav == 1)
              {
                  FavItem=new Fav()
                  {
                      company = item.company,
                      country = item.country,
                      date = item.date,
                      date_asnad = item.date_asnad,
                      ID = int.Parse(item.id),
                      id_melralor = int.Parse(item.id),
                      title = item.title,
                      type = (int)_type
                  };
              }
              // The detail model is what Add stores; irantender_id holds the numeric id of the
              // tender.
              MonagheseDetailModel detailModel = new MonagheseDetailModel()
              {
                  province = item.country,
                  date = item.date,
                  company = item.company,
                  date_asnad = item.date_asnad,
                  irantender_id = int.Parse(item.id),
                  title = item.title
              };
              // The prompt follows the same choice: it asks to remove when FavItem is set and to
              // add otherwise.
              var text=FavItem!=null? "آیا مایلید آیتم مورد نظر از لیست علاقمندی حذف گردد ؟":"آیا مایلید آیتم مورد نظر به لیست علاقمندی اضافه گردد ؟";
             AlertDialog.Builder alert = new AlertDialog.Builder(mycontex);
            alert.SetMessage(text);
            alert.SetPositiveButton("موافقم", (s, r) =>
            {
                ProgressDialog progressDialog = new ProgressDialog(mycontex);
                progressDialog.Indeterminate = true;
                progressDialog.SetMessage("در حال ثبت ...");
                progressDialog.Show();

                // Add stores the detail model under _type, and a positive result means success.
                if (FavItem == null)
                {
                    FavModel.Add(detailModel, _type).ContinueWith(t =>
                    {
                        if (t.Result > 0)
                        {
                            // The list entry with the same id gets fav 1, so a later GetView for a
                            // logged-in user keeps the orange star. The tapped image is also
                            // changed straight away.
                            items.Where(c => c.id == item.id).FirstOrDefault().fav = 1;
                            (sender as ImageView).SetImageResource(Resource.Drawable.star_orange);
                            Toast.MakeText(mycontex, "عملیات موفقیت آمیز بود", ToastLength.Long).Show();
                            NotifyDataSetChanged();
                        }
                        else
                        {
                            Toast.MakeText(mycontex, "عملیات با شکست مواجه شد", ToastLength.Long).Show();
                        }
                        // The progress dialog is closed whether the call succeeded or not.
                        progressDialog.Dismiss();
                    }, uiScheduler);
                }
                else
                {
                    // Delete is keyed by the numeric tender id and the type, the same pair that
                    // Add received through the detail model.
                    FavModel.Delete(detailModel.irantender_id, _type).ContinueWith(t =>
                    {
                        if (t.Result > 0)
                        {
                            // Mirrors the add branch, setting fav to 0 and showing the white star.
                            items.Where(c => c.id == item.id).FirstOrDefault().fav = 0;
                            (sender as ImageView).SetImageResource(Resource.Drawable.star_white);
                            Toast.MakeText(mycontex, "مناقصه از لیست علاقمندی حذف گردید", ToastLength.Long).Show();
                            NotifyDataSetChanged();
                        }
                        else
                        {
                            Toast.MakeText(mycontex, "عملیات با شکست مواجه شد", ToastLength.Long).Show();
                        }
                        progressDialog.Dismiss();
                    }, uiScheduler);
                }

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
