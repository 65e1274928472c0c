// Stand-in for Syncfusion DocIO: the members this project calls, on a .docx read and written by DocumentFormat.OpenXml.
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Syncfusion.DocIO;

namespace Syncfusion.DocIO
{
    public enum FormatType { Automatic, Docx }

    public enum ImportOptions { UseDestinationStyles }
}

namespace Syncfusion.DocIO.DLS
{
    public class WordDocument : IDisposable
    {
        private readonly WordprocessingDocument document;

        /// <summary>
        /// formatType is ignored here, and the stream is always opened as .docx. DocIO instead
        /// reads the format it is given, and detects it when Automatic is passed.
        /// </summary>
        public WordDocument(Stream stream, FormatType formatType)
        {
            MemoryStream memory = new MemoryStream();
            stream.CopyTo(memory);
            document = WordprocessingDocument.Open(memory, true);
        }

        internal Body Body => document.MainDocumentPart.Document.Body;

        public List<WSection> Sections
        {
            get
            {
                List<WSection> sections = new List<WSection> { new WSection() };
                foreach (OpenXmlElement element in Body.ChildElements)
                {
                    sections.Last().Elements.Add(element);
                    if (element is Paragraph paragraph && paragraph.ParagraphProperties?.SectionProperties != null)
                        sections.Add(new WSection());
                }
                return sections;
            }
        }

        public TextSelection[] FindAll(string given, bool caseSensitive, bool wholeWord)
        {
            StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            List<TextSelection> selections = new List<TextSelection>();
            foreach (Paragraph paragraph in Body.Descendants<Paragraph>())
            {
                List<Text> texts = paragraph.Descendants<Text>().ToList();
                string whole = string.Concat(texts.Select(t => t.Text));
                for (int start = whole.IndexOf(given, comparison); start >= 0; start = whole.IndexOf(given, start + 1, comparison))
                {
                    int end = start + given.Length, position = 0;
                    if (wholeWord && (start > 0 && char.IsLetterOrDigit(whole[start - 1]) || end < whole.Length && char.IsLetterOrDigit(whole[end])))
                        continue;
                    TextSelection selection = new TextSelection();
                    foreach (Text text in texts)
                    {
                        int from = Math.Max(start, position), to = Math.Min(end, position += text.Text.Length);
                        if (from < to)
                            selection.Ranges.Add(new WTextRange(text, position - to, to - from));
                    }
                    selections.Add(selection);
                    start = end - 1;
                }
            }
            return selections.ToArray();
        }

        /// <summary>
        /// options is ignored, and none of the imported document's styles are brought over; only
        /// its body elements are cloned in. DocIO instead merges styles as the option asks.
        /// </summary>
        public void ImportContent(WordDocument imported, ImportOptions options)
        {
            SectionProperties last = Body.GetFirstChild<SectionProperties>();
            last.InsertBeforeSelf(new Paragraph(new ParagraphProperties(last.CloneNode(true))));
            foreach (OpenXmlElement element in imported.Body.ChildElements.Where(e => !(e is SectionProperties)))
                last.InsertBeforeSelf(element.CloneNode(true));
        }

        /// <summary>
        /// formatType is ignored here, and the document is always written as .docx, whereas DocIO
        /// writes the format it is given.
        /// </summary>
        public void Save(Stream stream, FormatType formatType) => document.Clone(stream).Dispose();

        public void Dispose() => document.Dispose();
    }

    public class TextSelection
    {
        internal readonly List<WTextRange> Ranges = new List<WTextRange>();

        public WTextRange GetAsOneRange()
        {
            string match = string.Concat(Ranges.Select(r => r.Text));
            foreach (WTextRange range in Ranges.Skip(1))
                range.Text = "";
            Ranges[0].Text = match;
            return Ranges[0];
        }
    }

    // Held by the length of the text behind it, which earlier replacements leave as it is.
    public class WTextRange(Text text, int tail, int length)
    {
        private int Start => text.Text.Length - tail - length;

        public string Text
        {
            get => text.Text.Substring(Start, length);
            set
            {
                text.Text = text.Text.Remove(Start, length).Insert(Start, value);
                text.Space = SpaceProcessingModeValues.Preserve;
                length = value.Length;
            }
        }
    }

    public class WSection
    {
        internal readonly List<OpenXmlElement> Elements = new List<OpenXmlElement>();

        public List<WTable> Tables => Elements.OfType<Table>().Select(t => new WTable(t)).ToList();
    }

    public interface IWTable
    {
        List<WTableRow> Rows { get; }

        WTableRow AddRow();
    }

    public class WTable(Table table) : IWTable
    {
        public List<WTableRow> Rows => table.Elements<TableRow>().Select(r => new WTableRow(r)).ToList();

        public WTableRow AddRow()
        {
            TableRow row = (TableRow)table.Elements<TableRow>().Last().CloneNode(true);
            foreach (Text text in row.Descendants<Text>())
                text.Text = "";
            return new WTableRow(table.AppendChild(row));
        }
    }

    public class WTableRow(TableRow row)
    {
        public List<WTableCell> Cells => row.Elements<TableCell>().Select(c => new WTableCell(c)).ToList();
    }

    public class WTableCell(TableCell cell)
    {
        public List<WParagraph> Paragraphs => cell.Elements<Paragraph>().Select(p => new WParagraph(p)).ToList();

        public WParagraph AddParagraph() => new WParagraph(cell.AppendChild(new Paragraph()));
    }

    public interface IWParagraph
    {
        string Text { set; }
    }

    public class WParagraph(Paragraph paragraph) : IWParagraph
    {
        public string Text
        {
            set
            {
                paragraph.RemoveAllChildren<Run>();
                paragraph.AppendChild(new Run(new Text(value) { Space = SpaceProcessingModeValues.Preserve }));
            }
        }
    }
}
