/*
 * Decides the license state from the key held in EnvironmentVars, turns a state into the message
 * shown to the user, and checks whether the signed-in user is an administrator. Nothing is cached,
 * so each call reads the current shared key and user.
 */
using System;
using CommonVariables;
using DllProductCodeGenerator;
using Entities;
using SupportLibrary.LicenseKey;

namespace AccessPermissionManager
{
    public class Permission
    {
        public static LicenseKeyStates LicenseKeyState()
        {
            ProductCode licenseKey = EnvironmentVars.getLicenseKey();
            if (licenseKey == null) return LicenseKeyStates.NOT_FOUND;
            // Only dates are compared, so a key expiring today is still accepted; the key type and
            // warranty flag are consulted only after the date has passed.
            if (licenseKey.expiredDate.Date >= DateTime.Now.Date) return LicenseKeyStates.ACCEPT;
            if (licenseKey.keyType == "1") return LicenseKeyStates.EXPIRED;
            if (licenseKey.warranty == "1") return LicenseKeyStates.WARRANTY_TIMEOUT;
            // A past expiry date with neither flag equal to "1" still counts as accepted.
            return LicenseKeyStates.ACCEPT;
        }

        public static string getStateMessage(LicenseKeyStates state)
        {
            switch (state)
            {
                case LicenseKeyStates.NOT_FOUND:
                    return "Phần mềm chưa có khóa bản quyền. Hãy liên hệ nhà cung cấp để đăng ký!";
                case LicenseKeyStates.EXPIRED:
                    return "Khóa bản quyền của phần mềm đã hết hạn sử dụng. Hãy liên hệ nhà cung cấp để gia hạn!";
                case LicenseKeyStates.WARRANTY_TIMEOUT:
                    return "Phần mềm đã hết thời hạn bảo hành.";
                // ACCEPT and any other state fall through to the valid-key message.
                default:
                    return "Khóa bản quyền hợp lệ.";
            }
        }

        public static bool IsAdmin()
        {
            UserEntity user = EnvironmentVars.getCurrentUser();
            return user != null && user.IsAdmin;
        }
    }
}
