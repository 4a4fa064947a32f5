// Stand-in for Mono.Android's Java.IO.File: a path on this machine.
using System.IO;

namespace Java.IO
{
    public class File
    {
        public File(string path) => Path = path;

        public string Path { get; }

        public bool SetReadable(bool readable)
        {
            if (!System.IO.File.Exists(Path))
                return false;
            var mode = System.IO.File.GetUnixFileMode(Path);
            System.IO.File.SetUnixFileMode(Path, readable ? mode | UnixFileMode.UserRead : mode & ~UnixFileMode.UserRead);
            return true;
        }
    }
}
