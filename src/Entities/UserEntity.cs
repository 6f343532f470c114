/*
 * Data holder for one user's login name, stored password, full name and admin flag.
 */
namespace Entities
{
    public class UserEntity
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string FullName { get; set; }
        public bool IsAdmin { get; set; }
    }
}
