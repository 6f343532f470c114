/*
 * Reads the module list and the functions of several modules at once, with the modules chosen by a
 * pre-quoted ID list.
 */
using System.Collections.Generic;
using Entities;

namespace ISevicesLib
{
    public interface IModuleComponentServices
    {
        IList<ModuleEntity> SelectAllModule(bool isActive);
        /// <summary>
        /// moduleIDList: 'MD_A','MD_B'
        /// </summary>
        IList<FunctionEntity> SelectAllFunctionByModuleIDList(string moduleIDList);
    }
}
