// Stand-in for Java.Util.Regex.Pattern (Mono.Android): a compiled regular expression, on .NET's Regex.
namespace Java.Util.Regex
{
    public sealed class Pattern : Java.Lang.Object
    {
        internal readonly System.Text.RegularExpressions.Regex Whole;

        Pattern(string regex) { Whole = new System.Text.RegularExpressions.Regex(@"\A(?:" + regex + @")\z"); }

        public static Pattern Compile(string regex) => new Pattern(regex);

        public Matcher Matcher(string input) => new Matcher(this, input);
    }
}
