// Stand-in for Android's Android.App.AlertDialog (Mono.Android): title, message and up to three buttons; a press runs its handler, then dismisses.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
    public class AlertDialog : Dialog
    {
        internal const int Positive = -1, Negative = -2, Neutral = -3;

        protected internal AlertDialog(Context context) : base(context) { }

        internal string Message { get; private set; }

        // Shown in the order positive, negative, neutral.
        internal SortedDictionary<int, (string Label, EventHandler<DialogClickEventArgs> Handler)> Buttons { get; } =
            new SortedDictionary<int, (string, EventHandler<DialogClickEventArgs>)>(Comparer<int>.Create((a, b) => b.CompareTo(a)));

        public void SetMessage(string message) => Message = message;

        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => Buttons[Positive] = (text, handler);

        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => Buttons[Negative] = (text, handler);

        internal void Press(int which)
        {
            Buttons[which].Handler?.Invoke(this, new DialogClickEventArgs());
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;

            public Builder(Context context) { dialog = new AlertDialog(context); }

            public Builder SetTitle(string title) { dialog.SetTitle(title); return this; }

            public Builder SetMessage(string message) { dialog.SetMessage(message); return this; }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons[Negative] = (text, handler); return this; }

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.Buttons[Neutral] = (text, handler); return this; }

            /// <summary>
            /// Returns the one dialog this Builder filled, so repeated calls share it, unlike
            /// Android, where each create() makes a new dialog.
            /// </summary>
            public AlertDialog Create() => dialog;

            public AlertDialog Show()
            {
                dialog.Show();
                return dialog;
            }
        }
    }
}
