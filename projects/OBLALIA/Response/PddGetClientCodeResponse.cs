/*
 * Response shape holding the returned client code and mall id, plus error code, message and
 * sub-message.
 */
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    public class PddGetClientCodeResponse : PDDResponse
    {
        public string client_code { get; set; }

        public long mall_id { get; set; }

        public string error_code { get; set; }

        public string error_msg { get; set; }

        public string sub_msg { get; set; }
    }
}
