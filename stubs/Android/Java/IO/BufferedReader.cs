// Stand-in for Java.IO.BufferedReader (Mono.Android): reads lines from another reader.
namespace Java.IO
{
    public class BufferedReader : Reader
    {
        public BufferedReader(Reader reader, int size) : base(reader.Text) { }

        // The next line without its terminator, or null at the end.
        public string ReadLine() => Text.ReadLine();
    }
}
