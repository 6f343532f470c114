/*
 * Base for services that read the product code from the database.
 */
using DllProductCodeGenerator;

namespace SupportLibrary.LicenseKey
{
    public abstract class AbsProductKeyServices
    {
        public abstract ProductCode DecodeFromDB();
    }
}
