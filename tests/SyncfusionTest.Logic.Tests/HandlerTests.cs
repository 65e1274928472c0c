/*
 * Runs WordHandler, PdfHandler and ExampleLogic over the ArtikelKlacht.docx template embedded in
 * WordHandler's assembly, then checks the results by reading them back. Word output is read
 * through the Open XML SDK, and PDF output page by page through PdfPig. Each test takes a fresh
 * template stream from Template.
 */
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UglyToad.PdfPig;
using Xunit;

namespace SyncfusionTest.Logic.Tests
{
    public class HandlerTests
    {
        private static Stream Template() => typeof(WordHandler).Assembly.GetManifestResourceStream("SyncfusionTest.WPF.Templates.ArtikelKlacht.docx");

        private static Dictionary<string, string> Customer(string name) => new Dictionary<string, string> { { "[Klant]", name } };

        private static Body Body(Stream docx) => WordprocessingDocument.Open(docx, false).MainDocumentPart.Document.Body;

        /// <summary>
        /// PdfDocument here is PdfPig's reader, not the Syncfusion class. Each array element is one
        /// page's text, so index 0 is the first page.
        /// </summary>
        private static string[] Pages(Stream pdf) => PdfDocument.Open(pdf).GetPages().Select(page => page.Text).ToArray();

        [Fact]
        public void ReplaceTextReplacesWholeWordsOfTheSameCaseAlsoSplitOverRuns()
        {
            Dictionary<string, string> pairs = new Dictionary<string, string> { { "[Klant]", "Jansen" }, { "Artikel", "Product" }, { "datum", "Dag" } };
            string text = Body(new WordHandler().ReplaceText(Template(), pairs)).InnerText;
            // Artikelklacht is left as it is because Artikel is only part of a word there. Datum
            // is left because the key datum differs in case.
            Assert.StartsWith("ArtikelklachtKlant: JansenDatum: [Datum]Product: [Product]", text);
        }

        [Fact]
        public void MultiPageReplaceTextFillsACopyPerSetOnItsOwnPage()
        {
            Stream docx = new WordHandler().MultiPageReplaceText(Template(), new[] { Customer("Jansen"), Customer("Pietersen") });
            string[] pages = Pages(new PdfHandler().DocxToPdf(docx));
            Assert.Contains("Klant: Jansen", pages[0]);
            Assert.Contains("Klant: Pietersen", pages[1]);
        }

        [Fact]
        public void FillTableWritesTheHeaderArrayIntoTheHeaderRowAndAddsWhatIsMissing()
        {
            string[][] rows = { new[] { "Nummer", "Aantal", "Reden" }, new[] { "1", "2", "a" }, new[] { "3", "4", "b" } };
            Table table = Body(new WordHandler().FillTable(Template(), rows)).Elements<Table>().Single();
            Assert.Equal(new[] { "NummerAantalReden", "12a", "34b" }, table.Elements<TableRow>().Select(row => row.InnerText));
        }

        [Fact]
        public void DocxToPdfWritesTheDocumentsText()
        {
            Assert.Contains("klacht:Artikelnummer  Aantal  Reden", Pages(new PdfHandler().DocxToPdf(Template())).Single());
        }

        [Fact]
        public void XlsxToPdfWritesEachWorksheetFromANewPage()
        {
            MemoryStream xlsx = new MemoryStream();
            XLWorkbook workbook = new XLWorkbook();
            workbook.AddWorksheet().Cell("A1").Value = "Schroef";
            workbook.AddWorksheet().Cell("B2").Value = 12;
            workbook.SaveAs(xlsx);
            // SaveAs leaves the stream at its end; without rewinding, XlsxToPdf would start
            // reading from there.
            xlsx.Position = 0;
            // Only used cells are written, so the second sheet, whose only value is in B2, gives a
            // page with just 12.
            Assert.Equal(new[] { "Schroef", "12" }, Pages(new PdfHandler().XlsxToPdf(xlsx)));
        }

        [Fact]
        public void ExampleLogicTestGivesTheTemplateAsPdf()
        {
            Assert.StartsWith("Artikelklacht", Pages(new ExampleLogic().Test())[0]);
        }
    }
}
