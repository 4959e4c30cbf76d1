// Stand-in for Android's Android.Widget.ArrayAdapter (Mono.Android): one TextView a row showing each item's ToString().
using System.Collections;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class ArrayAdapter : BaseAdapter
    {
        readonly Context context;
        readonly IList objects;

        /// <summary>
        /// textViewResourceId is ignored here; Android inflates that layout for each row.
        /// </summary>
        public ArrayAdapter(Context context, int textViewResourceId, IList objects)
        {
            this.context = context;
            this.objects = objects;
        }

        public override int Count => objects.Count;

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var row = convertView as TextView ?? new TextView(context);
            row.Init(objects[position]?.ToString());
            return row;
        }
    }
}
