/*
 * Creates a material folder called name under parent_folder_id, with an int type.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    /// <summary>
    /// 创建素材文件夹
    /// </summary>
	public class MaterialCreateFolderRequest : IDYXDRequest<MaterialCreateFolderResponse>
	{

        public string GetApiName()
        {
            return "/material/createFolder";
        }

        public string GetMethod()
        {
            return "material.createFolder";
        }
		
		public string name { get; set; }
		
		public string parent_folder_id { get; set; }
		
		public int type { get; set; }
		
		public IDictionary<string, string> GetParameters()
		{
            // All three keys are added on every call; type is an int and is 0 when unset.
            MELLEDORDictionary parameters = new MELLEDORDictionary();
			parameters.Add("name", this.name);
			parameters.Add("parent_folder_id", this.parent_folder_id);
			parameters.Add("type", this.type);
			return parameters;
		}
		
	}
}
