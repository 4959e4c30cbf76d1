// Stand-in for Java.Util.Regex.Matcher (Mono.Android): matches a Pattern against one input.
using System.Text.RegularExpressions;

namespace Java.Util.Regex
{
    public sealed class Matcher : Java.Lang.Object
    {
        readonly Pattern pattern;
        readonly string input;
        Match match;

        internal Matcher(Pattern pattern, string input)
        {
            this.pattern = pattern;
            this.input = input;
        }

        // True when the whole input matches.
        public bool Matches()
        {
            match = pattern.Whole.Match(input);
            return match.Success;
        }

        // The number of capturing groups in the pattern.
        public int GroupCount() => pattern.Whole.GetGroupNumbers().Length - 1;

        // The text of the group in the last match, or null if it took no part.
        public string Group(int group)
        {
            if (match == null || !match.Success) throw new System.InvalidOperationException("No match found");
            Group g = match.Groups[group];
            return g.Success ? g.Value : null;
        }
    }
}
