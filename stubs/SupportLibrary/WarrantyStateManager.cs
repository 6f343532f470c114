// Stand-in for the maker's warranty service client (SupportLibrary.WarrantyStateManager):
// the service is not to be had, so every report is refused.
using DllProductCodeGenerator;

namespace SupportLibrary
{
    public class WarrantyStateManager
    {
        /// <summary>
        /// Trang thai bao hanh cua khoa theo dich vu: luon tu choi
        /// </summary>
        public bool warranty(ProductCode code)
        {
            return false;
        }

        public bool SaveWarrantyStateWithProxy(bool state)
        {
            return false;
        }

        public bool Test()
        {
            return false;
        }
    }
}
