// Stand-in for Crystal Reports' ReportClass, which is not to be had:
// "printing" writes each row of the data source, its columns joined by " | ", to the program's output.
using System;
using System.Data;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportClass
    {
        private DataSet dataSource = null;

        public void SetDataSource(DataSet dataSet)
        {
            dataSource = dataSet;
        }

        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            foreach (DataTable table in dataSource.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    Console.WriteLine(GetType().Name + ": " + string.Join(" | ", row.ItemArray));
                }
            }
        }
    }
}
