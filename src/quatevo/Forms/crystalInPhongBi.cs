using CrystalDecisions.CrystalReports.Engine;

namespace quatevo.Forms
{
    /// <summary>
    /// Bao cao in phong bi (du lieu: dsInPhongBi.tbInPhongBi)
    /// </summary>
    public class crystalInPhongBi : ReportClass
    {
    }
}
