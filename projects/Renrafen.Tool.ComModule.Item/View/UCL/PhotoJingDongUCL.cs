/*
 * Shows one item photo in a zooming picture box and lets the user replace it with a chosen JPEG.
 * FillPhoto loads the stored relative path under the application directory and remembers its
 * folder. The choose button runs OpenFile, which copies the processed pick under a new GUID name
 * into that folder. GetImageFile turns the displayed location back into a relative path.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.View.UCL
{
    public partial class PhotoJingDongUCL : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Folder of the loaded photo, with its trailing separator; it stays empty unless FillPhoto
        /// finds an existing file, and then new picks go straight to the application directory.
        /// </summary>
        private string _newPath = string.Empty;
        private System.Windows.Forms.PictureBox picImg;

        public PhotoJingDongUCL()
        {
            InitializeComponent();
        }

        public void FillPhoto(Renrafen.Tool.ComModule.DbEntity.Sp_jdItem spitem)
        {
            String path = CommonUtil.AppConfig.CurrentDomainDirectory + spitem.Photo;
            if (System.IO.File.Exists(path))
            {
                picImg.ImageLocation = path;
                string fileName = Path.GetFileName(path);
                if (!string.IsNullOrEmpty(fileName))
                {
                    // Removing the name leaves the folder, e.g. C:\App\img\a.jpg gives
                    // C:\App\img\.
                    _newPath = path.Replace(fileName, "");
                }
            }
        }

        #region 自定义事件
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            string newfilepath = this.OpenFile();
            // A cancelled dialog returns an empty path, so the current picture stays.
            if (System.IO.File.Exists(newfilepath))
            {
                picImg.ImageLocation = newfilepath;
            }
        }

        #endregion

        /// <summary>
        /// 获取图片
        /// </summary>
        /// <returns></returns>
        public string GetImageFile()
        {
            if (this.picImg == null || this.picImg.ImageLocation == null || string.IsNullOrEmpty(this.picImg.ImageLocation))
            {
                return "";
            }

            // Stripping the application directory gives the relative form that FillPhoto prefixes
            // again.
            return this.picImg.ImageLocation.Replace(CommonUtil.AppConfig.CurrentDomainDirectory, "");
        }
        /// <summary>
        /// 打开文件对话框,返回路径
        /// </summary>
        /// <returns></returns>
        private String OpenFile()
        {
            String newfilepath = String.Empty;
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Filter = "jpg|*.jpg;*.jpeg";
            string filename = String.Empty;
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                filename = openFileDialog1.FileName;
                // Passes 800, 800 and 1048576 bytes (1 MiB) to ChangePicSize; the file at the
                // returned path is then moved into place.
                string fpath = Renrafen.Tool.ComModule.Commom.LocalFileOperater.ChangePicSize(filename, 800, 800, 1048576);
                // A fresh GUID name keeps each pick from clashing with an existing file, which
                // File.Copy would refuse to overwrite.
                newfilepath = (string.IsNullOrEmpty(_newPath) ? CommonUtil.AppConfig.CurrentDomainDirectory : _newPath) + System.Guid.NewGuid() + ".jpg";
                if (File.Exists(fpath))
                {
                    System.IO.File.Copy(fpath, newfilepath);
                    System.IO.File.Delete(fpath);
                }
            }
            return newfilepath;
        }
    }
}
