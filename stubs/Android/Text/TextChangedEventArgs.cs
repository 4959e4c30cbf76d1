// Stand-in for Android's Android.Text.TextChangedEventArgs (Mono.Android): the text after a change.
using System;
using System.Collections.Generic;

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text) { Text = text; }

        public IEnumerable<char> Text { get; }
    }
}
