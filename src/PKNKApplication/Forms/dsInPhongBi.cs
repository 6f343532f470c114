/*
 * Holds envelope-printing data in one table, tbInPhongBi, with three text columns HoTen, DiaChi
 * and GhiChu. Each person is filled in as one row through AddtbInPhongBiRow.
 */
using System.Data;

namespace PKNKApplication.Forms
{
    /// <summary>
    /// Du lieu in phong bi: ho ten, dia chi va ghi chu cua moi benh nhan
    /// </summary>
    public class dsInPhongBi : DataSet
    {
        private tbInPhongBiDataTable tabletbInPhongBi;

        public dsInPhongBi()
        {
            DataSetName = "dsInPhongBi";
            tabletbInPhongBi = new tbInPhongBiDataTable();
            Tables.Add(tabletbInPhongBi);
        }

        public tbInPhongBiDataTable tbInPhongBi
        {
            get { return tabletbInPhongBi; }
        }

        public class tbInPhongBiDataTable : DataTable
        {
            public tbInPhongBiDataTable()
                : base("tbInPhongBi")
            {
                Columns.Add("HoTen");
                Columns.Add("DiaChi");
                Columns.Add("GhiChu");
            }

            public DataRow AddtbInPhongBiRow(string HoTen, string DiaChi, string GhiChu)
            {
                // Rows.Add matches the values by position, so the argument order must follow the
                // column order set in the constructor. The columns take the default string type.
                return Rows.Add(HoTen, DiaChi, GhiChu);
            }
        }
    }
}
