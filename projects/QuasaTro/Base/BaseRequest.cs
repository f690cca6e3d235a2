/*
 * Base for requests: each names its service type and builds its reply model.
 */
using QuasaTro.Properties;
namespace Base
{
    public abstract class BaseRequest
    {

        public abstract string obtainServiceType();

        public abstract BaseResponse makeResponse(string rsp, string format);
    }
}
