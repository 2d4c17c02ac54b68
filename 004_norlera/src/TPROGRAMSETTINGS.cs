/*
 * Plain value struct carrying one int, one double and one string.
 */
using cc_license;
using System.Windows.Forms;

public struct TPROGRAMSETTINGS{
   public int VariableA;
   public double WertB;
   public string TextC;
}
