/*
 * Exception with fixed error code 1002 and no inner exception; its message is the translated text
 * for that code.
 */
namespace AppcationExceptions.LicenseKeyExceptions
{
    public class SelectNotFoundException : CommonException
    {
        public const int ERROR_CODE = 1002;

        public SelectNotFoundException()
            : base(ERROR_CODE, null)
        {
        }
    }
}
