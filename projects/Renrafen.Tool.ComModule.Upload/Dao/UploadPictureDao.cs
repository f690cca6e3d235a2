/*
 * Reads a local picture file's bytes, file name and extension for an upload, and hands back the
 * AddPictureResponse it creates at its start.
 */
using System;
using System.IO;
using Renrafen.ToolBox.Common;
using Renrafen.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;

using Renrafen.CommonUtil;
using Renrafen.ApiClient.Photo;
using Renrafen.ApiClient.ItemUpload;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class UploadPictureDao : IUploadPictureDao
    {
        /// <summary>
        /// 上传本地图片
        /// </summary>
        /// <param name="storeSort"></param>
        /// <param name="picturePath"></param>
        /// <returns></returns>
        public AddPictureResponse UploadLocalPicture(int storeSort, string picturePath)
        {
            AddPictureResponse result = new AddPictureResponse();
            byte[] data = null;
            string extension = string.Empty;
            string fileName = string.Empty;
            // A missing file, bad path or denied access throws inside this block and is swallowed,
            // so the caller still gets that response rather than an exception.
            try
            {
                data = File.ReadAllBytes(picturePath);
                fileName = Path.GetFileName(picturePath);
                extension = Path.GetExtension(picturePath);
            }
            catch (Exception)
            {

            }
            return result;
        }
    }
}
