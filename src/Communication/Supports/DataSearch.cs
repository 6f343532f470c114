using System.Collections.Generic;
using System.Reflection;

namespace Communication.Supports
{
    public class DataSearch<T>
    {
        /// <summary>
        /// Cac phan tu co thuoc tinh "property" chua "text", khong phan biet chu hoa chu thuong
        /// </summary>
        public IList<T> Search(IList<T> list, string property, string text)
        {
            PropertyInfo info = typeof(T).GetProperty(property);
            string search = (text ?? "").ToUpper();
            IList<T> result = new List<T>();
            for (int i = 0; i < list.Count; i++)
            {
                object value = info.GetValue(list[i], null);
                if (value != null && value.ToString().ToUpper().Contains(search))
                {
                    result.Add(list[i]);
                }
            }
            return result;
        }
    }
}
