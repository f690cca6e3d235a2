/*
 * Packs an offer id and item id into the parameters for the checkAndMountBackInventory operation.
 * GetParameters also adds a third, fixed mountBackParam entry that the caller cannot influence
 * through any property.
 */
using System.Collections.Generic; 
using Ixvonex.Api; 
using Ixvonex.Api.Request; 
using DalreTro.Response;
namespace DalreTro.Request { 
    
    /// <summary>
    /// Stock-control call for one offer and item. It uses the com.ixvonex.product.push namespace.
    /// </summary>
    public class CheckAndMountBackInventoryRequest : IIxvonexRequest<CheckAndMountBackInventoryResponse>
    {
        /// <summary>
        /// offerId
        /// </summary>
        public string OfferId { get; set; }

        /// <summary>
        /// itemId
        /// </summary>
        public string ItemId { get; set; }

        #region IIxvonexRequest Members

        public string GetApiName()
        {
            return "ixvonex.panama.stockControl.checkAndMountBackInventory";
        }

        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.product.push";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary param = new IxvonexDictionary();
            param.Add("offerId", this.OfferId);
            param.Add("itemId", this.ItemId);
            // This JSON text is a literal, not built from properties, so every request sends the
            // same isCheckRelation and isOnlyCheck values. Changing them means editing this string
            // and keeping it valid JSON, since it is passed through as one parameter value.
            param.Add("mountBackParam", "{\"isCheckRelation\": \"true\",\"isOnlyCheck\": \"false\"}");
            return param;
        }
        #endregion
    }
} 
