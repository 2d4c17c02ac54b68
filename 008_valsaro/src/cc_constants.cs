/*
 * Exposes shared assets. An icon and a logo image are loaded from resources embedded in the
 * executing assembly, through cc_tools, on every property read. Two fixed opaque colours are also
 * provided.
 */
using System.Drawing;
using System.Reflection;


public static class cc_constants
{

    public static Icon cc_icon { get { return cc_tools.GetIconFromAssembly("cc_license.Images.CC_Icon.ico", Assembly.GetExecutingAssembly()); } }
    public static Image cc_norvidex_logo { get { return cc_tools.GetImageFromAssembly("cc_license.Images.norvidex.png", Assembly.GetExecutingAssembly()); } }


    //Hauszeichen
    public static readonly System.Drawing.Color norvidexRed = System.Drawing.Color.FromArgb(255, 193, 35, 47);
    public static readonly System.Drawing.Color norvidexRedGlow = System.Drawing.Color.FromArgb(255, 255, 70, 90);

}
