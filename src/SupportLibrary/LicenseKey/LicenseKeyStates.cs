namespace SupportLibrary.LicenseKey
{
    public enum LicenseKeyStates
    {
        ACCEPT,
        /// <summary>
        /// Chua co khoa ban quyen
        /// </summary>
        NOT_FOUND,
        /// <summary>
        /// Khoa co thoi han da het han
        /// </summary>
        EXPIRED,
        /// <summary>
        /// Het thoi han bao hanh, van duoc su dung
        /// </summary>
        WARRANTY_TIMEOUT
    }
}
