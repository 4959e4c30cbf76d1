// Stand-in for Android's Android.Content.DialogClickEventArgs (Mono.Android): which dialog button was pressed (-1 positive, -2 negative, -3 neutral).
using System;

namespace Android.Content
{
    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }

        public int Which { get; }
    }
}
