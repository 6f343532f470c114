namespace Entities
{
    public class FunctionEntity
    {
        public string Id { get; set; }
        public string FunctionName { get; set; }
        /// <summary>
        /// 0: khong hien thi tren menu
        /// </summary>
        public int Displayed { get; set; }
    }
}
