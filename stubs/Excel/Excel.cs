// Stand-in for Microsoft.Office.Interop.Excel: Excel is a host program that doesn't run here.
// It keeps the cells it is given and, when made visible, writes the sheet to standard output
// as tab-separated rows; SaveAs writes the same rows to the file.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        Application Application { get; }
        Workbooks Workbooks { get; }
        Range Cells { get; }
        Workbook ActiveWorkbook { get; }
        bool Visible { get; set; }
    }

    public class ApplicationClass : Application
    {
        private bool visible;

        public ApplicationClass()
        {
            Workbooks = new Workbooks(this);
        }

        public Application Application { get { return this; } }
        public Workbooks Workbooks { get; private set; }
        public Range Cells { get; internal set; }
        public Workbook ActiveWorkbook { get; internal set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                // Real Excel shows its window here; this stub prints the sheet as tab-separated
                // text instead.
                if (value && Cells != null) Console.Write(Cells.ToTsv());
            }
        }
    }

    public class Workbooks
    {
        private readonly ApplicationClass app;

        internal Workbooks(ApplicationClass app)
        {
            this.app = app;
        }

        // A new workbook holds one empty sheet, which becomes the application's Cells.
        public Workbook Add(object template)
        {
            app.Cells = new Range();
            app.ActiveWorkbook = new Workbook(app.Cells);
            return app.ActiveWorkbook;
        }
    }

    public class Workbook
    {
        private readonly Range sheet;

        internal Workbook(Range sheet)
        {
            this.sheet = sheet;
        }

        public void SaveAs(object Filename)
        {
            // Real Excel saves a workbook file; this writes the same tab-separated text whatever
            // the extension.
            System.IO.File.WriteAllText(Convert.ToString(Filename), sheet.ToTsv());
        }
    }

    public class Range
    {
        private readonly Dictionary<Tuple<int, int>, object> cells = new Dictionary<Tuple<int, int>, object>();

        public object this[object row, object column]
        {
            get
            {
                // Real Cells[row, column] gives a Range; this gives the stored value, or null for
                // an unset cell.
                object value;
                cells.TryGetValue(Tuple.Create(Convert.ToInt32(row), Convert.ToInt32(column)), out value);
                return value;
            }
            set { cells[Tuple.Create(Convert.ToInt32(row), Convert.ToInt32(column))] = value; }
        }

        internal string ToTsv()
        {
            if (cells.Count == 0) return "";
            int rows = cells.Keys.Max(k => k.Item1), columns = cells.Keys.Max(k => k.Item2);
            var text = new System.Text.StringBuilder();
            for (int r = 1; r <= rows; r++)
                text.AppendLine(string.Join("\t", Enumerable.Range(1, columns).Select(c => Convert.ToString(this[r, c]))));
            return text.ToString();
        }
    }
}
