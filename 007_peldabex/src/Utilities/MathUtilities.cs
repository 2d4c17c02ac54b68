/*
 * Angle conversion, tolerance comparison and fraction formatting extensions on double.
 */
using System;

namespace peldabex.Utilities
{
  public static class MathUtilities
  {
    public static double cc_Rad2Deg(this double c)
    {
      return c * 180 / Math.PI;
    }

    public static double cc_Deg2Rad(this double c)
    {
      return c * Math.PI / 180;
    }

    public static bool cc_IsEqual(this double d, double d2)
    {
      // The default tolerance is 1E-06, and the difference must be strictly smaller than it.
      return cc_IsEqual(d, d2, 1E-06);
    }

    public static bool cc_IsEqual(this double d, double d2, double precision)
    {
      return Math.Abs(d - d2) < precision;
    }
    
    public static string cc_ConvertToFraction(this double d, int fraction)
    {
        // Rounds to the nearest multiple of 1/fraction and prints the unreduced remainder: 2.3
        // with 8 gives 18.4, rounded to 18, so 2.25, whole part 2, numerator 2, and "2 2/8".
        var d2= Math.Round(d * fraction) / fraction;
        var ganz = Math.Truncate(d2);
        var d3= (d2 - ganz) / (1d / fraction);
        if (d3==0)
        { 
            return ganz.ToString("0");
        }

        return ganz.ToString("0 ") + d3.ToString("0")+"/"+fraction;

    }

  }
}
