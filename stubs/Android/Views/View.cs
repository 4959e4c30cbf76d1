// Stand-in for Android's Android.Views.View (Mono.Android): id, visibility, enabled, focus, background; Click and FocusChange events.
using System;
using Android.Content;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        View focused; // on a window's root view: the view holding focus in that window

        public View(Context context) { }

        public int Id { get; set; }

        public ViewStates Visibility { get; set; } = ViewStates.Visible;

        public bool Enabled { get; set; } = true;

        public bool Focusable { get; set; }

        public bool FocusableInTouchMode { get; set; }

        public bool Clickable { get; set; }

        public bool LongClickable { get; set; }

        public Drawable Background { get; } = new Drawable();

        public bool HasFocus => Root.focused == this;

        public event EventHandler Click;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        internal string IdName { get; set; }

        internal ViewGroup Parent { get; set; }

        internal View Root => Parent == null ? this : Parent.Root;

        // Visible itself and inside visible parents.
        internal bool Shown => Visibility == ViewStates.Visible && (Parent == null || Parent.Shown);

        public T FindViewById<T>(int id) where T : View => (T)Find(v => v.Id == id && id != 0);

        internal virtual View Find(Predicate<View> match) => match(this) ? this : null;

        public virtual bool PerformClick()
        {
            if (Click == null) return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        public bool RequestFocus()
        {
            if (!Focusable || !Enabled || !Shown) return false;
            View root = Root, old = root.focused;
            if (old == this) return true;
            root.focused = this;
            old?.FocusChange?.Invoke(old, new FocusChangeEventArgs(false));
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            return true;
        }

        // A finger tap: views focusable in touch mode take focus, then the click runs.
        internal void Tap()
        {
            if (FocusableInTouchMode) RequestFocus();
            PerformClick();
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }

            public bool HasFocus { get; }
        }
    }
}
