// Stand-in for Syncfusion.XlsIO: an .xlsx workbook opened by ClosedXML.
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public enum ExcelVersion { Excel2013 }

    public class ExcelEngine : IDisposable
    {
        public IApplication Excel { get; } = new Application();

        public void Dispose() { }
    }

    public interface IApplication
    {
        ExcelVersion DefaultVersion { get; set; }

        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        IWorkbook Open(Stream stream);
    }

    public interface IWorkbook { }

    public class Application : IApplication, IWorkbooks
    {
        /// <summary>
        /// DefaultVersion is only stored here. In XlsIO it sets the version of workbooks the
        /// application creates.
        /// </summary>
        public ExcelVersion DefaultVersion { get; set; }

        public IWorkbooks Workbooks => this;

        public IWorkbook Open(Stream stream) => new Workbook(stream);
    }

    public class Workbook(Stream stream) : XLWorkbook(stream), IWorkbook { }
}
