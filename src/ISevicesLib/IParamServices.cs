using System.Collections.Generic;
using Entities;

namespace ISevicesLib
{
    public interface IParamServices
    {
        List<ProfessionEntity> SelectAllProfession();
        /// <summary>
        /// null khi khong co
        /// </summary>
        UserEntity SelectUserByUserName(string userName);
        /// <summary>
        /// null khi khong co
        /// </summary>
        ConfigurationEntity SelectConfigurationByName(string name);
    }
}
