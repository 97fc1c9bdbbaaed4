/*
 * Backs an expandable category list in which group rows show the categories in DataHeader and
 * child rows show the DataChild list keyed by each header. Each child also has a star button
 * marking a favourite. Favourite state comes from the local FavCategoryModel store when there is
 * no stored user or no token, and from the in-memory FavCat list otherwise. Tapping the star asks
 * for confirmation, then adds or deletes through FavCategoryModel, updates FavCat and refreshes
 * the list on the UI thread. Tapping a child's text raises ChildItemClick with its positions.
 */
using Android.App;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Melralor.ir;
using Android.Graphics;
using Melralor.ir.Model;
using System.Threading.Tasks;

namespace Melralor.ir.Adapters
{
    public class ExpandableDataAdapter : BaseExpandableListAdapter
    {
        /// <summary>
        /// Captured at construction, so continuations scheduled on it run on the thread that
        /// created the adapter; this lets the add and delete continuations show toasts and call
        /// NotifyDataSetChanged.
        /// </summary>
        private readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

        public delegate void ChildClickEventArgs(int groupPosition, int childPosition);
        public event ChildClickEventArgs ChildItemClick;
        public delegate void GroupClickEventArgs(int groupPosition);
        public event GroupClickEventArgs GroupClickItemClick;


        Activity _context;
        /// <summary>
        /// Sets the group order; every child lookup first indexes this list and then uses the
        /// Category as the DataChild key.
        /// </summary>
        public List<Category> DataHeader { get; set; }
        /// <summary>
        /// Must hold a list for each header in DataHeader, or child lookups such as
        /// GetChildrenCount throw KeyNotFoundException.
        /// </summary>
        public Dictionary<Category, List<Category>> DataChild { get; set; }
        public MType MType { get; set; }
        public FavCategoryModel FavCategoryModel { get; set; }
        /// <summary>
        /// Favourites of the signed-in user; read when a user and token exist, and changed in place
        /// after each successful add or delete.
        /// </summary>
        public List<FavCategoryTemp> FavCat { get; set; }
        private UserModel userModel = new UserModel();


        public ExpandableDataAdapter(List<FavCategoryTemp> _FavCat, Activity context, MType type)
        {
            _context = context;
            DataHeader = new List<Category>();
            DataChild = new Dictionary<Category, List<Category>>();
            MType = type;
            FavCategoryModel = new FavCategoryModel();
            FavCat = _FavCat;
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            // Returns only the child's name; GetChildView casts it back to string and re-reads the
            // Category from DataChild when it needs more.
            return DataChild[DataHeader[groupPosition]][childPosition].name;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            Typeface font = Typeface.CreateFromAsset(_context.Assets, "fonts/BYekan.ttf");
            var item = (string)GetChild(groupPosition, childPosition);
            if (convertView == null)
            {
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.SubCateqoryItem, null);
            }
            TextView TxtListChild = (TextView)convertView.FindViewById(Resource.Id.TxtSubCategoryItem);
            var BtnFavCat = (ImageButton)convertView.FindViewById(Resource.Id.BtnFavSubItem);
            TxtListChild.Text = item;

            // A recycled row already carries the handler, and this guard stops a second
            // subscription that would open two dialogs per tap. The handler is shared by all rows
            // and learns which row was tapped from the tag set below.
            if (!BtnFavCat.HasOnClickListeners)
            {
                BtnFavCat.Click += Fav_Click;
            }

            var category = DataChild[DataHeader[groupPosition]][childPosition];

            // A category counts as a subcategory when pr is non-zero, and that flag plus id and
            // type identify a favourite. Without a stored user or token the local store is checked
            // using the adapter's MType. Otherwise FavCat is searched, matching on the category's
            // own type.
            if (userModel.Get() == null || string.IsNullOrEmpty(Controller.ShareController.Token))
            {
                if (FavCategoryModel.Get(category.id, (category.pr == 0 ? false : true), this.MType) == null)
                {
                    BtnFavCat.SetImageResource(Resource.Drawable.star23);
                }
                else
                {
                    BtnFavCat.SetImageResource(Resource.Drawable.star2);
                }
            }
            else
            {
                var Issub = (category.pr == 0 ? false : true);
                if (FavCat.Where(c => c.Fav.CatId == category.id && c.Fav.IsSub == Issub && c.Fav.Type == category.type).FirstOrDefault() == null)
                {
                    BtnFavCat.SetImageResource(Resource.Drawable.star23);
                }
                else
                {
                    BtnFavCat.SetImageResource(Resource.Drawable.star2);
                }
            }



            if (!TxtListChild.HasOnClickListeners)
            {
                TxtListChild.Click += TxtListChild_Click;
            }

