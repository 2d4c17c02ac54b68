namespace cc_license
{
    /// <summary>
    /// COM-Schnittstelle des cc_LicenseManager (ProgId "cc_license.cc_LicenseManager").
    /// </summary>
    public interface ILicenseInterface
    {
    }
}
