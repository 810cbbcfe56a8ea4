// Zip extraction for the part package.
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using Debug = UnityEngine.Debug;

public static class ZipUtility
{
    // Extracts every entry of zipPath under outDir; entries whose path leaves outDir are skipped.
    // GameInit passes no password and no callback.
    public static bool UnzipFile(string zipPath, string outDir, string password, Action<string> callback)
    {
        try
        {
            // The trailing separator makes the prefix test below exact: with outDir C:\out, root
            // is C:\out\, so an entry that resolves to C:\out2\a fails StartsWith, though it would
            // pass against plain C:\out.
            string root = Path.GetFullPath(outDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            byte[] buffer = new byte[4096];
            using (ZipFile zip = new ZipFile(zipPath))
            {
                foreach (ZipEntry entry in zip)
                {
                    // Path.Combine returns entry.Name alone when that name is rooted, and
                    // GetFullPath folds any ".." segments, so the test below checks the final
                    // location on disk.
                    string dest = Path.GetFullPath(Path.Combine(root, entry.Name));
                    if (!dest.StartsWith(root, StringComparison.Ordinal))
                    {
                        continue;
                    }
                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(dest);
                        continue;
                    }
                    if (!entry.IsFile)
                    {
                        continue;
                    }
                    // Parent folders are created here as well, because an archive need not list a
                    // directory entry before the files inside it.
                    Directory.CreateDirectory(Path.GetDirectoryName(dest));
                    using (Stream input = zip.GetInputStream(entry))
                    using (FileStream output = File.Create(dest))
                    {
                        StreamUtils.Copy(input, output, buffer);
                    }
                }
            }
            return true;
        }
        catch (Exception e)
        {
            // Any failure ends the whole extraction, and files already written before it stay on
            // disk.
            Debug.LogError("UnzipFile failed: " + zipPath + " " + e.Message);
            return false;
        }
    }
}
