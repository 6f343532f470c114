namespace SupportLibrary.LicenseKey
{
    /// <summary>
    /// Chuc nang duoc mo ngay khi dang nhap
    /// </summary>
    public class LicenseKeyInfor
    {
        public string FunctionID { get; set; }
    }
}
