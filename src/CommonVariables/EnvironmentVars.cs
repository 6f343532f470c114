/*
 * Holds process-wide state. The license key lives on a lazily created singleton instance, while
 * the current user and the main-frame handle are plain static fields.
 */
using System;
using Entities;
using DllProductCodeGenerator;

namespace CommonVariables
{
    public class EnvironmentVars
    {
        /// <summary>
        /// So ngay truoc khi het han bat dau canh bao
        /// </summary>
        private const int WARNING_BEFORE_DATE = 30;
        private static EnvironmentVars environmentVars = null;
        private static UserEntity currentUser = null;
        private static IntPtr handleMainframe = IntPtr.Zero;
        private ProductCode licenseKey = null;

        private EnvironmentVars()
        {
        }

        public static EnvironmentVars getEnvironmentVars()
        {
            if (environmentVars == null) environmentVars = new EnvironmentVars();
            return environmentVars;
        }

        public ProductCode LicenseKey
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }

        public static ProductCode getLicenseKey()
        {
            // Goes through the singleton, so the key assigned through the LicenseKey property is
            // what Permission reads; it stays null until something assigns it.
            return getEnvironmentVars().LicenseKey;
        }

        public static UserEntity getCurrentUser()
        {
            return currentUser;
        }

        public static void setCurrentUser(UserEntity user)
        {
            currentUser = user;
        }

        public static void setHandleMainframe(IntPtr handle)
        {
            handleMainframe = handle;
        }

        /// <summary>
        /// Returns the constant 30, so callers share one warning window instead of repeating the
        /// number.
        /// </summary>
        public static int getWarningBeforeDate()
        {
            return WARNING_BEFORE_DATE;
        }
    }
}
