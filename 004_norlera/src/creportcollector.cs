/*
 * Collects ErrorInfo reports into one list per severity level and folds duplicates. A report whose
 * error_data and error_description both match an existing entry of the same level is not stored
 * again. For notify, warning, error and critical_error, a parallel count list at the same index is
 * incremented instead. Callers read the results back by index: GetNrOfReports gives the number of
 * distinct entries of a level, GetReport(index, level) gives an entry, and GetReportCount(index,
 * level) gives how often it was reported. These indexes are valid only because each entry list and
 * its count list grow together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
/// <summary>
/// Auffefangcontainer für cc_errorcodes.cs
/// </summary>
public class CReportCollector
{
    // Fehlerliste
    List<CErrorCodes.ErrorInfo> infos, notifies, warnings, errors, criticals;
    // Liste der Anzahl der Fehlermeldungen einer Fehlergattung
    List<int> notifies_count, warnings_count, errors_count, criticals_count;
    // Zeitliche Reihenfolge der Reports
    int chronologicorder;

    /// <summary>
    /// All lists start empty here, so the null checks in AddReport only matter if a list has been
    /// set to null. Each entry list is created together with its count list.
    /// </summary>
    public CReportCollector() { 
        chronologicorder = 0;
        infos = new List<CErrorCodes.ErrorInfo>();
        notifies = new List<CErrorCodes.ErrorInfo>();
        notifies_count = new List<int>();
        warnings = new List<CErrorCodes.ErrorInfo>();
        warnings_count = new List<int>();
        errors = new List<CErrorCodes.ErrorInfo>();
        errors_count = new List<int>();
        criticals = new List<CErrorCodes.ErrorInfo>();
        criticals_count = new List<int>();
    }

    /// <summary>
    /// Neue Fehlermeldung gemäss Vorgabe des cc_errorcodes.cs hinzufügen
    /// </summary>
    /// <param name="newReport"></param>
    public void AddReport(CErrorCodes.ErrorInfo newReport)
    {
        // This counter goes up on every call, whatever the level, including debug reports that no
        // branch below stores.
        chronologicorder++;
        if (infos == null)
        {
            infos = new List<CErrorCodes.ErrorInfo>();
        }
        // An entry list and its count list are recreated together so both stay the same length.
        // Otherwise an index from GetReport would not match GetReportCount.
        if (notifies == null)
        {
            notifies = new List<CErrorCodes.ErrorInfo>();
            notifies_count = new List<int>();
        }
        if (warnings == null)
        {
            warnings = new List<CErrorCodes.ErrorInfo>();
            warnings_count = new List<int>();
        }
        if (errors == null) 
        {
            errors = new List<CErrorCodes.ErrorInfo>();
            errors_count = new List<int>();
        }
        if (criticals == null)
        {
            criticals = new List<CErrorCodes.ErrorInfo>();
            criticals_count = new List<int>();
        }

        bool found;
        int i;

        // Info entries are only deduplicated and have no count list. Reporting the same info twice
        // leaves a single entry with no record of the repeat.
        if (newReport.exception == CErrorCodes.EccExceptions.info) {
            found = false;
            // The loop does not break on a match. Because equal reports are never stored twice, at
            // most one entry matches.
            for (i = 0; i < infos.Count; i++)
            {
                if (newReport.error_data == infos[i].error_data)
                {
                    if (newReport.error_description == infos[i].error_description) { found = true; }
                }
            }
            if (!found) { infos.Add(newReport); }
        }


        if (newReport.exception == CErrorCodes.EccExceptions.notify)
        {
            found = false;
            for (i = 0; i < notifies.Count; i++)
            {
                if (newReport.error_data == notifies[i].error_data)
                {
                    if (newReport.error_description == notifies[i].error_description)
                    {
                        found = true;
                        // The count shares the matched entry's index. For example, adding the same
                        // warning three times gives warnings.Count 1 and warnings_count[0] 3.
                        notifies_count[i]++;
                    }
                }
            }
            // A new distinct report starts with a count of 1 at the index it was just added at.
            if (!found) { notifies.Add(newReport); notifies_count.Add(1); }
        }

        if (newReport.exception == CErrorCodes.EccExceptions.warning)
        {
            found = false;
            for (i = 0; i < warnings.Count; i++)
            {
                if (newReport.error_data == warnings[i].error_data)
                {
                    if (newReport.error_description == warnings[i].error_description)
                    {
                        found = true;
                        warnings_count[i]++;
                    }
                }
            }
            if (!found) { warnings.Add(newReport); warnings_count.Add(1); }
        }
        
        if (newReport.exception == CErrorCodes.EccExceptions.error)
        {
            found = false;
            for (i=0; i<errors.Count; i++) {
                if (newReport.error_data == errors[i].error_data)
                {
                    if (newReport.error_description == errors[i].error_description)
                    {
                        found = true;
                        errors_count[i]++;
                    }
                }
            }
            if (!found) { errors.Add(newReport); errors_count.Add(1); }
        }
        if (newReport.exception == CErrorCodes.EccExceptions.critical_error)
        {
            found = false;
            for (i = 0; i < criticals.Count; i++)
            {
                if (newReport.error_data == criticals[i].error_data)
                {
                    if (newReport.error_description == criticals[i].error_description)
                    {
                        found = true;
                        criticals_count[i]++;
                    }
                }
            }
            if (!found) { criticals.Add(newReport); criticals_count.Add(1); }
        }
        
    }

    /// <summary>
    /// Anzahl der vorhandenen Fehlermeldungen im Container ausgeben (pro Kategory)
    /// </summary>
    /// <param name="exceptionlvl"></param>
    /// <returns></returns>
    public int GetNrOfReports(CErrorCodes.EccExceptions exceptionlvl)
    {
        // This returns distinct entries, not total postings. Repeats are read per entry through
        // GetReportCount. Levels without a case, such as debug, give 0.
        switch (exceptionlvl)
        {
            case CErrorCodes.EccExceptions.info:

                if (infos != null) { return infos.Count; }
                return 0;

            case CErrorCodes.EccExceptions.notify:

                if (notifies != null) { return notifies.Count; }
                return 0;

           case CErrorCodes.EccExceptions.warning:

                if (warnings != null) { return warnings.Count; }
                return 0;

            case CErrorCodes.EccExceptions.error:

                if (errors != null) { return errors.Count; }
                return 0;

            case CErrorCodes.EccExceptions.critical_error:

                if (criticals != null) { return criticals.Count; }
                return 0;
        }
        return 0;
    }

    /// <summary>
    /// Fehlermeldung aus dem Container herausgeben
    /// </summary>
    /// <param name="index">Index der Fehlermeldung</param>
    /// <param name="exceptionlvl">Kategorie der Fehlermeldung</param>
    /// <returns></returns>
    public CErrorCodes.ErrorInfo GetReport(int index, CErrorCodes.EccExceptions exceptionlvl)
    {
        // This placeholder is returned for an index past the end or for a level without a list. It
        // can be recognized by its description "Null".
        CErrorCodes.ErrorInfo rep = new CErrorCodes.ErrorInfo();
        rep.error_data = "";
        rep.error_description = "Null";
        rep.exception = CErrorCodes.EccExceptions.notify;

        switch (exceptionlvl)
        {
            case CErrorCodes.EccExceptions.info:

                // Only the upper bound is checked. A negative index reaches the List indexer,
                // which throws ArgumentOutOfRangeException.
                if (index < infos.Count) { return infos[index]; }
                return rep;
           
            case CErrorCodes.EccExceptions.notify:

                if (index < notifies.Count) { return notifies[index]; }
                return rep;

            case CErrorCodes.EccExceptions.warning:

                if (index < warnings.Count) { return warnings[index]; }
                return rep;

            case CErrorCodes.EccExceptions.error:

                if (index < errors.Count) { return errors[index]; }
                return rep;

            case CErrorCodes.EccExceptions.critical_error:

                if (index < criticals.Count) { return criticals[index]; }
                return rep;

        }
        return rep;
    }

    /// <summary>
    /// Anzahl der Berichtsbuchungen der übergebenen Fehlermeldungen
    /// </summary>
    /// <param name="index"></param>
    /// <param name="exceptionlvl"></param>
    /// <returns></returns>
    public int GetReportCount(int index, CErrorCodes.EccExceptions exceptionlvl) {
       
        // The info level has no case here, so it always yields 0, as do debug and unknown levels,
        // even for a stored info entry.
        switch (exceptionlvl)
        {
            case CErrorCodes.EccExceptions.notify:

                if (index < notifies_count.Count) { return notifies_count[index]; }
                return 0;

            case CErrorCodes.EccExceptions.warning:

                if (index < warnings_count.Count) { return warnings_count[index]; }
                return 0;

            case CErrorCodes.EccExceptions.error:

                if (index < errors_count.Count) { return errors_count[index]; }
                return 0;

            case CErrorCodes.EccExceptions.critical_error:

                if (index < criticals_count.Count) { return criticals_count[index]; }
                return 0;

        }
        return 0;
    }
    
}
