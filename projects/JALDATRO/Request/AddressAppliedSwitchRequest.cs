/*
 * Describes one call to the order AddressAppliedSwitch endpoint: its slash-separated path, its
 * dotted method name, and a parameter map that holds the single allow flag.
 */
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    /// <summary>
    /// AddressAppliedSwitch
    /// </summary>
    public class AddressAppliedSwitchRequest : IDYXDRequest<AddressAppliedSwitchResponse>
    {
        /// <summary>
        /// Sent as given under the lower-case key is_allowed. Because it is a string, the caller
        /// decides its exact text.
        /// </summary>
        public string Is_Allowed { get; set; }

       #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/order/AddressAppliedSwitch";
        }

        public string GetMethod()
        {
            return "order.AddressAppliedSwitch";
        }

        public System.Collections.Generic.IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary dic = new MELLEDORDictionary();
            dic.Add("is_allowed", Is_Allowed);
            return dic;

        }

        #endregion
    }
}
