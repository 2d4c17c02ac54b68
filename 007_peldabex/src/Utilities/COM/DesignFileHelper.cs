using System.Linq;
using Bentley.Interop.MicroStationDGN;
using peldabex.Extensions.COM;
using peldabex.Utilities.COM;

namespace peldabex.Utilities.COM
{
	public static class DesignFileHelper
	{
		public static string[] GetTextStyleNamesFromDgn(string dgnFile)
		{
			try
			{
				// The file is opened read-only for program access and its text style names are
				// read; any failure gives an empty array.
				DesignFile designFile = Active.Application.OpenDesignFileForProgram(dgnFile, true);
				try
				{
					return designFile.TextStyles.ToArray().Select(ts => ts.Name).ToArray();
				}
				finally
				{
					designFile.Close();
				}
			}
			catch {}
			return new string[0];
		}

		public static bool OpenDesignfile(string dgnFile, bool readOnly, string modelname = "")
		{
			// True when a design file object came back; the model name is passed through
			// unchanged.
			return Active.Application.TryOpenDesignFile(dgnFile, readOnly, modelname) != null;
		}

	}
}