            // Tags are rewritten on every bind because the view may be recycled for another
            // position. A row first bound at group 0, child 3 and then reused for group 2, child 1
            // reports [2, 1] when tapped.
            BtnFavCat.Tag = new List<int> { groupPosition, childPosition }.ToJava<List<int>>();
            TxtListChild.Tag = new List<int> { groupPosition, childPosition }.ToJava<List<int>>();
            TxtListChild.SetTypeface(font, TypefaceStyle.Normal);
            return convertView;
        }
        void Fav_Click(object sender, EventArgs e)
        {
            // Reads back the [group, child] pair stored in the tag by GetChildView.
            var positions = (sender as ImageButton).Tag.FromJava<List<int>>();
            var groupPosition = positions[0];
            var childPosition = positions[1];
            var category = this.DataChild[DataHeader[groupPosition]][childPosition];
            FavCategory FavItem = null;
            // FavItem ends up as the existing favourite or null. That decides both the
            // confirmation text and whether the positive button adds or deletes.
            if (new UserModel().Get() == null || String.IsNullOrEmpty(Controller.ShareController.Token))
            {
                FavItem = FavCategoryModel.Get(category.id, (category.pr == 0 ? false : true), this.MType);
            }
            else
            {
                if (FavCat != null)
                {
                    var match = FavCat.Where(f => f.Fav.CatId == category.id && (f.Fav.IsSub == (category.pr == 0 ? false : true)) && f.Fav.Type == (int)this.MType).FirstOrDefault();
                    if (match != null)
                        FavItem = match.Fav;
                }
            }
            string message = (FavItem != null ? "آیا مایلید دسته مورد نظر از لیست علاقمندی حذف گردد ؟" : "آیا مایلید دسته مورد نظر به لیست علاقمندی اضافه گردد ؟");


            // Entries with a pr of 0 are saved under their group header's name, and subcategories
            // under their own name.
            var Name = category.pr == 0 ? this.DataHeader[groupPosition].name : category.name;
            AlertDialog.Builder alert = new AlertDialog.Builder(_context);
            alert.SetMessage(message);
            alert.SetPositiveButton("موافقم", (s, r) =>
            {
                ProgressDialog progressDialog = new ProgressDialog(_context);
                progressDialog.Indeterminate = true;
                progressDialog.SetMessage("در حال ثبت ...");
                progressDialog.Show();
                if (FavItem == null)
                {
                    FavCategoryModel.Add(category.id, Name, (category.pr == 0 ? false : true), this.MType).ContinueWith(t =>
                    {
                        // An add result of zero or more counts as success and is kept as the
                        // entry's Count. Because the continuation runs on uiScheduler, the FavCat
                        // change, the toast, the refresh and the dialog dismissal all happen on
                        // the UI thread.
                        if (t.Result >= 0)
                        {
                            FavCat.Add(new FavCategoryTemp() { Count = t.Result, Fav = new FavCategory() { CatId = category.id, CatName = Name, IsSub = (category.pr == 0 ? false : true), Type = (int)MType, ID = category.id } });
                            Toast.MakeText(_context, "عملیات ثبت شد", ToastLength.Long).Show();
                            this.NotifyDataSetChanged();
                        }
                        else
                        {
                            Toast.MakeText(_context, "عملیات با شکست مواجه شد", ToastLength.Long).Show();
                        }
                        progressDialog.Dismiss();
                    }, uiScheduler);
                }
                else
                {
                    FavCategoryModel.Delete(FavItem).ContinueWith(t =>
                    {
                        // Deletion needs a strictly positive result, whereas add also accepts
                        // zero.
                        if (t.Result > 0)
                        {
                            // Removes the first FavCat entry matching the category's id, sub flag
                            // and the adapter's MType, then refreshes so the star is redrawn from
                            // the updated list.
                            FavCat.Remove(FavCat.Where(f => (f.Fav.CatId == category.id && f.Fav.IsSub == (category.pr == 0 ? false : true) && f.Fav.Type == (int)MType)).FirstOrDefault());
                            Toast.MakeText(_context, "دسته از لیست علاقمندی حذف گردید", ToastLength.Long).Show();
                            this.NotifyDataSetChanged();
                        }
                        else
                        {
                            Toast.MakeText(_context, "عملیات با شکست مواجه شد", ToastLength.Long).Show();
                        }
                        progressDialog.Dismiss();
                    }, uiScheduler);
                }

            });
            // Cancelling leaves the favourite state unchanged.
            alert.SetNegativeButton("مخالفم", (s, r) => { });
            alert.Create().Show();

        }
        void TxtListChild_Click(object sender, EventArgs e)
        {
            var positions = (sender as TextView).Tag.FromJava<List<int>>();
            var groupPosition = positions[0];
            var childPosition = positions[1];
            // Without subscribers the tap is ignored.
            if (ChildItemClick != null)
            {
                ChildItemClick(groupPosition, childPosition);
            }
        }

        public override int GetChildrenCount(int groupPosition)
        {
            return DataChild[DataHeader[groupPosition]].Count;
        }
        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return DataHeader[groupPosition].name;
        }

        public override int GroupCount
        {
            get
            {
                return DataHeader.Count;
            }
        }
        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }
        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            string header = (string)GetGroup(groupPosition);
            Typeface font = Typeface.CreateFromAsset(_context.Assets, "fonts/BYekan.ttf");
            convertView = convertView ?? _context.LayoutInflater.Inflate(Resource.Layout.CateqoryItem, null);
            TextView LblListHeader = (TextView)convertView.FindViewById(Resource.Id.LblCategoryItem);
            LblListHeader.Text = header;
            LblListHeader.SetTypeface(font, TypefaceStyle.Normal);
            if (convertView == null)
            {
                LblListHeader.Click += LblListHeader_Click;
                LblListHeader.Tag = groupPosition;
            }
            return convertView;
        }
        void LblListHeader_Click(object sender, EventArgs e)
        {
            var tag = (int)(sender as TextView).Tag;
            if (GroupClickItemClick != null)
            {
                GroupClickItemClick(tag);
            }
        }

        public override bool HasStableIds
        {
            // Ids are positions, which shift when DataHeader or DataChild change, so they are
            // reported as unstable.
            get { return false; }
        }
        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        class ViewHolderItem : Java.Lang.Object
        {
        }


    }
}
