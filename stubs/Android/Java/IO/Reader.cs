// Stand-in for Java.IO.Reader (Mono.Android): a character stream, here over a .NET TextReader.
namespace Java.IO
{
    public abstract class Reader : Java.Lang.Object
    {
        internal readonly System.IO.TextReader Text;

        protected Reader(System.IO.TextReader text) { Text = text; }

        public virtual void Close() => Text.Dispose();

        public override void Dispose() => Close();
    }
}
