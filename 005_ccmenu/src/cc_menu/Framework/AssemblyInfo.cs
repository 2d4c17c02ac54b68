using System;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;

namespace cc_menu.Framework
{
    public class AssemblyInfo
    {
        /// <summary>
        /// Titel der aktuellen Assembly
        /// </summary>
        static public string Title
        {
            get
            {
                string ReturnValue = "";

                AssemblyTitleAttribute Attribute = GetAssemblyAttribute<AssemblyTitleAttribute>(Assembly.GetExecutingAssembly());
                if (Attribute != null) ReturnValue = Attribute.Title;

                return ReturnValue;
            }
        }

        /// <summary>
        /// Beschreibung der aktuellen Assembly
        /// </summary>
        static public string Description
        {
            get
            {
                AssemblyDescriptionAttribute Attribute = GetAssemblyAttribute<AssemblyDescriptionAttribute>(Assembly.GetExecutingAssembly());

                string ReturnValue = "";

                if (Attribute != null) ReturnValue = Attribute.Description;

                return ReturnValue;
            }
        }

        /// <summary>
        /// Firma für die die aktuelle Assembly erstellt wurde
        /// </summary>
        static public string Company
        {
            get
            {
                string ReturnValue = "";

                AssemblyCompanyAttribute Attribute = GetAssemblyAttribute<AssemblyCompanyAttribute>(Assembly.GetExecutingAssembly());
                if (Attribute != null) ReturnValue = Attribute.Company;

                return ReturnValue;
            }
        }

        /// <summary>
        /// Produkt der aktuellen Assembly
        /// </summary>
        static public string Product
        {
            get
            {
                string ReturnValue = "";

                AssemblyProductAttribute Attribute = GetAssemblyAttribute<AssemblyProductAttribute>(Assembly.GetExecutingAssembly());
                if (Attribute != null) ReturnValue = Attribute.Product;

                return ReturnValue;
            }
        }

        /// <summary>
        /// Copyright der aktuellen Assembly
        /// </summary>
        static public string Copyright
        {
            get
            {
                string ReturnValue = "";

                AssemblyCopyrightAttribute Attribute = GetAssemblyAttribute<AssemblyCopyrightAttribute>(Assembly.GetExecutingAssembly());
                if (Attribute != null) ReturnValue = Attribute.Copyright;

                return ReturnValue;
            }
        }

        /// <summary>
        /// Der Dateipfad der aktuellen Assembly
        /// </summary>
        static public string Location
        {
            get
            {
                string ReturnValue = Assembly.GetExecutingAssembly().Location;

                return ReturnValue ?? "";
            }
        }

        /// <summary>
        /// Markenname der aktuellen Assembly
        /// </summary>
        static public string Trademark
        {
            get
            {
                string ReturnValue = "";

                AssemblyTrademarkAttribute Attribute = GetAssemblyAttribute<AssemblyTrademarkAttribute>(Assembly.GetExecutingAssembly());
                if (Attribute != null) ReturnValue = Attribute.Trademark;

                return ReturnValue;
            }
        }

        /// <summary>
        /// Version der aktuellen Assembly
        /// </summary>
        static public string AssemblyVersion
        {
            get
            {
                Assembly v_Assembly = Assembly.GetExecutingAssembly();

                return
                    v_Assembly.GetName().Version.Major.ToString("D2") + "." +
                    v_Assembly.GetName().Version.Minor.ToString("D2") + "." +
                    v_Assembly.GetName().Version.Build.ToString("D2") + "." +
                    v_Assembly.GetName().Version.Revision.ToString("D2");
            }
        }

        /// <summary>
        /// Dateiversion der aktuellen Assembly
        /// </summary>
        static public string FileVersion
        {
            get
            {
                string ReturnValue = "";

                AssemblyFileVersionAttribute Attribute = GetAssemblyAttribute<AssemblyFileVersionAttribute>(Assembly.GetExecutingAssembly());
                if (Attribute != null) ReturnValue = Attribute.Version;

                return ReturnValue;
            }
        }

        /// <summary>
        /// Guid der aktuellen Assembly
        /// </summary>
        static public string Guid
        {
            get
            {
                string ReturnValue = "";

                GuidAttribute Attribute = GetAssemblyAttribute<GuidAttribute>(Assembly.GetExecutingAssembly());
                if (Attribute != null) ReturnValue = Attribute.Value;

                return ReturnValue;
            }
        }

        /// <summary>
        /// NeutraleSprache der aktuellen Assembly
        /// </summary>
        static public string NeutralLanguage
        {
            get
            {
                string ReturnValue = "";

                NeutralResourcesLanguageAttribute Attribute = GetAssemblyAttribute<NeutralResourcesLanguageAttribute>(Assembly.GetExecutingAssembly());
                if (Attribute != null) ReturnValue = Attribute.CultureName;

                return ReturnValue;
            }
        }

        /// <summary>
        /// Gibt an, ob die aktuelle Assembly von außen sichtbar gemacht wurde
        /// </summary>
        static public bool IsComVisible
        {
            get
            {
                bool ReturnValue = false;

                ComVisibleAttribute Attribute = GetAssemblyAttribute<ComVisibleAttribute>(Assembly.GetExecutingAssembly());
                if (Attribute != null) ReturnValue = Attribute.Value;

                return ReturnValue;
            }
        }

        /// <summary>
        /// Gibt die Attribute einer beliebigen Assembly zurück
        /// </summary>
        /// <typeparam name="T">Typ des Attributes, das zurückgegeben werden soll</typeparam>
        /// <param name="assembly">Assembly, deren Attribute zurückgegeben werden sollen</param>
        /// <returns>Attribute</returns>
        static public T GetAssemblyAttribute<T>(Assembly assembly) where T : Attribute
        {
            // Assembly nach Attributen zum gewünschten Typ untersuchen
            object[] Attributes = assembly.GetCustomAttributes(typeof(T), true);

            // Falls das Attribut nicht gefunden wurde
            if (Attributes == null || Attributes.Length == 0) return null;

            // Falls das Attribut gefunden wurde, zurückgeben
            return (T)(Attributes[0]);
        }
    }
}
