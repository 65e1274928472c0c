/*
 * Loads an embedded .docx template, passes it through WordHandler and converts the resulting Word
 * stream to PDF with PdfHandler.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace SyncfusionTest.Logic
{
    public class ExampleLogic
    {
        public Stream Test()
        {
            using (Stream templateStream = ReadTemplateFile("ArtikelKlacht.docx"))
            {
                // With an empty array of text-pair dictionaries no replacement runs, so the
                // template is only loaded and saved again as .docx.
                Stream wordDocument = new WordHandler().MultiPageReplaceText(templateStream, new IDictionary<string, string>[] { });

                /* Example word to PDF */
                Stream pdfDocument = new PdfHandler().DocxToPdf(wordDocument);
                return pdfDocument;
            }
        }

        private Stream ReadTemplateFile(string fileName)
        {
            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            string resourceName = $"SyncfusionTest.WPF.Templates.{fileName}";

            // GetManifestResourceStream returns null when no embedded resource has this exact
            // name.
            return currentAssembly.GetManifestResourceStream(resourceName);
        }
    }
}
