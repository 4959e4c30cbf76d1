// Stand-in for Android's Android.Text.TextChangedEventArgs (Mono.Android): what a TextChanged handler is given.
using System;

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs { }
}
