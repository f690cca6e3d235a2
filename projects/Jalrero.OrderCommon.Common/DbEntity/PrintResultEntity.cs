/*
 * Describes a print result. PrintResultEntity carries the command, task id and task status plus a
 * list of PrintStatus entries, and each entry gives one document's id, status, message and detail
 * as strings.
 */
using System.Collections.Generic;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class PrintResultEntity
    {
        public string Cmd { get; set; }
        public IList<PrintStatus> PrintStatus { get; set; }
        public string TaskID { get; set; }
        public string TaskStatus { get; set; }
    }
    public class PrintStatus
    {
        public string Detail { get; set; }
        public string DocumentID { get; set; }
        public string Msg { get; set; }
        public string Status { get; set; }
    }
}
