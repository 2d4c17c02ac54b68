using System.Drawing;
using System.Reflection;

/// <summary>
/// Constants - Konstanten
/// </summary>
public static class cc_constants
{
    #region Eigenschaften

    /// <summary>
    /// Icon laden/holen
    /// </summary>
    public static Icon cc_icon { get { return cc_tools.GetIconFromAssembly("cc_license.Images.CC_Icon.ico", Assembly.GetExecutingAssembly()); } }

    /// <summary>
    /// Bild laden/holen
    /// </summary>
    public static Image cc_norvidex_logo { get { return cc_tools.GetImageFromAssembly("cc_license.Images.norvidex.png", Assembly.GetExecutingAssembly()); } }

    /// <summary>
    /// kleines Bild laden/holen
    /// </summary>
    public static Image cc_norvidex_logo_small { get { return calmeno.Images.norvidexSmall; } }

    #endregion Eigenschaften

    /// <summary>
    /// Norvidex Rot (Normal)
    /// </summary>
    public static readonly Color norvidexRed = Color.FromArgb(255, 193, 035, 047);

    /// <summary>
    /// Norvidex Rot (Leuchtend)
    /// </summary>
    public static readonly Color norvidexRedGlow = Color.FromArgb(255, 255, 70, 90);
}
