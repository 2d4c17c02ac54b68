/*
 * Returns the zero-based position of the first model in the active design file whose name matches
 * without regard to case, or -1 when none matches.
 */
using System;
using Bentley.Interop.MicroStationDGN;

using peldabex.Extensions.COM;

namespace peldabex.Utilities.COM
{
	public static class ModelReferenceHelper
	{
		public static int GetModelIndexFromName(string ModelName)
		{
			int modelIndex = -1;
			int counter = -1;
			foreach (ModelReference m in Active.DesignFile.Models)
			{
				counter++;
				if (m.Name.ToUpper() == ModelName.ToUpper())
				{
					modelIndex = counter;
					break;
				}
			}
			return modelIndex;
		}
	}
}
