// Stand-in for Java.IO.File (Mono.Android): a path on the real file system.
namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string pathname) { Path = pathname; }

        // As Java: a null parent means the child alone.
        public File(File parent, string child) { Path = parent == null ? child : System.IO.Path.Join(parent.Path, child); }

        public string Path { get; }

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);

        // Creates the directory and its missing parents; false when it already existed or could not be made.
        public bool Mkdirs()
        {
            if (Exists()) return false;
            try
            {
                System.IO.Directory.CreateDirectory(Path);
                return true;
            }
            catch (System.IO.IOException) { return false; }
            catch (System.UnauthorizedAccessException) { return false; }
        }
    }
}
