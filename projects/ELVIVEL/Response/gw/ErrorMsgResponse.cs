/*
 * Error reply whose data is kept as a raw string.
 */
namespace ELVIVEL.Response.gw
{
    public class ErrorMsgResponse : ELVIVEL.Common.GALLATORResponse
    {
        private string data_;

        public string data { get => data_; set => data_ = value; }
    }
}
