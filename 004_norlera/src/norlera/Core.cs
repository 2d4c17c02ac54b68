/*
 * Holds one shared wait service instance that is created once for the add-in.
 */
using calmeno.Services;

namespace norlera
  {
  internal static class Core
    {
    public static calmeno.Services.IWaitService WaitService = new WaitService ();
    }
  }
