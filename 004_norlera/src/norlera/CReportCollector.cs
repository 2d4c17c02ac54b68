/*
 * Collects reports into one list per severity and folds duplicates. AddReport routes each
 * ErrorInfo by its level, and a report whose data and description both equal an earlier report of
 * the same level is not stored again. For notify, warning, error and critical_error, a parallel
 * count list at the same index records how often each distinct report arrived. Info keeps no
 * count, and debug or other values are not stored. Readers ask GetNrOfReports for a level, then
 * call GetReport and GetReportCount for each index below that number.
 */
using System.Collections.Generic;

namespace norlera
  {
  public class CReportCollector
    {
    /// <summary>
    /// Holds distinct info reports only and has no count list beside it.
    /// </summary>
    private List <CErrorCodes.ErrorInfo> infos;

    private List <CErrorCodes.ErrorInfo> notifies;
    /// <summary>
    /// Parallel to notifies: entry j counts the arrivals of notifies[j], and the first arrival
    /// stores 1. The other count lists follow the same pairing.
    /// </summary>
    private List<int> notifies_count;

    private List <CErrorCodes.ErrorInfo> warnings;
    private List<int> warnings_count;

    private List <CErrorCodes.ErrorInfo> errors;
    private List<int> errors_count;

    private List <CErrorCodes.ErrorInfo> criticals;
    private List<int> criticals_count;

    /// <summary>
    /// Increases on every AddReport call, whatever the level, including levels that are not stored.
    /// </summary>
    private int chronologicorder;

    public CReportCollector ()
      {
      this.chronologicorder = 0;
      this.infos = new List<CErrorCodes.ErrorInfo> ();
      this.notifies = new List<CErrorCodes.ErrorInfo> ();
      this.notifies_count = new List<int> ();
      this.warnings = new List<CErrorCodes.ErrorInfo> ();
      this.warnings_count = new List<int> ();
      this.errors = new List<CErrorCodes.ErrorInfo> ();
      this.errors_count = new List<int> ();
      this.criticals = new List<CErrorCodes.ErrorInfo> ();
      this.criticals_count = new List<int> ();
      }
    public void AddReport (CErrorCodes.ErrorInfo newReport)
      {
      this.chronologicorder++;
      // A list is recreated only when it is null, and each count list is reset together with its
      // report list so that index pairing holds.
      if (this.infos == null)
        {
        this.infos = new List<CErrorCodes.ErrorInfo> ();
        }
      if (this.notifies == null)
        {
        this.notifies = new List<CErrorCodes.ErrorInfo> ();
        notifies_count = new List<int> ();
        }
      if (this.warnings == null)
        {
        this.warnings = new List<CErrorCodes.ErrorInfo> ();
        warnings_count = new List<int> ();
        }
      if (this.errors == null)
        {
        this.errors = new List<CErrorCodes.ErrorInfo> ();
        errors_count = new List<int> ();
        }
      if (this.criticals == null)
        {
        this.criticals = new List<CErrorCodes.ErrorInfo> ();
        criticals_count = new List<int> ();
        }
      // Matching compares data and description by string value and ignores the level, since each
      // level has its own list. Two null strings also count as equal.
      if (newReport.exception == CErrorCodes.EccExceptions.info)
        {
        int j;
        bool found = false;
        // The loop scans the whole list, but because duplicates are never stored, at most one
        // entry can match.
        for (j = 0; j < this.infos.Count; j++)
          {
          if (newReport.error_data == infos[j].error_data &&
            newReport.error_description == this.infos[j].error_description)
            {
            found = true;
            }
          }
        if (!found)
          {
          this.infos.Add (newReport);
          }
        }
      if (newReport.exception == CErrorCodes.EccExceptions.notify)
        {
        int j;
        bool found = false;
        for (j = 0; j < this.notifies.Count; j++)
          {
          if (newReport.error_data == notifies[j].error_data &&
            newReport.error_description == this.notifies[j].error_description)
            {
            found = true;
            notifies_count [j]++;
            }
          }
        if (!found)
          {
          this.notifies.Add (newReport);
          notifies_count.Add (1);
          }
        }
      // Example: three warnings with data "A" and description "x" leave one entry in warnings, and
      // warnings_count[0] becomes 3.
      if (newReport.exception == CErrorCodes.EccExceptions.warning)
        {
        int j;
        bool found = false;
        for (j = 0; j < this.warnings.Count; j++)
          {
          if (newReport.error_data == warnings[j].error_data &&
            newReport.error_description == this.warnings[j].error_description)
            {
            found = true;
            warnings_count [j]++;
            }
          }
        if (!found)
          {
          this.warnings.Add (newReport);
          warnings_count.Add (1);
          }
        }
      if (newReport.exception == CErrorCodes.EccExceptions.error)
        {
        int j;
        bool found = false;
        for (j = 0; j < this.errors.Count; j++)
          {
          if (newReport.error_data == errors[j].error_data &&
            newReport.error_description == this.errors[j].error_description)
            {
            found = true;
            errors_count [j]++;
            }
          }
        if (!found)
          {
          this.errors.Add (newReport);
          errors_count.Add (1);
          }
        }
      if (newReport.exception == CErrorCodes.EccExceptions.critical_error)
        {
        int j;
        bool found = false;
        for (j = 0; j < this.criticals.Count; j++)
          {
          if (newReport.error_data == criticals[j].error_data &&
            newReport.error_description == this.criticals[j].error_description)
            {
            found = true;
            criticals_count [j]++;
            }
          }
        if (!found)
          {
          this.criticals.Add (newReport);
          criticals_count.Add (1);
          }
        }
      }

    /// <summary>
    /// Returns the number of distinct reports, not the total number of arrivals. After the example
    /// above, warning gives 1.
    /// </summary>
    public int GetNrOfReports (CErrorCodes.EccExceptions exceptionlvl)
      {
      switch (exceptionlvl)
        {
        case CErrorCodes.EccExceptions.info:
          if (this.infos != null)
            {
            return this.infos.Count;
            }
          return 0;
        case CErrorCodes.EccExceptions.notify:
          if (this.notifies != null)
            {
            return this.notifies.Count;
            }
          return 0;
        case CErrorCodes.EccExceptions.warning:
          if (this.warnings != null)
            {
            return this.warnings.Count;
            }
          return 0;
        case CErrorCodes.EccExceptions.error:
          if (this.errors != null)
            {
            return this.errors.Count;
            }
          return 0;
        case CErrorCodes.EccExceptions.critical_error:
          if (this.criticals != null)
            {
            return this.criticals.Count;
            }
          return 0;
        // Debug and any undefined level value always give 0.
        default:
          return 0;
        }
      }
    /// <summary>
    /// An index at or past the end returns a placeholder with empty data, description "Null" and
    /// notify level, which a caller can tell apart only by its content. A negative index passes the
    /// check and makes the list indexer throw ArgumentOutOfRangeException.
    /// </summary>
    public CErrorCodes.ErrorInfo GetReport(int index, CErrorCodes.EccExceptions exceptionlvl)
      {
      CErrorCodes.ErrorInfo report;
      report = new CErrorCodes.ErrorInfo ();
      report.error_data = "";
      report.error_description = "Null";
      report.exception = CErrorCodes.EccExceptions.notify;
      switch (exceptionlvl)
        {
        case CErrorCodes.EccExceptions.info:
          if (index < this.infos.Count)
            {
            return (this.infos[index]);
            }
          return report;
        case CErrorCodes.EccExceptions.notify:
          if (index < this.notifies.Count)
            {
            return (this.notifies[index]);
            }
          return report;
        case CErrorCodes.EccExceptions.warning:
          if (index < this.warnings.Count)
            {
            return (this.warnings[index]);
            }
          return report;
        case CErrorCodes.EccExceptions.error:
          if (index < this.errors.Count)
            {
            return (this.errors[index]);
            }
          return report;
        case CErrorCodes.EccExceptions.critical_error:
          if (index < this.criticals.Count)
            {
            return (this.criticals[index]);
            }
          return report;
        default:
          return report;
        }
      }
    /// <summary>
    /// Info has no case here, so it falls to the default and returns 0 even when info reports are
    /// stored. An index past the end gives 0, and a negative index throws from the indexer.
    /// </summary>
    public int GetReportCount (int index, CErrorCodes.EccExceptions exceptionlvl)
      {
      switch (exceptionlvl)
        {
        case CErrorCodes.EccExceptions.notify:
          if (index < this.notifies_count.Count)
            {
            return (this.notifies_count [index]);
            }
          return 0;
        case CErrorCodes.EccExceptions.warning:
          if (index < this.warnings_count.Count)
            {
            return (this.warnings_count[index]);
            }
          return 0;
        case CErrorCodes.EccExceptions.error:
          if (index < this.errors_count.Count)
            {
            return (this.errors_count[index]);
            }
          return 0;
        case CErrorCodes.EccExceptions.critical_error:
          if (index < this.criticals_count.Count)
            {
            return (this.criticals_count[index]);
            }
          return 0;
        default:
          return 0;
        }
      }
    }
  }
