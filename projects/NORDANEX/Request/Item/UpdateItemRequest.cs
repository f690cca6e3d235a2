/*
 * Builds the parameters for the xiaodian.item.updateItem call, version 1.0. The Item object is
 * serialized to JSON under the key item, and any extra BusinessParams are merged in after it.
 */
using NORDANEX.Domain.Item;
using NORDANEX.Response.Item;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NORDANEX.Request.Item
{
    public class UpdateItemRequest : BaseRequest<UpdateItemResponse>
    {

	    private LannovikAddItem item;
	    
	    /// <summary>
	    /// Returns the same map as GetBusinessParams.
	    /// </summary>
	    public override IDictionary<string, string> GetBussinessParamsJson() 
	    {
            return this.GetBusinessParams();
	    }

	    
	    public UpdateItemRequest()
	    {
		
	    }
	    
	    public LannovikAddItem Item
	    {
		    get 
		    {
			    return this.item;
		    }

		    set
		    {
			    this.item = value;
		    }
	    }
	    
        public override string GetApiName()
        {
            return "xiaodian.item.updateItem";
        }

        public override string GetApiVsersion()
        {
            return "1.0";
        }

        // Prepare Business Params
        public override IDictionary<string, string> GetBusinessParams()
        {

            MDictionary txtParams = new MDictionary();
	            // A null Item serializes to the text null, which is non-empty and so is still
	            // added.
	            txtParams.Add("item", JsonConvert.SerializeObject(this.Item));
	    	if (this.BusinessParams != null)
			{
				// An extra entry keyed item would collide here and throw.
				txtParams.AddAll(this.BusinessParams);
			}
            return txtParams;
        }

        public override void Validate()
        {
      
        }

    }
}
