namespace cc_MessageBox
{
    /// <summary>
    /// Meldungsfenster der älteren Programme (cc_LicenseManager): dasselbe wie calmeno.Dialogs.NorvidexMessageBox.
    /// </summary>
    public class cc_MessageBox : calmeno.Dialogs.NorvidexMessageBox
    {
    }
}
