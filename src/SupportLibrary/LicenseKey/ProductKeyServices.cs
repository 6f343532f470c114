using AppcationExceptions.LicenseKeyExceptions;
using DllProductCodeGenerator;
using Entities;
using ISevicesLib.Factories;

namespace SupportLibrary.LicenseKey
{
    public class ProductKeyServices : AbsProductKeyServices
    {
        public const string LICENSE_KEY = "LICENSE_KEY";

        /// <summary>
        /// Giai ma khoa ban quyen luu trong co so du lieu; SelectNotFoundException khi chua co
        /// </summary>
        public override ProductCode DecodeFromDB()
        {
            ConfigurationEntity configuration = AbstractServiceFactory.getServiceFactory().CreateParamServices().SelectConfigurationByName(LICENSE_KEY);
            if (configuration == null) throw new SelectNotFoundException();
            return ProductCode.Decode(configuration.ConfigurationValue);
        }
    }
}
