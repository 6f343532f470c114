/*
 * Profession row with an ID and a name; Entity returns the same instance.
 */
namespace Entities
{
    public class ProfessionEntity
    {
        public int Id { get; set; }
        public string ProfessionName { get; set; }

        public ProfessionEntity Entity
        {
            get { return this; }
        }
    }
}
