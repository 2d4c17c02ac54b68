/*
 * Hosts Kor2CadUserControl in a dockable MicroStation window tracked through the static s_current.
 * ShowForm builds a window only while s_current is null, attaches it to the add-in and docks it as
 * a floating panel. CloseForm and the Closed handler both save the control's settings and clear
 * s_current, so IsOpen turns false and a later ShowForm can build a new window.
 */
using System;
using System.Windows.Forms;
using Bentley.Windowing;
using calmeno;

namespace norlera
{
  internal class Kor2CadAddIn : Bentley.MstnPlatformNET.WinForms.Adapter
  {
    static Kor2CadAddIn s_current;
    private WindowContent m_windowContent;
    Bentley.MstnPlatformNET.AddIn m_addIn;
    /// <summary>
    /// Static and replaced by every InitializeComponent call, so it refers to the control of the
    /// most recently built window.
    /// </summary>
    static Kor2CadUserControl _addIn;
    Bentley.MstnPlatformNET.Session app;

    public static bool IsOpen { get { return s_current != null; } }

    private Kor2CadAddIn(Bentley.MstnPlatformNET.AddIn addIn)
    {
      this.m_addIn = addIn;

      this.InitializeComponent();

      SizeChanged += MS_AddIn_SizeChanged;
      Closed += MS_AddIn_Closed;
    }

    private Kor2CadAddIn()
    {
      this.InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.Name = ProgramData.ProgramName + " - " + ProgramData.ProgramDescription;
      _addIn = new Kor2CadUserControl();
      this.Controls.Add(_addIn);
      _addIn.Dock = DockStyle.Fill;
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    public static void ShowForm(Bentley.MstnPlatformNET.AddIn addIn)
    {

      if (s_current != null)
      {
        return;
      }
      s_current = new Kor2CadAddIn(addIn);

      s_current.AttachAsTopLevelForm(addIn, true);
      s_current.MinimumSize = _addIn.MinimumSize;

      // Dockable Window
      s_current.AutoOpen = false;
      s_current.AutoOpenKeyin = "mdl load norlera";
      s_current.NETDockable = true;
      var wm = Bentley.Windowing.WindowManager.GetForMicroStation();
      s_current.m_windowContent = wm.DockPanel(s_current, s_current.Name, s_current.Name, DockLocation.Floating);
      s_current.m_windowContent.CanRollUpFloating = true;
      s_current.m_windowContent.Undockable = true;
      s_current.m_windowContent.CanDockHorizontally = true;

      s_current.MinimumSize = _addIn.MinimumSize;
    }

    public static void CloseForm()
    {
      _addIn.SaveSettings();

      if (s_current == null)
      {
        return;
      }

      s_current.m_windowContent.Close();
      s_current = null;
    }

    private void MS_AddIn_Closed(object sender, EventArgs e)
    {
      _addIn.SaveSettings();

      if (s_current != null)
        s_current.Dispose(true);
      // Cleared here too, so a window closed directly rather than through CloseForm still lets
      // ShowForm build a new one.
      s_current = null;
    }

    private void MS_AddIn_SizeChanged(object sender, EventArgs e)
    {
    }

  }
}
