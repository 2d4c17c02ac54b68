/// <summary>
/// Klasse zum einheitlichen Übergeben von Fehlermeldungen
/// </summary>
public class CErrorCodes
{

    /// <summary>
    /// The levels are ordered from info (0) to critical_error (4). CReportCollector keeps lists
    /// only for levels 0 to 4, so a debug report is not stored there.
    /// </summary>
    public  enum EccExceptions {info = 0, notify=1, warning=2, error=3, critical_error = 4, debug = 99};

    public struct ErrorInfo {public EccExceptions exception; public string error_description; public string error_data; }

    ErrorInfo errordata;

    /// <summary>
    /// An object built this way has empty data and description and the notify level.
    /// </summary>
    public CErrorCodes() {
        errordata = new ErrorInfo();
        errordata.error_data = "";
        errordata.error_description = "";
        errordata.exception = EccExceptions.notify;
    }

    public CErrorCodes(string data, string description, EccExceptions exception)
    {
        errordata = new ErrorInfo();
        errordata.error_data = data;        
        errordata.error_description = description;
        errordata.exception = exception;
    }

    /// <summary>
    /// ErrorInfo is a struct, so the getter returns a copy. Changing fields on the returned value
    /// leaves this object unchanged.
    /// </summary>
    public ErrorInfo errorinfo
    {
        get { return errordata; }
    }

    public string error_data
    {
        get { return errordata.error_data;  }
    }

    public string error_description
    {
        get { return errordata.error_description; }
    }

    public EccExceptions error_exceptionlevel
    {
        get { return errordata.exception; }
    }


    }
