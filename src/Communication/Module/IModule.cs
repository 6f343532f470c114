/*
 * Contract that each pluggable module implements so the main window can activate, deactivate and
 * exit it, route to one of its functions by ID, query its editing state, and refresh its data or
 * language. Dirty, AccessCount and LastAccess describe held resources and usage, and CleanResource
 * releases them.
 */
using System;
using System.Collections.Generic;
using Communication.Function;

namespace Communication.Module
{
    public interface IModule
    {
        string ModuleID { get; }
        bool IsParamModule { get; }
        /// <summary>
        /// Module dang giu tai nguyen (form da tao)
        /// </summary>
        bool Dirty { get; set; }
        int AccessCount { get; }
        DateTime LastAccess { get; }

        void CleanResource();
        List<IFunction> getListFunctions();
        void HideFormPlaceHolder(IntPtr currentHandle);
        bool exit();
        bool unactive();
        bool checkPermission();
        bool active();
        bool activeWithFunction(string functionID);
        bool ContainerFunctionWithId(string functionID);
        IFunction isEditing();
        bool paramRequestSaveData();
        void endEdit();
        void refreshData();
        void refreshLanguage(string languageID);
        void enableFunction(string codeFunc, bool enable);
        void visiableFunction(string codeFunc, bool visiable);
    }
}
