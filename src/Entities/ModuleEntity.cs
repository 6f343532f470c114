/*
 * Module row with a string ID and a display name, as read from the modules table.
 */
namespace Entities
{
    public class ModuleEntity
    {
        public string Id { get; set; }
        public string ModuleName { get; set; }
    }
}
