// Stand-in for Android's Android.Content.DialogClickEventArgs (Mono.Android): what a dialog button's handler is given.
using System;

namespace Android.Content
{
    public class DialogClickEventArgs : EventArgs { }
}
