// Stand-in for Microsoft.Office.Interop.Excel: Excel is a host program reached through COM,
// which is neither served as a package nor available under Mono. Only the types and members
// FormCorrectTables calls are declared, so the export and import compile; at run time the COM
// object cannot be created here.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public interface _Application
    {
        Workbooks Workbooks { get; }
        void Quit();
    }

    public interface Application : _Application { }

    public interface Workbooks
    {
        _Workbook Add(object Template);
        _Workbook Open(string Filename);
    }

    public interface _Workbook
    {
        _Worksheet ActiveSheet { get; }
        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local);
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public interface _Worksheet
    {
        string Name { get; set; }
        Range Cells { get; }
        Range this[object Cell1, object Cell2] { get; }
    }

    public interface Range
    {
        object this[object RowIndex, object ColumnIndex] { get; set; }
        Borders Borders { get; }
        object Value2 { get; }
    }

    public interface Borders
    {
        XlLineStyle LineStyle { get; set; }
        double Weight { get; set; }
    }
}
