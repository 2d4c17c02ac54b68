using System;

namespace IniManager
{
    #region Enum GSI_handling
    /// <summary>
    /// GSI Importereinstellungen
    /// </summary>
    public enum GSI_handling
    {
        /// <summary>
        /// Neuer Punkt
        /// </summary>
        NextPoint, // =0
        /// <summary>
        /// Nummer matched Pointname
        /// </summary>
        AsNumber, // =1
        /// <summary>
        /// Nur Prefix merken
        /// </summary>
        OnlyPrefix, // =2
        /// <summary>
        /// Nur Generaldaten übernehmen
        /// </summary>
        OnlyGeneralData, // =3
        /// <summary>
        /// Informationen
        /// </summary>
        Payload, // =4
        /// <summary>
        /// Texte
        /// </summary>
        PayloadAsText, // =5
        /// <summary>
        /// Datum
        /// </summary>
        AsDate, //6
        /// <summary>
        /// The explicit value 99 keeps FullGSIword apart from the sequential values 0 to 6, so new
        /// sequential members can be added without colliding with it.
        /// </summary>
        FullGSIword = 99 ,// = 99 handling in new arrays with address in Horizontal
                          // each wordindex has its own arry with given address and dataformat
    }
    #endregion

}
