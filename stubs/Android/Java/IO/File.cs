/*
 * Stand-in of Java.IO.File, IOException and FileNotFoundException (Mono.Android): a path on this
 * machine (the app's cache folder is in the run's temporary folder).
 */
using System.IO;

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) => Path = path;

        public File(File parent, string child) : this(System.IO.Path.Combine(parent.Path, child))
        {
        }

        public string Path { get; }
        public bool IsDirectory => Directory.Exists(Path);
        public bool IsFile => System.IO.File.Exists(Path);

        /// <summary>Names in the folder; null when this is no folder (as Java).</summary>
        public string[] List() => IsDirectory ? System.Array.ConvertAll(Directory.GetFileSystemEntries(Path), System.IO.Path.GetFileName) : null;

        /// <summary>Deletes a file or an empty folder; false when it cannot.</summary>
        public bool Delete()
        {
            try
            {
                if (IsFile)
                    System.IO.File.Delete(Path);
                else if (IsDirectory && Directory.GetFileSystemEntries(Path).Length == 0)
                    Directory.Delete(Path);
                else
                    return false;
                return true;
            }
            catch (System.IO.IOException)
            {
                return false;
            }
        }

        public override string ToString() => Path;
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message)
        {
        }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message)
        {
        }
    }
}
