using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Resources;

namespace calmeno.Utilities
{
    /// <summary>
    /// 	This class contains the properties of your assembly. As 
    /// 	you change the properties of your application under the 
    /// 	Project->Properties menu, the values in this class will 
    /// 	be changed automatically.
    /// </summary>
    public class AssemblyInfo
    {
        #region Methods

        /// <summary>
        /// Holt ein Attribut einer Assembly
        /// </summary>
        /// <typeparam name="T"> Typ des Attribut</typeparam>
        /// <param name="assembly"> Assembly in der das Attribut gesucht wird</param>
        /// <returns>Das Attribut der Assembly gecastet zum entsprechendem Typ</returns>
        public static T GetAssemblyAttribute<T>(Assembly assembly) where T : Attribute
        {
            object[] attributes = assembly.GetCustomAttributes(typeof(T), true);
            if (attributes == null || attributes.Length == 0)
            {
                return default(T);
            }
            return (T)attributes[0];
        }

        #endregion


        #region Properties

        /// <summary>Es wird die aufrufende Assembly analysiert,
        /// nicht die von GetExecutingAssembly()
        /// Get the application AssemblyTitle attribute value. </summary>
        public static string Title
        {
            get
            {
                string s = "";
                AssemblyTitleAttribute attr = GetAssemblyAttribute<AssemblyTitleAttribute>(Assembly.GetCallingAssembly());
                if (attr != null)
                {
                    s = attr.Title;
                }
                return s;
            }
        }

        /// <summary>Es wird die aufrufende Assembly analysiert,
        /// nicht die von GetExecutingAssembly()
        /// Get the application AssemblyDescrition attribute value. </summary>
        public static string Description
        {
            get
            {
                string s = "";
                AssemblyDescriptionAttribute attr = GetAssemblyAttribute<AssemblyDescriptionAttribute>(Assembly.GetCallingAssembly());
                if (attr != null)
                {
                    s = attr.Description;
                }
                return s;
            }
        }

        /// <summary>Es wird die aufrufende Assembly analysiert,
        /// nicht die von GetExecutingAssembly()
        /// Get the application AssemblyCompany attribute value. </summary>
        public static string Company
        {
            get
            {
                string s = "";
                AssemblyCompanyAttribute attr = GetAssemblyAttribute<AssemblyCompanyAttribute>(Assembly.GetCallingAssembly());
                if (attr != null)
                {
                    s = attr.Company;
                }
                return s;
            }
        }

        /// <summary>Es wird die aufrufende Assembly analysiert,
        /// nicht die von GetExecutingAssembly()
        /// Get the application AssemblyProduct attribute value. </summary>
        public static string Product
        {
            get
            {
                string s = "";
                AssemblyProductAttribute attr = GetAssemblyAttribute<AssemblyProductAttribute>(Assembly.GetCallingAssembly());
                if (attr != null)
                {
                    s = attr.Product;
                }
                return s;
            }
        }

        /// <summary>Es wird die aufrufende Assembly analysiert,
        /// nicht die von GetExecutingAssembly()
        /// Get the application AssemblyCopyright attribute value. </summary>
        public static string Copyright
        {
            get
            {
                string s = "";
                AssemblyCopyrightAttribute attr = GetAssemblyAttribute<AssemblyCopyrightAttribute>(Assembly.GetCallingAssembly());
                if (attr != null)
                {
                    s = attr.Copyright;
                }
                return s;
            }
        }

        /// <summary>GetCallingAssembly, da die DLL auch aus anderen Anwendungen läuft.
        /// Get the application AssemblyLocation attribute value.</summary>
        public static string Location
        {
            get
            {
                string s = Assembly.GetCallingAssembly().Location;
                if (s == null)
                {
                    s = "";
                }
                return s;
            }
        }

        /// <summary>Es wird die aufrufende Assembly analysiert,
        /// nicht die von GetExecutingAssembly()
        /// Get the application AssemblyTrademark attribute value. </summary>
        public static string Trademark
        {
            get
            {
                string s = "";
                AssemblyTrademarkAttribute attr = GetAssemblyAttribute<AssemblyTrademarkAttribute>(Assembly.GetCallingAssembly());
                if (attr != null)
                {
                    s = attr.Trademark;
                }
                return s;
            }
        }

        /// <summary>Es wird die aufrufende Assembly analysiert,
        /// nicht die von GetExecutingAssembly()
        /// Get the application AssemblyVersion attribute value. </summary>
        public static string AssemblyVersion
        {
            get
            {
                Assembly assemblyToCheck = Assembly.GetCallingAssembly();
                
                return assemblyToCheck.GetName().Version.Major.ToString("D2") + "." +
                       assemblyToCheck.GetName().Version.Minor.ToString("D2") + "." +
                       assemblyToCheck.GetName().Version.Build.ToString("D2") + "." +
                       assemblyToCheck.GetName().Version.Revision.ToString("D2");
            }
        }

        /// <summary>Es wird die aufrufende Assembly analysiert,
        /// nicht die von GetExecutingAssembly()
        /// Get the application AssemblyFileVersion attribute value. </summary>
        public static string FileVersion
        {
            get
            {
                string s = "";
                AssemblyFileVersionAttribute attr = GetAssemblyAttribute<AssemblyFileVersionAttribute>(Assembly.GetCallingAssembly());
                if (attr != null)
                {
                    s = attr.Version;
                }
                return s;
            }
        }

        /// <summary>Es wird die aufrufende Assembly analysiert,
        /// nicht die von GetExecutingAssembly()
        /// Get the application Guid attribute value. </summary>
        public static string Guid
        {
            get
            {
                string s = "";
                GuidAttribute attr = GetAssemblyAttribute<GuidAttribute>(Assembly.GetCallingAssembly());
                if (attr != null)
                {
                    s = attr.Value;
                }
                return s;
            }
        }

        /// <summary>Es wird die aufrufende Assembly analysiert,
        /// nicht die von GetExecutingAssembly()
        /// Get the application NeutraleLanguage attribute value. </summary>
        public static string NeutralLanguage
        {
            get
            {
                string s = "";
                NeutralResourcesLanguageAttribute attr = GetAssemblyAttribute<NeutralResourcesLanguageAttribute>(Assembly.GetCallingAssembly());
                if (attr != null)
                {
                    s = attr.CultureName;
                }
                return s;
            }
        }

        /// <summary>Es wird die aufrufende Assembly analysiert,
        /// nicht die von GetExecutingAssembly()
        /// Get the application ComVisible attribute value. </summary>
        public static bool IsComVisible
        {
            get
            {
                bool b = false;
                ComVisibleAttribute attr = GetAssemblyAttribute<ComVisibleAttribute>(Assembly.GetCallingAssembly());
                if (attr != null)
                {
                    b = attr.Value;
                }
                return b;
            }
        }
        #endregion
    }


}
