// Stand-in for the common library's PathString: a file-system path, with both separators read as this platform's.
using System;
using System.IO;
using System.Linq;

namespace Drarovex.Common
{
    /// <summary>
    /// Keeps a path with both slash kinds turned into this platform's separator; / joins two paths,
    /// and equality ignores case and trailing separators, so "a/b/" equals "A\b".
    /// </summary>
    public class PathString
    {
        private readonly string path;

        public PathString(string path)
        {
            if (path == null) throw new ArgumentNullException(nameof(path));
            this.path = path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }

        public bool IsAbsolute => Path.IsPathRooted(path);

        /// <summary>The file name without its folder and without its last extension.</summary>
        public string BaseName => Path.GetFileNameWithoutExtension(path);

        public string FileName => Path.GetFileName(path);

        /// <summary>The extension without its dot, or empty.</summary>
        public string Extension => Path.GetExtension(path).TrimStart('.');

        public PathString Parent() => new PathString(Path.GetDirectoryName(path) ?? "");

        public PathString Resolve(PathString baseFolder) => IsAbsolute ? this : baseFolder / this;

        public PathString AddExtension(string extension) => new PathString(path + "." + extension.TrimStart('.'));

        public static bool IsValid(string path) =>
            !string.IsNullOrWhiteSpace(path) && path.IndexOfAny(Path.GetInvalidPathChars()) < 0;

        public static string StripBadFileNameChars(string fileName) =>
            new string(fileName.Where(c => Array.IndexOf(Path.GetInvalidFileNameChars(), c) < 0 && c != ':').ToArray());

        public static PathString operator /(PathString folder, PathString relative) =>
            new PathString(Path.Combine(folder.path, relative.path));

        public static explicit operator string(PathString value) => value?.path;

        public override bool Equals(object obj) =>
            obj is PathString other && string.Equals(Normal(path), Normal(other.path), StringComparison.OrdinalIgnoreCase);

        public override int GetHashCode() => Normal(path).ToUpperInvariant().GetHashCode();

        public override string ToString() => path;

        private static string Normal(string p) => p.TrimEnd(Path.DirectorySeparatorChar);
    }
}
