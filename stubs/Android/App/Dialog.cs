// Stand-in for Android's Android.App.Dialog (Mono.Android): a window shown over its activity until hidden or dismissed.
using System;
using Android.Content;
using Android.Views;
using AndroidStandIn;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public Dialog(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public Window Window { get; } = new Window();

        internal Activity Owner => Context as Activity;

        internal string Title { get; private set; }

        internal View Content { get; private set; }

        internal Action Dismissed { get; set; }

        public void SetTitle(string title) => Title = title;

        internal void SetContentView(View view) => Content = view;

        public void Show() => Device.ShowDialog(this);

        public void Hide() => Device.HideDialog(this);

        public void Dismiss()
        {
            if (Device.HideDialog(this)) Dismissed?.Invoke();
        }
    }
}
