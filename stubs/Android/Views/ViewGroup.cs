// Stand-in for Android's Android.Views.ViewGroup (Mono.Android): a view holding child views in layout order.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Views
{
    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context) { }

        internal List<View> Children { get; } = new List<View>();

        /// <summary>
        /// Android throws IllegalStateException when the child already has a parent; this stub
        /// doesn't.
        /// </summary>
        public void AddView(View child)
        {
            child.Parent = this;
            Children.Add(child);
        }

        internal override View Find(Predicate<View> match)
        {
            View found = base.Find(match);
            for (int i = 0; found == null && i < Children.Count; i++) found = Children[i].Find(match);
            return found;
        }
    }
}
