using System;

using System.Collections.Generic;



namespace AppFrameWork
{
    /// <summary>
    /// This class is used to store a module information.
    /// </summary>
    public class ModuleInfo
    {
        /// <summary>
        /// This member stores the module object.
        /// </summary>
        public IModule ModuleObj;

        /// <summary>
        /// This member stores the application display name.
        /// </summary>
        private string m_AppDisplayName;

        /// <summary>
        /// This member stores the application license name.
        /// </summary>
        private string m_AppLicenseName;

        /// <summary>
        /// This member stores the module license ID.
        /// </summary>
        private LicenseType m_License;

        /// <summary>
        ///  This member stores the module path.
        /// </summary>
        private string m_ModulePath;

        /// <summary>
        /// This member stores the value to determine whether the module is installed or not.
        /// </summary>
        private bool m_Installed;

        /// <summary>
        /// This member stores the version info of module
        /// </summary>
        private string m_Version;


        /// <summary>
        /// List of ILicense required by this Module.
        /// If only one of the license is required then list is empty.
        /// If more than one License is required then elements in outer list constint of list of application Name
        /// from which only one needs to be activated
        /// </summary>
        public List<List<string>> RequiredLicenseNames;

        /// <summary>
        /// This stores the optional license names.
        /// </summary>
        public List<string> OptionalLicenses;

        /// <summary>
        /// This method will update the required licenses for the modules
        /// </summary>
        /// <param name="lLicenses" >list of license to required for the module</param>
        public void AddRequireLicenses(List<List<string>> lLicenses)
        {
            // Replaces the whole list rather than appending, so the default group created by the
            // constructor is discarded. A null argument leaves RequiredLicenseNames null, which
            // GetAllLicense tolerates.
            RequiredLicenseNames = lLicenses;
        }

        /// <summary>
        /// This method will update the optional license names.
        /// </summary>
        /// <param name="lLicenses"></param>
        public void AddOptionalLicenses(List<string> lLicenses)
        {
            // Replaces any previous list. Null is allowed and is skipped by GetAllLicense.
            OptionalLicenses = lLicenses;
        }

        /// <summary>
        /// This will return all the license names.
        /// </summary>
        public List<string> GetAllLicense()
        {
            // Flattens the required groups first, then the optional names. Duplicates are kept and
            // null groups are skipped. Example: required [[A],[B,C]] and optional [D] give
            // [A,B,C,D].
            List<string> list = new List<string>();
            if (RequiredLicenseNames != null)
            {
                for (int i = 0; i < RequiredLicenseNames.Count; i++)
                {
                    if (RequiredLicenseNames[i] != null)
                    {
                        list.AddRange(RequiredLicenseNames[i]);
                    }
                }
            }

            if (OptionalLicenses != null)
            {
                list.AddRange(OptionalLicenses);
            }
            return list;
        }

        /// <summary>
        /// By default an entry is a top-level app with no parent menu.
        /// </summary>
        public bool IsSubApp = false;
        public string ParentMenuName = "";

        /// <summary>
        /// Constructor which stores the required values.
        /// </summary>
        /// <param name="appLicenseName">License Name of the module.</param>
        /// <param name="appDisplayName">Display Name of the module.</param>
        /// <param name="modulePath">Path of the module.</param>
        /// <param name="version">Version info of the module.</param>
        /// <param name="isInstalled"> Variable to specify whether the module is installed or not.</param>
        public ModuleInfo(string appLicenseName, string appDisplayName, string modulePath, string version, bool isInstalled)
        {
                        // License keeps the enum's default value and ModuleObj stays null until
                        // they are set elsewhere.
                        m_Installed   = isInstalled;
            m_AppDisplayName= appDisplayName;
            m_AppLicenseName= appLicenseName;
            m_ModulePath  = modulePath;
            m_Version     = version;
            RequiredLicenseNames = new List<List<string>>();
            // By default a module requires exactly one group containing only its own license name.
            // AddRequireLicenses replaces this group.
            RequiredLicenseNames.Add(new List<string>() { appLicenseName });
        }

        /// <summary>
        /// Gets or sets the Display Name of the module.
        /// </summary>
        public string AppDisplayName
        {
            get { return m_AppDisplayName; }
            set { m_AppDisplayName = value; }
        }

        /// <summary>
        /// Gets or sets the License Name of the module.
        /// </summary>
        public string AppLicenseName
        {
            get { return m_AppLicenseName; }
            set { m_AppLicenseName = value; }
        }

        /// <summary>
        /// Gets or sets the license ID of the module.
        /// </summary>
        public LicenseType License
        {
            get { return m_License; }
            set { m_License = value; }
        }

        /// <summary>
        /// Gets or sets the path of the module.
        /// </summary>
        public string ModulePath
        {
            get { return m_ModulePath; }
            set { m_ModulePath = value; }
        }

        /// <summary>
        /// Gets or sets the value which states whether the module is installed or not.
        /// </summary>
        public bool Installed
        {
            get { return m_Installed; }
            set { m_Installed = value; }
        }

        /// <summary>
        /// Gets or sets the Version info of the module.
        /// </summary>
        public string Version
        {
            get { return m_Version; }
            set
            {
                // Stored as given, with no parsing, so any text such as "1.0" or "-" is accepted.
                m_Version = value;
            }
        }
    }
}
