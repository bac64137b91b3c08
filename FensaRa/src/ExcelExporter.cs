/*
 * Writes the first table of a DataSet into a new Excel workbook through Office interop, saves it
 * under the given name and leaves Excel open and visible. Row 1 holds the column names and each
 * data row follows from row 2, with 1-based cell addresses.
 */
using System;
using System.Data;
using Microsoft.Office.Interop.Excel;

namespace FensaRa
{
    public class ExcelExporter
    {
        public static void DoExcelExport(DataSet ds, string strExcelFileName)
        {
           
            //step-1 初始化excel组件
            Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.ApplicationClass();

            excel.Application.Workbooks.Add(true);

            //step-2 导出Excel列名
            DataTable table = ds.Tables[0];
            
            // rowIndex starts on the header row and is raised before each data row is written, so
            // data begins at row 2.
            int rowIndex = 1;
            int colIndex = 0;
            foreach (DataColumn column in table.Columns)
            {
                colIndex++;
                excel.Cells[1, colIndex] = column.ColumnName;
            }

            //step-3 导出数据信息至Excel，行列数自动适应
            foreach (DataRow row in table.Rows)
            {
                rowIndex++;
                colIndex = 0;
                foreach (DataColumn column in table.Columns)
                {
                    colIndex++;
                    // Cells get the raw column value, looked up by column name.
                    excel.Cells[rowIndex, colIndex] = row[column.ColumnName];
                 }
            }
            excel.ActiveWorkbook.SaveAs(strExcelFileName);
            excel.Visible = true;
            //占用资源过多，必须强制释放
            excel = null;
            GC.Collect();
        }
    }
}
