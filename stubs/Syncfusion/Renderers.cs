// Plain stand-ins for Syncfusion's DocIORenderer, XlsIORenderer and OfficeChart: they write the text alone.
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using Syncfusion.DocIO.DLS;
using Syncfusion.OfficeChart;
using Syncfusion.Pdf;
using Syncfusion.XlsIO;

namespace Syncfusion.OfficeChart
{
    public enum ExportImageFormat { Jpeg }
}

namespace Syncfusion.DocIORenderer
{
    public class DocIORenderer : IDisposable
    {
        public RendererSettings Settings { get; } = new RendererSettings();

        public PdfDocument ConvertToPDF(WordDocument document)
        {
            PdfDocument pdf = new PdfDocument();
            foreach (WSection section in document.Sections)
                pdf.Parts.Add(section.Elements.SelectMany(element => element is Table
                    ? element.Elements<TableRow>().Select(row => string.Join("  ", row.Elements<TableCell>().Select(cell => cell.InnerText)))
                    : element is Paragraph ? new[] { element.InnerText } : new string[0]).ToList());
            return pdf;
        }

        public void Dispose() { }
    }

    public class RendererSettings { public ChartRenderingOptions ChartRenderingOptions { get; } = new ChartRenderingOptions(); }

    /// <summary>
    /// ImageFormat is only stored here, and the stub's conversion never reads it. DocIORenderer
    /// uses it for the chart images it puts in the PDF.
    /// </summary>
    public class ChartRenderingOptions { public ExportImageFormat ImageFormat { get; set; } }
}

namespace Syncfusion.XlsIORenderer
{
    public class XlsIORenderer
    {
        public PdfDocument ConvertToPDF(IWorkbook workbook)
        {
            PdfDocument pdf = new PdfDocument();
            foreach (var sheet in ((Workbook)workbook).Worksheets)
                pdf.Parts.Add(sheet.RowsUsed().Select(row => string.Join("  ", row.CellsUsed().Select(cell => cell.GetFormattedString()))).ToList());
            return pdf;
        }
    }
}
