/*
 * Carries a print-submit reply as five string properties: command, message, request id, status and
 * task id, with no conversion or checks.
 */
namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class PrintSubmitResultEntity
    {
        public string Cmd { get; set; }
        public string Msg { get; set; }
        public string RequestId { get; set; }
        public string Status { get; set; }
        public string TaskId { get; set; }

    }
}
