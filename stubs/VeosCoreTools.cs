// Replacement (stand-in) for the VeosCore tools library, which is not available here: only the members this library calls.

using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace torneTec.Veos.Common.Libraries.VeosCore.Tools
{
    /// <summary>
    /// Creates hashes of files.
    /// </summary>
    public static class HashingHelper
    {
        /// <summary>
        /// Creates the SHA-256 hash of a file's bytes.
        /// </summary>
        /// <param name="path">Path of the file.</param>
        /// <returns>The hash as lowercase hexadecimal text.</returns>
        public static string CreateHashForFileReference(string path)
        {
            using (var sha256 = SHA256.Create())
            using (var stream = File.OpenRead(path))
            {
                var hash = sha256.ComputeHash(stream);
                var builder = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                {
                    builder.Append(b.ToString("x2"));
                }

                return builder.ToString();
            }
        }
    }
}
