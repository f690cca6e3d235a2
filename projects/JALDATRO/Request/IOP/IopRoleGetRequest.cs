/*
 * Describes the iop roleGet call, which takes no parameters, so only its two endpoint names carry
 * information.
 */
using JALDATRO.Common;
using JALDATRO.Response.IOP;
using System.Collections.Generic;

namespace JALDATRO.Request.IOP
{
    public class IopRoleGetRequest : IDYXDRequest<IopRoleGetResponse>
    {

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/iop/roleGet";
        }

        public string GetMethod()
        {
            return "iop.roleGet";
        }

        public IDictionary<string, string> GetParameters()
        {
            // A new empty dictionary is returned on every call, so entries added by one caller
            // never appear in a later request.
            return new MELLEDORDictionary();

        }

        #endregion
    }
}
