/*
 * Sends a list of MergeItems to ixvonex.trade.soldOrderId.merge on the com.ixvonex.logistics path.
 * The whole list travels as one JSON string under the items key.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
using Newtonsoft.Json;
namespace DalreTro.Request
{

    public class ixvonexTradeSoldOrderIdMergeRequest : IIxvonexRequest<ixvonexTradeSoldOrderIdMergeResponse>
    {
        /// <summary>
        /// items
        /// </summary>
        public List<MergeItems> items { get; set; }
       

        #region IIxvonexRequest Members

        public string GetApiName()
        {
            return "ixvonex.trade.soldOrderId.merge";
        }

        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.logistics";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary param = new IxvonexDictionary();
            // Newtonsoft serialises the list with default settings, so JSON keys keep the
            // MergeItems property names. A null items list becomes the text "null".
            param.Add("items", JsonConvert.SerializeObject(items));
            return param;
        }
        #endregion
    }
    /// <summary>
    /// Each entry becomes one JSON object with caidBase, orderId and oaid. All three are strings,
    /// and null ones are written as JSON null.
    /// </summary>
    public class MergeItems
    {
        public string caidBase { get; set; }
        public string orderId { get; set; }
        public string oaid { get; set; }
    }
} 
