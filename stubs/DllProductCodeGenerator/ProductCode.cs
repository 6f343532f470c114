// Stand-in for the maker's key decoder (DllProductCodeGenerator), which is not to be had.
// It holds the decoded key's fields and refuses every key it is asked to decode.
using System;
using System.Collections.Generic;

namespace DllProductCodeGenerator
{
    public class ModulePermission
    {
        public string moduleID;
        public bool permission;
    }

    public class ProductCode
    {
        public IList<ModulePermission> modulePermissionList = new List<ModulePermission>();
        /// <summary>
        /// "1": khoa co thoi han (expiredDate)
        /// </summary>
        public string keyType;
        /// <summary>
        /// "1": con bao hanh den expiredDate
        /// </summary>
        public string warranty;
        public DateTime expiredDate;

        public static ProductCode Decode(string key)
        {
            throw new ArgumentException("Khóa bản quyền không hợp lệ!");
        }
    }
}
