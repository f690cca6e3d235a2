/*
 * Uploads one image from a URL into a material folder, giving it material_name; the three string
 * properties go out under keys of the same names.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    /// <summary>
    /// 抖店素材管理-上传图片素材_Sync
    /// </summary>
	public class MaterialUploadImageSyncRequest : IDYXDRequest<MaterialUploadImageSyncResponse>
	{

        public string GetApiName()
        {
            return "/material/uploadImageSync";
        }

        public string GetMethod()
        {
            return "material.uploadImageSync";
        }
		
		public string folder_id { get; set; }
		
		public string url { get; set; }
		
		public string material_name { get; set; }
		
		public IDictionary<string, string> GetParameters()
		{
            // Every key is added on each call, so a property left null is still passed to the
            // dictionary.
            MELLEDORDictionary parameters = new MELLEDORDictionary();
			parameters.Add("folder_id", this.folder_id);
			parameters.Add("url", this.url);
			parameters.Add("material_name", this.material_name);
			return parameters;
		}
		
	}
}
