/*
 * Turns a list of ATPDTO records into Android list rows. The list control reads Count and then
 * calls GetView for each position. GetView inflates ATP_Row when no recycled view is passed in. It
 * copies the record's fields into the row only when mode is "1". The activity, list and mode are
 * set once in the constructor.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using QuateNo;

using Android.Locations;
using Android.OS;
using Android.Provider;

namespace QuateNo.UReports
{
    class ReoprtATPAdapter : BaseAdapter<ATPDTO>
    {
        readonly Activity context;
        private readonly List<ATPDTO> items;
        private string mode;

        /// <summary>
        /// The list is stored as given, not copied, so later changes to it change what Count and
        /// GetView report.
        /// </summary>
        public ReoprtATPAdapter(Activity context, List<ATPDTO> items, string mode)
        {
            this.context = context;
            this.items = items;
            this.mode = mode;
            
        }

        public override ATPDTO this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        /// <summary>
        /// The id is the position itself, so a row's id changes when the list order changes.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            var item = items[position];

            View view = convertView;

            // A row is inflated in every mode, so the list never gets a null view; only mode "1"
            // fills it.
            if (view == null)// no view to re-use, create new
                view = context.LayoutInflater.Inflate(Resource.Layout.ATP_Row, null);

            // Mode is only set in the constructor, so in any other mode every row keeps the
            // layout's default text.
            if (mode == "1")
            {


                view.FindViewById<TextView>(Resource.Id.ATP_Date).Text = item.ATP_Date;
                view.FindViewById<TextView>(Resource.Id.Demo_Follow).Text = item.Call_Points;
                view.FindViewById<TextView>(Resource.Id.Distributor).Text = item.Distributor;
                view.FindViewById<TextView>(Resource.Id.Retailer).Text = item.Retailer;
                view.FindViewById<TextView>(Resource.Id.ChargeSheet).Text = item.Demo_Follow;
                view.FindViewById<TextView>(Resource.Id.Farmer_Meetings).Text = item.Farmer_Meetings;
                // A value of 1 shows "Yes"; any other value, such as 0 or 2, shows "No".
                if (item.is_Synced == 1)
                {
                    view.FindViewById<TextView>(Resource.Id.ATP_synced).Text = "Yes";
                }
                else
                {
                    view.FindViewById<TextView>(Resource.Id.ATP_synced).Text = "No";
                }




            }



            return view;


        }




    }
}
