/*
 * Plain data holder that pairs an upload task id, item id and system id with an error message
 * text.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    public class ItemEditObjForUpload
    {
        public int UploadTaskId = 0;

        public int ItemId = 0;

        public int SysId = 0;

        public string ErrMsg = string.Empty;
    }
}
