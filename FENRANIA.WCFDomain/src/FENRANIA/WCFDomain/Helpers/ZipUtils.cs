/*
 * Compresses a stream into a single-entry zip byte array, and reads the first entry of such an
 * array back as text; DocWrapperHelper pairs the two.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace FENRANIA.WCFDomain.Helpers;

public static class ZipUtils
{
    public static byte[] Zip(MemoryStream memStreamIn, string zipEntryName)
    {
        var outputMemStream = new MemoryStream();
        byte[] byteArray;

        using (var zipStream = new ZipOutputStream(outputMemStream))
        {
            // This static SharpZipLib setting applies process-wide, not just to this archive.
            ZipStrings.UseUnicode = true;
            zipStream.SetLevel(3);

            var newEntry = new ZipEntry(zipEntryName);
            newEntry.DateTime = System.DateTime.Now;
            zipStream.PutNextEntry(newEntry);

            // Copying starts at the input's current position, so callers must rewind it first.
            StreamUtils.Copy(memStreamIn, zipStream, new byte[4096]);
            zipStream.CloseEntry();

            // It is set before disposal so that closing the zip stream finishes the archive but
            // leaves outputMemStream readable for ToArray.
            zipStream.IsStreamOwner = false; // Nie zamykaj strumienia wyjściowego w sposób automatyczny
        }

        outputMemStream.Position = 0;
        byteArray = outputMemStream.ToArray();

        outputMemStream.Close();
        outputMemStream.Dispose();

        return byteArray;
    }


    public static string Unzip(byte[] zippedBuffer)
    {
        var singleFileName = string.Empty;

        using (var zippedStream = new MemoryStream(zippedBuffer))
        {
            var zipInputStream = new ZipInputStream(zippedStream);
            var theEntry = zipInputStream.GetNextEntry();
            // An archive with no entries yields an empty string, and only the first entry is ever
            // read.
            if (theEntry == null) return singleFileName;

            using (var reader = new StreamReader(zipInputStream))
            {
                singleFileName = reader.ReadToEnd();
            }
        }

        return singleFileName;
    }
}
