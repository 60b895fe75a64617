/*
 * Packs a DmdDocument into a DmdDocumentWrapper and unpacks it again. DocumentToWrapper serializes
 * the document to XML, streams it into a one-entry zip through ZipUtils.Zip, and copies the ID,
 * marker metadata, file name and user name onto the wrapper. WrapperToDocument unzips that entry
 * and deserializes it into the wrapper's DmdDocument, changing the wrapper in place.
 */
using System.IO;
using FENRANIA.WCFDomain.Helpers;
using Zalrator.BLL.DCalc.Model;

namespace FENRANIA.WCFDomain.Helpers;

public static class DocWrapperHelper
{
    /// <summary>
    ///     Zamienia Xml na strumieñ
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    private static MemoryStream GenerateStreamFromString(string s)
    {
        var stream = new MemoryStream();
        var writer = new StreamWriter(stream);
        writer.Write(s);
        writer.Flush();
        // The writer is left undisposed so the stream stays open, and the rewind is needed because
        // ZipUtils.Zip copies from the current position; left at the end, it would zip nothing.
        stream.Position = 0;
        return stream;
    }

    /// <summary>
    ///     Konwertuje dokument do wrappera
    /// </summary>
    /// <param name="document"></param>
    /// <returns></returns>
    public static DmdDocumentWrapper DocumentToWrapper(DmdDocument document, string fileName, string userName)
    {
        var documentXml = document.SerializeNet();

        var docWrapper = new DmdDocumentWrapper();
        docWrapper.MarkerMetaData = document.GetMarkerDetails();
        docWrapper.DmdDocumentID = document.DmdDocumentID.ToString("D");
        docWrapper.FileName = fileName;
        docWrapper.UserName = userName;
        using (var documentStream = GenerateStreamFromString(documentXml))
        {
            docWrapper.CompressedDocument = ZipUtils.Zip(documentStream, Path.ChangeExtension(fileName, "XML"));
        }

        return docWrapper;
    }

    /// <summary>
    ///     Dokument odzyskuje z wrappera
    /// </summary>
    /// <param name="wrapper"></param>
    public static void WrapperToDocument(DmdDocumentWrapper wrapper)
    {
        var xml = ZipUtils.Unzip(wrapper.CompressedDocument);
        wrapper.DmdDocument = new DmdDocument();
        wrapper.DmdDocument = xml.DeserializeNet(wrapper.DmdDocument.GetType()) as DmdDocument; //Deserialize
    }
}
