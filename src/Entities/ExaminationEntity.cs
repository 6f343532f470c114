namespace Entities
{
    /// <summary>
    /// Phieu kham dang mo, chi duoc ApplicationController giu lai
    /// </summary>
    public class ExaminationEntity
    {
    }
}
