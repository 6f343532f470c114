/*
 * Carries one configuration value, read by name from the configurations table.
 */
namespace Entities
{
    public class ConfigurationEntity
    {
        public string ConfigurationValue { get; set; }
    }
}
