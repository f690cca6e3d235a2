/*
 * Holds a print-submit reply in which every field, including code, success and status, is a
 * string. Callers compare text rather than typed values.
 */
namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class JDPrintSubmitResultEntity 
    {
        public string code { get; set; }
        public string success { get; set; }
        public string message { get; set; }

        public string key { get; set; }

        public string content { get; set; }
        
        public string status { get; set; }

    }
}
