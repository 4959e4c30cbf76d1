// Stand-in for Java.IO.FileReader (Mono.Android): reads a file of the real file system as text.
namespace Java.IO
{
    public class FileReader : Reader
    {
        public FileReader(string fileName) : base(new System.IO.StreamReader(fileName)) { }
    }
}
