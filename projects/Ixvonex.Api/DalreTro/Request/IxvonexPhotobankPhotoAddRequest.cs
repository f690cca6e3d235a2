/*
 * Describes the photo upload call under com.ixvonex.product for ixvonexPhotobankPhotoAddResponse.
 * As an upload request it exposes two separate sets of parameters: the text fields through
 * GetParameters and the image through GetFileParameters.
 */
using System.Collections.Generic;
using Ixvonex.Api.Request;
using DalreTro.Response;
using Ixvonex.Api;
using Ixvonex.Api.Util;

namespace DalreTro.Request
{
    public class ixvonexPhotobankPhotoAddRequest : IIxvonexUploadRequest<ixvonexPhotobankPhotoAddResponse>
    {
        public string albumID { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string drawTxt { get; set; }
        /// <summary>
        /// The image content as a FileItem; it is left out of GetParameters and travels only
        /// through the file parameters.
        /// </summary>
        public FileItem ImageBytes { get; set; }
        public string webSite { get; set; }
        public string GetApiName()
        {
            return "ixvonex.photobank.photo.add";
        }
        public string GetParamUrl()
        {
            return "param2/1/com.ixvonex.product";
        }

        public IDictionary<string, string> GetParameters()
        {
            IxvonexDictionary parameters = new IxvonexDictionary();
            
			parameters.Add("albumID", this.albumID);

			parameters.Add("name", this.name);

			parameters.Add("description", this.description);

			parameters.Add("drawTxt", this.drawTxt);

			parameters.Add("webSite", this.webSite);

            return parameters;
        }

        public IDictionary<string, FileItem> GetFileParameters()
        {
            IDictionary<string, FileItem> parameters = new Dictionary<string, FileItem>();
            // The file key is imageBytes with a lower-case first letter, unlike the property name
            // ImageBytes, so the two must not be treated as interchangeable.
            parameters.Add("imageBytes", this.ImageBytes);
            return parameters;
        }

    }
}
