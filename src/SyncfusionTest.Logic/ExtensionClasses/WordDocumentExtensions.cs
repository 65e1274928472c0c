/*
 * Saves a Word document as .docx into a new memory stream, rewound so the caller can read it from
 * the beginning.
 */
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;
using System.IO;

namespace SyncfusionTest.Logic.Extensions
{
    public static class WordDocumentExtensions
    {
        public static Stream SaveAsMemoryStream(this WordDocument wordDocument)
        {
            MemoryStream stream = new MemoryStream();
            wordDocument.Save(stream, FormatType.Docx);
            stream.Position = 0;
            return stream;
        }
    }
}
