/*
 * Builds the multipart image upload request named VDImageUpload on top of VDUploadRequest. Text
 * parameters come only from BusinessParams, while the image travels separately as a file part. The
 * caller sets ApiVersion, which Validate requires, and FileItem, which becomes the media part.
 */
using System.Collections.Generic;
using PelleVio;
using PelleVio.Response.Image;
using PelleVio.Util;

namespace PelleVio.Request.Image
{
    /// <summary>
    /// 上传图片接口
    /// </summary>
    public class VImageUploadRequest : VDUploadRequest<VImageUploadResponse>
    {
        private string apiVersion;
        private FileItem fileItem;
        public string ApiVersion { get { return this.apiVersion; } set { this.apiVersion = value; } }

        public FileItem FileItem { get { return this.fileItem; } set { this.fileItem = value; } }

        public override string GetApiVsersion()
        {
            return this.ApiVersion;
        }
        public override string GetApiName()
        {
            return "VDImageUpload";
        }
        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary txtParams = new VDictionary();
            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }
            return txtParams;
        }
        public override IDictionary<string, FileItem> GetFileParameters()
        {
            // Each call returns a single file entry keyed media, holding whatever FileItem
            // currently refers to.
            IDictionary<string, FileItem> files = new Dictionary<string, FileItem>();
            files.Add("media", FileItem);
            return files;
        }
        public override void Validate()
        {
            RequestValidator.ValidateRequired("version", this.ApiVersion);
        }
    }
}
