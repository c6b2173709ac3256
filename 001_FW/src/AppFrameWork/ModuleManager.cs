using AppFrameWork;
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AppFrameWork
{
    /// <summary>
    /// Finds module DLLs in the module directory, keeps one ModuleInfo per module or sub-app, and
    /// holds the single active module.
    /// </summary>
    public class ModuleManager
    {
        Host m_Host;
        const string PROP_ACTIVE_MODULE = "ACTIVE_MODULE";

        IModule m_ActiveModule = null;

        string m_ModuleDirectory = null;


        List<ModuleInfo> m_Modules;

        /// <summary>
        /// Constructor.
        /// Reads the module using the Host object specified in the constructor.
        /// </summary>
        /// <param name="hostReference">Host object reference.</param>
        public ModuleManager(Host hostReference)
        {
            m_Host = hostReference;
            m_Modules = new List<ModuleInfo>();
            AppProperty m_AppProperty = new AppProperty();
        }

        /// <summary>
        /// Gets or sets the currently selcted module.
        /// </summary>
        public IModule ActiveModule
        {
            get { return m_ActiveModule; }
            set { m_ActiveModule = value; }
        }

        /// <summary>
        /// Gets or set the List of modules.
        /// </summary>
        public List<ModuleInfo> Modules
        {
            get { return m_Modules; }
            set { m_Modules = value; }
        }

        /// <summary>
        /// This methid initializes the Module manager object.
        /// This method initializes the information about all the modules present in a directory.
        /// </summary>
        /// <param name="dirPath">Modules directory.</param>
        /// <returns>true if initialization is success otherwise false.</returns>
        public bool Initialize(string dirPath)
        {

            // dirPath is only a default. A BASELIB line in AppConfig.cfg next to the executable
            // overrides it. If the resulting directory does not exist, the Libraries folder under
            // AppDataFolder is used instead.
            bool status = true;
            m_Modules = new List<ModuleInfo>();

            m_ModuleDirectory = dirPath;

            string FilePath = AppDomain.CurrentDomain.BaseDirectory + "\\AppConfig.cfg";
            if (File.Exists(FilePath))
            {
                StreamReader reader = new StreamReader(FilePath);
                while (reader.Peek() != -1)
                {
                    string content = reader.ReadLine();
                    // Empty parts are removed, so "BASELIB=C:\Libs" gives two parts. A blank line
                    // gives zero parts and "A=B=C" gives three, and either one ends reading, so
                    // later lines are ignored. Keys are trimmed and case-insensitive. Values are
                    // not trimmed, and a repeated BASELIB line takes the last value.
                    string[] data = content.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                    if (data.Length != 2)
                    { break; }
                    if (data[0].ToUpper().Trim() == "BASELIB")
                    {
                        m_ModuleDirectory = data[1];
                    }
                }
                reader.Close();
            }
            if (!Directory.Exists(m_ModuleDirectory))
            {
                // The path separator is chosen by platform for the fallback folder.
                if (FWAppObj.FWHost.Host_OSType == PlatformID.Unix)
                {
                    m_ModuleDirectory = FWAppObj.FWHost.AppDataFolder + "/Libraries";
                }
                else
                {
                    m_ModuleDirectory = FWAppObj.FWHost.AppDataFolder + "\\Libraries";
                }
            }
            // Returns false only if an exception escapes the scan. Files that fail to load are
            // skipped inside GetInsalledModuleDetails.
            try
            {
                m_Modules = GetInsalledModuleDetails();
            }
            catch (Exception)
            {
                status = false;
            }
            return status;

        }

        /// <summary>
        /// This methid is to  add  the NON Framework base Applications to Application manager protected from
        /// opening another new instance.
        /// The installed modules are read again and the given application is added to them.
        /// </summary>
        /// <param name="appName">License name of the application.</param>
        /// <param name="DisplayName">Display name of the application.</param>
        /// <returns>true if the module is added otherwise false.</returns>
        public bool AddNonFrameWorkModule(string appName, string DisplayName)
        {
            // Discards the current list and any BASELIB directory chosen by Initialize, then
            // rescans the Libraries folder under AppDataFolder. The added entry has an empty path
            // and version "1.0".
            bool status = true;
            m_Modules = new List<ModuleInfo>();
            m_ModuleDirectory = FWAppObj.FWHost.AppDataFolder + "Libraries";
            try
            {
                m_Modules = GetInsalledModuleDetails();
                // Adding this Module to All Installed Modules
                m_Modules.Add(new ModuleInfo(appName, DisplayName, "", "1.0", true));
            }
            catch (Exception)
            {
                status = false;
            }
            return status;
        }

        /// <summary>
        /// This method returns the type of the module interface from a give module assembly.
        /// </summary>
        /// <param name="assembly">Module assembly.</param>
        /// <returns>Module Interface type.</returns>
        private Type GetIModuleType(System.Reflection.Assembly assembly)
        {
            // Returns the first type, in assembly order, whose interfaces include IModule, whether
            // declared directly or inherited. Returns null if there is none. GetTypes can throw
            // when types fail to load, and callers catch that.
            Type[] types = assembly.GetTypes();
            foreach (Type type in types)
            {
                Type[] interfaces = type.GetInterfaces();
                foreach (Type iface in interfaces)
                {
                    if (iface.Equals(typeof(IModule)))
                    {
                        return type;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// This method loads a specified module.
        /// This method finds the specified DLL and loads it.
        /// </summary>
        /// <param name="moduleAppDisplayName">Name of the module to load.</param>
        /// <returns>true if module is loaded success fully otherwise false.</returns>
        public bool LoadModule(string moduleAppDisplayName)
        {
            // Looks the module up by display name and loads its assembly from the stored path. It
            // then creates a new instance rather than reusing ModuleObj. Initiaize runs before
            // CheckLicense, and CheckLicense is skipped if Initiaize fails. Either failure returns
            // false with ActiveModule unchanged. Exceptions reach the caller.
            bool status = false;
            try
            {
                string[] filesName = Directory.GetFiles(m_ModuleDirectory);
                foreach (ModuleInfo moduleInfo in m_Modules)
                {
                    if (moduleInfo.AppDisplayName == moduleAppDisplayName)
                    {
                        Assembly currentAssembly = Assembly.LoadFrom(moduleInfo.ModulePath);

                        Type[] types = currentAssembly.GetTypes();
                        Type tType;
                        foreach (Type type in types)
                        {
                            Type[] interfaces = type.GetInterfaces();
                        }
                        tType = GetIModuleType(currentAssembly);

                        if (tType.IsClass == true)
                        {
                            object objModule = Activator.CreateInstance(tType);
                            IModule module = (IModule)objModule;
                            if (module != null)
                            {
                                // The new instance must report the same display name. Otherwise
                                // the entry is passed over and the search goes on.
                                if (module.AppDisplayName == moduleAppDisplayName)
                                {
                                    if (!module.Initiaize(m_Host) || !module.CheckLicense())
                                        return false;
                                    ActiveModule = module;
                                    status = true;
                                    // Copies the version recorded at scan time (the assembly
                                    // version) onto the new instance.
                                    for (int i = 0; i < m_Host.ModuleManager.m_Modules.Count; i++)
                                    {
                                        if (moduleAppDisplayName == m_Host.ModuleManager.m_Modules[i].AppDisplayName)
                                        { ActiveModule.AppVersion = m_Host.ModuleManager.m_Modules[i].Version; break; }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                status = false;
                throw ex;
            }
            return status;
        }

        /// <summary>
        /// This method unloads a module specified.
        /// </summary>
        /// <param name="moduleName">Name of the module to be unloaded.</param>
        /// <returns>true if module found otherwise false.</returns>
        public bool UnLoadModule(string moduleName)
        {

            // moduleName is not consulted, so whichever module is active gets unloaded. The result
            // only says whether a module was active, not what UnLoad returned. ActiveModule keeps
            // its reference afterwards.
            bool status = true;
            if (ActiveModule != null)
            {
                ActiveModule.UnLoad();
                // The results keeper event is unregistered only after the module itself has
                // unloaded.
                m_Host.ResultsKeeper.UnRegisterEvent();
            }
            else
            {
                status = false;
            }
            return status;

        }

        /// <summary>
        /// This method start execution of module.
        /// </summary>
        /// <returns></returns>
        public bool Execute()
        {
            // Requires a module loaded by LoadModule. With no active module this throws
            // NullReferenceException.
            return ActiveModule.WorkerMethod();
        }

        /// <summary>
        /// This method retrieves the current module loaded.
        /// </summary>
        /// <returns>Name of the active module.</returns>
        public string GetActiveApp()
        {
            // Has the same precondition as Execute: an active module must be set.
            return ActiveModule.AppDisplayName;
        }

        /// <summary>
        /// Matches either the display name or the license name, and the first match wins. Returns
        /// "-" when nothing matches.
        /// </summary>
        public string GetVersionInfo(string strAppDisplayName)
        {
            string version = "-";
            try
            {
                foreach (ModuleInfo module in m_Modules)
                {
                    if (module.AppDisplayName == strAppDisplayName || module.AppLicenseName == strAppDisplayName)
                    {
                        version = module.Version;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                m_Host.WriteToDebugLogger(DebugModeType.STATUS, "ModuleManager : GetVersionInfo() -> ", e);
            }
            return version;

        }

        /// <summary>
        /// Falls back to returning the input unchanged, so callers always get a non-null name for
        /// non-null input.
        /// </summary>
        public string GetDisplayNameInfo(string strLicenseName)
        {
            string Name = strLicenseName;
            try
            {
                foreach (ModuleInfo module in m_Modules)
                {
                    if (module.AppDisplayName == strLicenseName || module.AppLicenseName == strLicenseName)
                    {
                        Name = module.AppDisplayName;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                m_Host.WriteToDebugLogger(DebugModeType.STATUS, "ModuleManager : GetVersionInfo() -> ", e);
            }
            return Name;

        }



        /// <summary>
        /// This method gets information about the installed modules specified.
        /// </summary>
        /// <returns>List of installed Modules information.</returns>
        public List<ModuleInfo> GetInsalledModuleDetails()
        {
            // Returns an empty list when the directory does not exist. Each .DLL file is checked,
            // with the extension compared case-insensitively. A file that fails to load is logged
            // and skipped without stopping the scan.
            List<ModuleInfo> theModules = new List<ModuleInfo>();
            try
            {
                if (Directory.Exists(m_ModuleDirectory))
                {
                    string[] filesName = Directory.GetFiles(m_ModuleDirectory);
                    string ext;
                    foreach (string aFileName in filesName)
                    {
                        ext = Path.GetExtension(aFileName);
                        try
                        {
                            if (ext.ToUpper() == ".DLL")
                            {
                                Assembly moduleAssembly = Assembly.LoadFrom(aFileName);
                                System.Type tType = GetIModuleType(moduleAssembly);
                                if (tType != null)
                                {
                                    if (tType.IsClass == true)
                                    {
                                        object objModule = Activator.CreateInstance(tType);
                                        IModule _ActiveModule = (IModule)objModule;
                                        if (_ActiveModule != null)
                                        {
                                            System.Version v = moduleAssembly.GetName().Version;

                                            ModuleInfo info = new ModuleInfo(_ActiveModule.AppLicenseName, _ActiveModule.AppDisplayName, aFileName, v.ToString(), true);
                                            info.ModuleObj = _ActiveModule;
                                            theModules.Add(info);
                                            // Sub-app entries are added right after their parent,
                                            // as the module supplies them. Null means the module
                                            // has none.
                                            List<ModuleInfo> subModule = _ActiveModule.GetSubApps();
                                            if (_ActiveModule.GetSubApps() != null)
                                            {
                                                theModules.AddRange(subModule);
                                            }
                                        }
                                        else
                                        {
                                            // This is logged and shown to the user, and the scan
                                            // continues with the next file.
                                            m_Host.WriteToDebugLogger(DebugModeType.DEBUG, "Could not load the module; GetInsalledModuleDetails() : " + aFileName.ToString(), DebLogIdentifierHost.NONE);
                                            string s = "Could not load the application module : " + aFileName + ", please re-install the application and try again.";
                                            FWAppObj.FWHost.ShowMessage(s, FWAppObj.FWHost.AppDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly, true, null, false, ResponseButton.No, 15, false);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception mlex)
                        {
                            m_Host.WriteToDebugLogger(DebugModeType.DEBUG, "Could not load the module; GetInsalledModuleDetails() : " + aFileName.ToString(), mlex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string exs = "get Installed Module details";
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG, exs + FWAppObj.FWHost.AppDisplayName, ex);
            }


            return theModules;
        }

        /// <summary>
        /// This methodd updates the parameters to UI.
        /// </summary>
        /// <returns>true if update is success otherwise false.</returns>
        public bool UpdateProperties()
        {
            // Requires an active module, the same as Execute.
            return m_ActiveModule.UpdateProperties();
        }

        public bool UnLoadProperties()
        {
            // Only unloads the active module. Unlike UnLoadModule, it does not unregister the
            // results keeper event.
            return ActiveModule.UnLoad();

        }

    }
}
