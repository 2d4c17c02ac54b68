/*
 * Wraps one report, made of a severity level, a description and a data string, in an ErrorInfo
 * struct that a constructor fills once and read-only properties expose.
 */
namespace norlera
{
  public class CErrorCodes
  {
    public enum EccExceptions
      {
      info = 0,
      notify,
      warning,
      error,
      critical_error,
      /// <summary>
      /// The levels from info to critical_error take the values 0 to 4, and debug stands apart at
      /// 99.
      /// </summary>
      debug = 99
      }

    public struct ErrorInfo
    {
      public EccExceptions exception;
      public string error_description;
      public string error_data;
    }
        
    private ErrorInfo errordata;

    public CErrorCodes()
      {
      errordata = new ErrorInfo();
      errordata.error_data = "";
      errordata.error_description = "";
      // A report built with no arguments has empty strings and notify level.
      errordata.exception = EccExceptions.notify;
      return;
      }
    public CErrorCodes(string data, string description, EccExceptions exception)
      {
      errordata = new ErrorInfo();
      errordata.error_data = data;
      errordata.error_description = description;
      errordata.exception = exception;
      return;
      }

    public string error_data { get { return errordata.error_data; } }
    public string error_description { get { return errordata.error_description; } }
    public EccExceptions error_exceptionlevel { get { return errordata.exception; } }
    /// <summary>
    /// ErrorInfo is a struct, so callers receive a copy and cannot change this object's fields
    /// through it.
    /// </summary>
    public ErrorInfo errorinfo { get { return errordata; } }
    }
  }
