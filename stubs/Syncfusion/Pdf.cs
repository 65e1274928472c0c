// Stand-in for Syncfusion.Pdf: lines of text that Save writes as a real PDF through PdfPig.
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace Syncfusion.Pdf
{
    public class PdfDocument : IDisposable
    {
        // Each part begins on a new page.
        internal readonly List<List<string>> Parts = new List<List<string>>();

        /// <summary>
        /// Only text lines are written, unlike Syncfusion, which keeps drawn content.
        /// </summary>
        public void Save(Stream stream)
        {
            using (PdfDocumentBuilder builder = new PdfDocumentBuilder())
            {
                var font = builder.AddStandard14Font(Standard14Font.Helvetica);
                foreach (List<string> lines in Parts)
                {
                    PdfPageBuilder page = null;
                    for (int i = 0; i < lines.Count; i++)
                    {
                        if (i % 50 == 0)
                            page = builder.AddPage(PageSize.A4);
                        page.AddText(lines[i], 11, new PdfPoint(50, 790 - i % 50 * 15), font);
                    }
                }
                stream.Write(builder.Build());
            }
        }

        public void Dispose() { }
    }
}
