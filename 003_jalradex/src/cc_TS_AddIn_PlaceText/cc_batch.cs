namespace cc_batch
{
    /// <summary>
    /// TS_PlaceText (002_ccbatch/src/cc_TS_AddIn_PlaceText, also compiled into jalradex, see jalradex.csproj) reaches
    /// its add-in as cc_batch.cc_batch. In jalradex that add-in is zenridex, as jalradex's own copy of
    /// TS_LocateElement_PlaceText reaches it.
    /// </summary>
    internal static class cc_batch
    {
        internal static Bentley.Interop.MicroStationDGN.Application ComApp { get { return jalradex.zenridex.ComApp; } }
        internal static Bentley.MstnPlatformNET.AddIn MyAddin { get { return jalradex.zenridex.MyAddin; } }
    }
}
