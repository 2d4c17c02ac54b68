using System;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;

namespace cc_batch.Framework
{
	//---------------------------------------------------------------------------------------------
	public class AssemblyInfo
	{
		//---------------------------------------------------------------------------------------------
		public static String Title
		{
			get
			{
				String title = "";
				var titleAttribute = GetAssemblyAttribute<AssemblyTitleAttribute>(Assembly.GetExecutingAssembly());
				if (titleAttribute != null)
					title = titleAttribute.Title;
				return title;
			}
		}
		//---------------------------------------------------------------------------------------------
		public static String Description
		{
			get
			{
				String description = "";
				var descriptionAttribute = GetAssemblyAttribute<AssemblyDescriptionAttribute>(Assembly.GetExecutingAssembly());
				if (descriptionAttribute != null)
					description = descriptionAttribute.Description;
				return description;
			}
		}
		//---------------------------------------------------------------------------------------------
		public static String Company
		{
			get
			{
				String company = "";
				var companyAttribute = GetAssemblyAttribute<AssemblyCompanyAttribute>(Assembly.GetExecutingAssembly());
				if (companyAttribute != null)
					company = companyAttribute.Company;
				return company;
			}
		}
		//---------------------------------------------------------------------------------------------
		public static String Product
		{
			get
			{
				String productName = "";
				var configurationAttribute = GetAssemblyAttribute<AssemblyProductAttribute>(Assembly.GetExecutingAssembly());
				if (configurationAttribute != null)
					productName = configurationAttribute.Product;
				return productName;
			}
		}
		//---------------------------------------------------------------------------------------------
		public static String Copyright
		{
			get
			{
				String copyright = "";
				var copyrightAttribute = GetAssemblyAttribute<AssemblyCopyrightAttribute>(Assembly.GetExecutingAssembly());
				if (copyrightAttribute != null)
					copyright = copyrightAttribute.Copyright;
				return copyright;
			}
		}
		//---------------------------------------------------------------------------------------------
		public static String Location
		{
			get
			{
				return Assembly.GetExecutingAssembly().Location ?? "";
			}
		}
		//---------------------------------------------------------------------------------------------
		public static String Trademark
		{
			get
			{
				String trademark = "";
				var trademarkAttribute = GetAssemblyAttribute<AssemblyTrademarkAttribute>(Assembly.GetExecutingAssembly());
				if (trademarkAttribute != null)
					trademark = trademarkAttribute.Trademark;
				return trademark;
			}
		}
		//---------------------------------------------------------------------------------------------
		public static String AssemblyVersion
		{
			get
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				return assembly.GetName().Version.Major.ToString("D2") + "." +
					assembly.GetName().Version.Minor.ToString("D2") + "." +
					assembly.GetName().Version.Build.ToString("D2") + "." +
					assembly.GetName().Version.Revision.ToString("D2");
			}
		}
		//---------------------------------------------------------------------------------------------
		public static String FileVersion
		{
			get
			{
				String assemblyversion = "";
				var assemblyversionAttribute = GetAssemblyAttribute<AssemblyFileVersionAttribute>(Assembly.GetExecutingAssembly());
				if (assemblyversionAttribute != null)
					assemblyversion = assemblyversionAttribute.Version;
				return assemblyversion;
			}
		}
		//---------------------------------------------------------------------------------------------
		public static String Guid
		{
			get
			{
				String guid = "";
				var guidAttribute = GetAssemblyAttribute<GuidAttribute>(Assembly.GetExecutingAssembly());
				if (guidAttribute != null)
					guid = guidAttribute.Value;
				return guid;
			}
		}
		//---------------------------------------------------------------------------------------------
		public static String NeutralLanguage
		{
			get
			{
				String neutralLanguage = "";
				var neutralLanguageAttribute = GetAssemblyAttribute<NeutralResourcesLanguageAttribute>(Assembly.GetExecutingAssembly());
				if (neutralLanguageAttribute != null)
					neutralLanguage = neutralLanguageAttribute.CultureName;
				return neutralLanguage;
			}
		}
		//---------------------------------------------------------------------------------------------
		public static bool IsComVisible
		{
			get
			{
				bool isComVisible = false;
				var comVisibleAttribute = GetAssemblyAttribute<ComVisibleAttribute>(Assembly.GetExecutingAssembly());
				if (comVisibleAttribute != null)
					isComVisible = comVisibleAttribute.Value;
				return isComVisible;
			}
		}
		public static T GetAssemblyAttribute<T>(Assembly assembly) where T : Attribute
		{
			var attributes = assembly.GetCustomAttributes(typeof(T), true);
			if (attributes == null || attributes.Length == 0)
				return null;
			return (T)attributes[0];
		}
	}
}
