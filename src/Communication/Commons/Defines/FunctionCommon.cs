namespace Communication.Commons.Defines
{
    public class FunctionCommon
    {
        /// <summary>
        /// Ma hien thi cua mot Id: 6 chu so, them so 0 phia truoc
        /// </summary>
        public static string IntIdToString(int id)
        {
            return id.ToString("000000");
        }
    }
}
