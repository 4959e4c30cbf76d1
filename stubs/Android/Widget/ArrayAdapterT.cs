// Stand-in for Android's Android.Widget.ArrayAdapter<T> (Mono.Android): an ArrayAdapter over a typed list.
using System.Collections;
using System.Collections.Generic;
using Android.Content;

namespace Android.Widget
{
    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
            : base(context, textViewResourceId, objects as IList ?? new List<T>(objects)) { }
    }
}
