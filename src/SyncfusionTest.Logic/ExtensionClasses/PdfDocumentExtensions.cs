/*
 * Saves a PDF document into a new memory stream, rewound to the start, which the caller then owns.
 */
using System.IO;

namespace SyncfusionTest.Logic.Extensions
{
    public static class PdfDocumentExtensions
    {
        public static Stream SaveAsMemoryStream(this Syncfusion.Pdf.PdfDocument pdfDocument)
        {
            MemoryStream stream = new MemoryStream();
            pdfDocument.Save(stream);
            stream.Position = 0;
            return stream;
        }
    }
}
