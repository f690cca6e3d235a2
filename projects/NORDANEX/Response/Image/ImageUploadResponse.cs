/*
 * Models an image upload reply whose XML result element carries the uploaded image's URL.
 */
using System.Xml.Serialization;
using NORDANEX.Domain;
namespace NORDANEX.Response.Image
{
    ///<summary>
    ///上传图片
    ///</summary>
    public class ImageUploadResponse : MResponse
    {
        /// <summary>
        /// Stays null when the reply has no result element.
        /// </summary>
        private ImageUploadResult imageUploadResult;
		[XmlElement("result")]
		public ImageUploadResult ImageUploadResult {
			get { return this.imageUploadResult; }
			set { this.imageUploadResult = value; }
		}

    }
}
