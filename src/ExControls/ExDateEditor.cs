using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace ExControls
{
    /// <summary>
    /// O nhap ngay theo dinh dang Ngay/Thang/Nam
    /// </summary>
    public class ExDateEditor : TextBox
    {
        public delegate void InvalidDateEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Khi roi o nhap ma noi dung khong phai Ngay/Thang/Nam
        /// </summary>
        public static event InvalidDateEventHandler StaticInvalidDate;

        private static readonly string[] FORMATS = new string[] { "d/M/yyyy", "dd/MM/yyyy" };

        /// <summary>
        /// Ngay trong o nhap, null khi trong hoac khong hop le
        /// </summary>
        protected DateTime? getDate()
        {
            DateTime date;
            if (DateTime.TryParseExact(Text.Trim(), FORMATS, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return date;
            return null;
        }

        protected void setDate(DateTime? date)
        {
            Text = date.HasValue ? date.Value.ToString("dd/MM/yyyy") : "";
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (Text.Trim() != "" && !getDate().HasValue && StaticInvalidDate != null)
            {
                StaticInvalidDate(this, EventArgs.Empty);
            }
        }
    }
}
