using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;

using System.Collections.Generic;
using System.IO;
using SyncfusionTest.Logic.Extensions;

namespace SyncfusionTest.Logic
{
    public class WordHandler
    {
        /// <summary>
        /// Gets a stream of a word document and a list of strings to be replaced
        /// </summary>
        /// <param name="wordStream">The stream of the word file</param>
        /// <param name="textPairs">The text pairs. Key is the text to be found and Value is the text to be replaced</param>
        /// <returns>A filled word document in as a memory stream</returns>
        public Stream ReplaceText(Stream wordStream, IDictionary<string, string> textPairs)
        {
            using (WordDocument loadedDocument = new WordDocument(wordStream, FormatType.Automatic))
            {
                ReplaceTextInDocument(loadedDocument, textPairs);
                return loadedDocument.SaveAsMemoryStream();
            }
        }

        /// <summary>
        /// Pairs are applied in enumeration order, so a later key can match text an earlier value
        /// inserted.
        /// </summary>
        private void ReplaceTextInDocument(WordDocument loadedDocument, IDictionary<string, string> textPairs)
        {
            foreach (KeyValuePair<string, string> textPair in textPairs)
            {
                // Matches are case-sensitive and whole-word only.
                TextSelection[] selections = loadedDocument.FindAll(textPair.Key, true, true);
                foreach (TextSelection selection in selections)
                {
                    // Merges a match that spans several formatting runs, so one assignment
                    // replaces all of it.
                    WTextRange textRange = selection.GetAsOneRange();
                    textRange.Text = textPair.Value;
                }
            }
        }

        /// <summary>
        /// The first dictionary fills the loaded document; each later one fills a fresh template
        /// copy appended to it. The stream must be seekable. An empty list returns the template
        /// unchanged.
        /// </summary>
        public Stream MultiPageReplaceText(Stream wordStream, IEnumerable<IDictionary<string, string>> textPairList)
        {
            using (WordDocument loadedDocument = new WordDocument(wordStream, FormatType.Automatic))
            {
                var first = true;
                foreach (var item in textPairList)
                {
                    if (first)
                    {
                        ReplaceTextInDocument(loadedDocument, item);
                        first = false;
                        continue;
                    }

                    // The first load read the stream to its end; rewind so each copy starts from
                    // the template's beginning.
                    wordStream.Position = 0;
                    using (WordDocument toAdd = new WordDocument(wordStream, FormatType.Automatic))
                    {
                        ReplaceTextInDocument(toAdd, item);
                        // Appended content takes the styles of the first copy.
                        loadedDocument.ImportContent(toAdd, ImportOptions.UseDestinationStyles);
                    }
                }
                return loadedDocument.SaveAsMemoryStream();
            }
        }

        /// <summary>
        /// Gets a stream of a word document and a list of string arrays to be filled.
        /// </summary>
        /// <param name="tableRowData">The first string array represents the header if hasHeaderRow = true</param>
        /// <param name="hasHeaderRow">Set true if the table has a header row.</param>
        /// <returns>A filled word document as memory stream</returns>
        public Stream FillTable(Stream wordStream, string[][] tableRowData, bool hasHeaderRow = true)
        {
            // Only the first table in the first section that has one is filled.
            using (WordDocument loadedDocument = new WordDocument(wordStream, FormatType.Automatic))
            {
                IWTable loadedTable = null;
                foreach (WSection section in loadedDocument.Sections)
                {
                    if (section.Tables.Count > 0)
                    {
                        loadedTable = section.Tables[0];
                        break;
                    }
                }

                // With no table, the document is saved unchanged.
                if (loadedTable != null)
                {
                    for (int i = 0; i < tableRowData.Length; i++)
                    {
                        string[] row = tableRowData[i];
                        WTableRow tableRow;
                        // Data rows beyond the existing rows are appended: 3 rows and 5 arrays add
                        // rows 3 and 4.
                        if (loadedTable.Rows.Count - 1 < i)
                        {
                            tableRow = loadedTable.AddRow();
                        }
                        else
                        {
                            tableRow = loadedTable.Rows[i];
                        }
                        for (int j = 0; j < row.Length; j++)
                        {
                            string item = row[j];

                            // Each array must have no more items than the row has cells.
                            WTableCell cell = tableRow.Cells[j];
                            //Gets the exsisting paragraph or the adds a new one.

                            IWParagraph paragraph = cell.Paragraphs.Count > 0 ? cell.Paragraphs[0] : cell.AddParagraph();
                            // Replaces only the first paragraph's text; other paragraphs in the
                            // cell stay.
                            paragraph.Text = item;
                        }
                    }
                }
                return loadedDocument.SaveAsMemoryStream();
            }

        }
    }
}
