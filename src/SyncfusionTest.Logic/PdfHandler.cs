/*
 * Converts Word or Excel input streams to PDF through the Syncfusion renderers; each method loads
 * the input, renders it and returns the PDF via the SaveAsMemoryStream extension as a separate,
 * rewound memory stream.
 */
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;
using Syncfusion.DocIORenderer;
using Syncfusion.OfficeChart;
using Syncfusion.XlsIO;
using Syncfusion.XlsIORenderer;
using SyncfusionTest.Logic.Extensions;
using System.IO;

namespace SyncfusionTest.Logic
{
    public class PdfHandler
    {
        public Stream DocxToPdf(Stream wordStream)
        {
            using (WordDocument loadedDocument = new WordDocument(wordStream, FormatType.Automatic))
            using (DocIORenderer renderer = new DocIORenderer())
            {
                // Charts inside the document are rendered into the PDF as JPEG images.
                renderer.Settings.ChartRenderingOptions.ImageFormat = ExportImageFormat.Jpeg;
                // The PDF is copied into the memory stream before it is disposed, so the returned
                // stream stays readable after the using blocks end.
                using (var pdfDoc = renderer.ConvertToPDF(loadedDocument))
                    return pdfDoc.SaveAsMemoryStream();
            }
        }

        public Stream XlsxToPdf(Stream excelStream)
        {

            using (ExcelEngine excelEngine = new ExcelEngine())
            {
                IApplication application = excelEngine.Excel;

                application.DefaultVersion = ExcelVersion.Excel2013;
                IWorkbook workbook = application.Workbooks.Open(excelStream);
                XlsIORenderer renderer = new XlsIORenderer();
                Syncfusion.Pdf.PdfDocument pdfDoc = renderer.ConvertToPDF(workbook);
                return pdfDoc.SaveAsMemoryStream();
            }


        }
    }
}
