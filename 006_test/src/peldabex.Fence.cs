/*
 * Turns the interop elements from fence_elementsBIM(false) into DgnPlatformNET elements by looking
 * each one up by id in the model behind its model reference.
 */
using System.Collections.Generic;
using System.Windows;
using Bentley.Interop.MicroStationDGN;


using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Element = Bentley.DgnPlatformNET.Elements.Element;

public static partial class peldabex
{
  /// <summary>
  /// Returns the elements in the active fence
  /// not in BIM !
  /// </summary>
  /// <returns></returns>
  public static Element[] fence_elements()
  {
    List<Element> elms = new List<Element>();
    foreach (var e in fence_elementsBIM(false))
    {


      // The 64-bit interop id is cast to ElementId so that the model found through GetModel can
      // resolve the same element.
      ElementId id = (ElementId)e.ID64;
      DgnModel m = GetModel(e.ModelReference);

      Element elm = m.FindElementById(id);
      elms.Add(elm);

    }
    return elms.ToArray();
  }
}
