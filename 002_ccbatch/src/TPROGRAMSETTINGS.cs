/*
 * Groups three program settings, an integer, a double and a string, in a struct that is copied
 * whole on assignment.
 */
using System.Windows.Forms;

using Bentley.Interop.MicroStationDGN;
using BMI = Bentley.MstnPlatformNET.InteropServices;


namespace cc_batch
{
    //=============================================================================
    public struct TPROGRAMSETTINGS
    {
      public int  VariableA;
      public double  WertB;
      /// <summary>
      /// Null in a default instance, while both numeric fields start at zero.
      /// </summary>
      public string  TextC;

    }

//----------------------------------------------------------------------------------------------------


} // ENDE namespace cc_batch
