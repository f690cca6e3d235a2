/*
 * Keeps an item's ordered list of photos in a WinForms user control. flpImg holds one numbered
 * LinkLabel per photo, each carrying a PictureInfo in its Tag, and picImg previews the selected
 * one. currentLinkLabel is the shared selection: ShowNewView sets it, and replace, delete, view,
 * watermark, order and open-folder act on it. New files come from a file dialog, while the view,
 * watermark and order buttons open PhotoViewerView and reload its returned list through
 * FillPhotos. After each change UpdateView renumbers the labels and their PicIndex and refreshes
 * the buttons, so the host can read the list back in order with GetPictureInfo.
 */
namespace Renrafen.Tool.ComModule.Item.View.UCL
{
    using Renrafen.Tool.ComModule.Item.ViewEntity;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using DevExpress.XtraEditors;
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.Commom;

    /// <summary>
    /// 图片上载UserControl
    /// </summary>
    public class PhotoUCL : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Raised after add, replace, delete, and after the view, watermark or order dialog returns
        /// a new list. LargePhoto and FillPhotos do not raise it.
        /// </summary>
        public event PhotoModifiedEventHandle PhotoModified;
        /// <summary>
        /// The selected photo's label; null when no photo is selected or the last one was deleted,
        /// in which case the selection-based handlers return without acting.
        /// </summary>
        private LinkLabel currentLinkLabel = null;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private FlowLayoutPanel flpImg;
        private DevExpress.XtraEditors.SimpleButton btnLargePhoto;
        private PictureBox picImg;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnPicWatermark;
        private DevExpress.XtraEditors.SimpleButton btnPicOrder;
        private DevExpress.XtraEditors.SimpleButton btnOpenFolder;
        private IContainer components = null;
        /// <summary>
        /// Backing field for MaxPicCount, read only through the property by btnAdd_Click and
        /// ChangeButtonEnabled.
        /// </summary>
        private int maxPicCount;//主图张数

        /// <summary>
        /// Stays 0 until the host sets it, and with 0 both the Add button and btnAdd_Click refuse
        /// every new photo.
        /// </summary>
        public int MaxPicCount
        {
            get { return maxPicCount; }
            set { maxPicCount = value; }
        }

        public PhotoUCL()
        {
            // Button Enabled states are only set by ChangeButtonEnabled, which first runs on
            // FillPhotos or the first Add, so until then every button keeps its default enabled
            // state.
            InitializeComponent();
        }

        /// <summary>
        /// Adds one file as a new photo at the end of the list, subject to the lower of MaxPicCount
        /// and nine.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Same limit as ChangeButtonEnabled, checked again here because the button state is
            // only refreshed when the photo list changes.
            if (flpImg.Controls.Count >= MaxPicCount || flpImg.Controls.Count >= 9)
            {
                ShowErrorInfo("不能添加更多图片");
                return;
            }

            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = @"所有图片|*.bmp;*.jpg;*.gif;*.png;*.jpeg|BMP图片(*.bmp)|*.bmp
                            |JPG图片(*.jpg)|*.jpg|GIF图片(*.gif)|*.gif|PNG图片(*.png)|*.png|JPEG图片(*.jpeg)|*.jpeg";

                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                string fileName = openFileDialog.FileName;

                // IsImage shows its own message for a non-image file, so nothing more is reported
                // here.
                if (IsImage(fileName))
                {
                    this.Add(fileName);

                    // Raised only when a valid image was added; a cancelled dialog or a non-image
                    // file changes nothing.
                    if (this.PhotoModified != null)
                    {
                        this.PhotoModified();
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("新增图片失败", ex);
                ShowErrorInfo("新增图片失败");
            }
        }
        
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Only the OK answer deletes; Cancel leaves the list and selection as they were and
            // raises nothing.
            if (DialogResult.OK == DevExpress.XtraEditors.XtraMessageBox.Show("是否确定删除图片?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                this.Delete();

                if (this.PhotoModified != null)
                {
                    this.PhotoModified();
                }
            }
        }

        /// <summary>
        /// Replaces the file behind the selected photo; its position and PicKey stay, only FullPath
        /// changes.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = @"所有图片|*.bmp;*.jpg;*.gif;*.png;*.jpeg|BMP图片(*.bmp)|*.bmp
                            |JPG图片(*.jpg)|*.jpg|GIF图片(*.gif)|*.gif|PNG图片(*.png)|*.png|JPEG图片(*.jpeg)|*.jpeg";

                string filePath = string.Empty;
                // Opens the dialog in the current picture's folder with its name preselected.
                if (!string.IsNullOrEmpty(picImg.ImageLocation))
                {
                    string fileName = System.IO.Path.GetFileName(picImg.ImageLocation);
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        // Stripping the file name leaves the folder with its trailing backslash,
                        // e.g. C:\pic\a.jpg gives C:\pic\.
                        filePath = picImg.ImageLocation.Replace(fileName, "");
                        openFileDialog.FileName = System.IO.Path.GetFileName(picImg.ImageLocation);
                    }
                }

                // Directory.Exists returns false for an empty path, so with no current picture the
                // dialog falls back to the application's pic folder.
                if (System.IO.Directory.Exists(filePath))
                {
                    openFileDialog.InitialDirectory = filePath;
                }
                else
                {
                    openFileDialog.InitialDirectory = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + "pic\\";
                }

                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                string fileName1 = openFileDialog.FileName;

                // Edit can throw from its size check; that exception lands in the catch below, so
                // PhotoModified is not raised for a rejected file.
                if (this.IsImage(fileName1))
                {
                    // With no selected photo Edit does nothing, yet PhotoModified below is still
                    // raised.
                    this.Edit(fileName1);

                    if (this.PhotoModified != null)
                    {
                        this.PhotoModified();
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("替换图片失败", ex);
                ShowErrorInfo("替换图片失败");
            }
        }

        /// <summary>
        /// Wraps FileUtil.IsImage and turns a negative answer into a user message, so callers only
        /// need the bool.
        /// </summary>
        private bool IsImage(string fileName)
        {
            // Null or empty names are rejected silently; only a real non-image file shows a
            // message.
            if (string.IsNullOrEmpty(fileName) || fileName.Length <= 0)
            {
                return false;
            }

            if (FileUtil.IsImage(fileName))
            {
                return true;
            }

            ShowErrorInfo("您选择的文件不是图片文件");

            return false;
        }

        private void ShowErrorInfo(string errorInfo)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(errorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        
        /// <summary>
        /// Opens the selected photo in PhotoViewerView in mode 0; if that dialog returns OK with a
        /// list, the panel is rebuilt from it.
        /// </summary>
        private void btnLargePhoto_Click(object sender, EventArgs e)
        {
            LinkLabel label = this.currentLinkLabel;
            PictureInfo tag = label == null ? null : label.Tag as PictureInfo;

            // Web images go straight to the shell's default handler; local ones must exist on disk
            // before the viewer opens.
            if (tag != null && IsWebImage(tag.FullPath))
            {
                System.Diagnostics.Process.Start(tag.FullPath);
            }
            else
            {
                if ((label == null) || (tag == null) || string.IsNullOrEmpty(tag.FullPath) || !System.IO.File.Exists(tag.FullPath))
                {
                    return;
                }

                // The view, watermark and order handlers differ only in this third constructor
                // argument.
                PhotoViewerView view = new PhotoViewerView(GetPictureInfo(), tag.PicIndex, 0);

                // The dialog hands its edited list back through its Tag; any other result leaves
                // the panel unchanged.
                if (view.ShowDialog() == DialogResult.OK && (view.Tag is List<PictureInfo>))
                {
                    List<PictureInfo> arrPhotoFilePath = view.Tag as List<PictureInfo>;

                    this.FillPhotos(arrPhotoFilePath);

                    if (this.PhotoModified != null)
                    {
                        this.PhotoModified();
                    }
                }
            }
        }

        /// <summary>
        /// Appends a photo picked by the user; its PictureInfo has only FullPath, and UpdateView
        /// then gives it PicIndex equal to its position.
        /// </summary>
        private void Add(string fullPath)
        {
            LinkLabel label = CreateLinkLabel();
            label.Tag = new PictureInfo { FullPath = fullPath };

            picImg.ImageLocation = fullPath;

            // The label must be in flpImg before UpdateView so it is counted, numbered and
            // included in the button limits.
            flpImg.Controls.Add(label);

            UpdateView(flpImg.Controls);

            label.Click += new EventHandler(lnkPic_Click);

            // The new photo becomes the selection, shown in picImg and coloured red.
            ShowNewView(label);
        }

        private LinkLabel CreateLinkLabel()
        {
            LinkLabel label = new LinkLabel();
            label.AutoSize = true;
            label.Margin = new Padding(2, 0, 2, 0);
            return label;
        }

        /// <summary>
        /// Appends a photo from a supplied PictureInfo, used by FillPhotos; the caller's object
        /// itself becomes the Tag, so later renumbering writes into it. A null entry is skipped
        /// with no label.
        /// </summary>
        private void Add(PictureInfo pictureInfo)
        {
            if (pictureInfo == null)
            {
                return;
            }

            LinkLabel label = CreateLinkLabel();

            label.Tag = pictureInfo;

            picImg.ImageLocation = pictureInfo.FullPath;

            flpImg.Controls.Add(label);

            UpdateView(flpImg.Controls);

            // Set here and again in ShowNewView, so each Add leaves the most recently added photo
            // selected.
            currentLinkLabel = label;

            label.Click += new EventHandler(lnkPic_Click);

            ShowNewView(currentLinkLabel);
        }

        /// <summary>
        /// Every label shares this handler; clicking a number selects that photo.
        /// </summary>
        private void lnkPic_Click(object sender, EventArgs e)
        {
            ShowNewView(sender);
        }


        /// <summary>
        /// Takes an object so it can serve both as the click handler's target and for controls
        /// taken from flpImg; anything that is not a LinkLabel is ignored and the selection stays
        /// as it was.
        /// </summary>
        private void ShowNewView(object sender)
        {
            if (!(sender is LinkLabel))
            {
                return;
            }

            LinkLabel label = sender as LinkLabel;

            currentLinkLabel = label;

            if (label.Tag is PictureInfo)
            {
                picImg.ImageLocation = (label.Tag as PictureInfo).FullPath;
            }

            // Every control in flpImg is cast to LinkLabel here, so flpImg must only ever hold
            // LinkLabels or this loop throws InvalidCastException.
            foreach (LinkLabel control in flpImg.Controls)
            {
                // Resets every label to blue first, so exactly one label, the selected one, ends
                // up red.
                control.LinkColor = Color.Blue;
            }

            label.LinkColor = Color.Red;
        }

        /// <summary>
        /// 获取图片信息
        /// </summary>
        /// <returns></returns>
        public List<PictureInfo> GetPictureInfo()
        {
            List<PictureInfo> arrPictureInfo = new List<PictureInfo>();
            PictureInfo pInfo = null;
            Control currentControl = null;

            for (int i = 0; i < flpImg.Controls.Count; i++)
            {
                currentControl = flpImg.Controls[i];
                if (currentControl.Tag is PictureInfo)
                {
                    pInfo = currentControl.Tag as PictureInfo;
                    // The returned objects are the ones stored in the label tags, so this also
                    // rewrites their PicIndex to the current position.
                    pInfo.PicIndex = i;
                    arrPictureInfo.Add(pInfo);
                }
            }

            return arrPictureInfo;
        }

        /// <summary>
        /// Swaps the selected label's PictureInfo for a new one pointing at fullPath, then
        /// refreshes the preview.
        /// </summary>
        private void Edit(string fullPath)
        {
            if (this.currentLinkLabel != null)
            {
                // Size is checked before the tag is swapped, so a rejected file leaves the current
                // picture and its PicKey untouched.
                this.ValidatePhotoSize(fullPath);

                PictureInfo tag = this.currentLinkLabel.Tag as PictureInfo;
                // PicKey carries over to the replacement; PicIndex does not, and is restored from
                // position by GetPictureInfo or UpdateView.
                this.currentLinkLabel.Tag = new PictureInfo { FullPath = fullPath, PicKey = tag.PicKey };

                this.ShowNewView(this.currentLinkLabel);
            }
        }

        /// <summary>
        /// Removes the selected label from the panel and moves the selection as below.
        /// </summary>
        private void Delete()
        {
            Control selectedLabel = this.currentLinkLabel;

            flpImg.Controls.Remove(selectedLabel);

            // After a delete the first remaining photo becomes current; the last delete clears the
            // preview and the selection.
            if (flpImg.Controls.Count > 0)
            {
                ShowNewView(flpImg.Controls[0]);
            }
            else
            {
                this.currentLinkLabel = null;
                picImg.ImageLocation = null;
            }

            // Renumbers the remaining labels so the text stays 1..n with no gaps.
            this.UpdateView(flpImg.Controls);
        }

        /// <summary>
        /// Checks the file against the configured size limit and tries to compress oversized files
        /// in place; returns normally when the file fits or compression succeeds, and throws
        /// otherwise.
        /// </summary>
        private void ValidatePhotoSize(string fullPath)
        {
            System.IO.FileInfo f = new System.IO.FileInfo(fullPath);

            long maxSize;

            // Reads the ImgSize entry of the Basic section in the AppConfig configuration.
            if (!long.TryParse(AppConfig.GetConfig("AppConfig", "Basic", "ImgSize"), out maxSize))
            {
                maxSize = 122880;
            }

            // ImgSize is read as kilobytes; the default 122880 gives a limit of 122880 * 1024 =
            // 125,829,120 bytes. A missing or non-numeric setting falls back to that default.
            if (f.Length > maxSize * 1024)
            {
                bool success = false;

                try
                {
                    // The same path is passed as source and destination, so a successful
                    // compression writes over the file the user picked.
                    success = ImageCompress.ChangeImage(fullPath, maxSize * 1024, fullPath);
                }
                catch (Exception ex)
                {
                    try
                    {
                        Log.WriteLog(ex);
                    }
                    catch { }
                }

                // A failed or throwing compression becomes one generic exception, which
                // btnEdit_Click catches, logs and reports as a failed replacement.
                if (!success)
                {
                    throw new Exception("图片文件超过指定大小");
                }
            }
        }

        /// <summary>
        /// Rewrites each label's text and PicIndex from its position, then updates the buttons,
        /// keeping numbering, PicIndex and button state in step after any add, delete or reload.
        /// </summary>
        private void UpdateView(Control.ControlCollection collection)
        {
            for (int i = 0; i < collection.Count; i++)
            {
                Control control = collection[i];
                // Label text is 1-based and PicIndex 0-based: the third label shows "3" and has
                // PicIndex 2.
                control.Text = (i + 1).ToString();
                if (control.Tag is PictureInfo)
                {
                    (control.Tag as PictureInfo).PicIndex = i;
                }
            }

            this.ChangeButtonEnabled(collection.Count);
        }

        /// <summary>
        /// Enables Add below the limit and the photo-dependent buttons whenever at least one photo
        /// exists. Example: MaxPicCount 5 with 5 photos disables Add; MaxPicCount 12 with 9 photos
        /// also disables it. Watermark and open-folder are not touched here.
        /// </summary>
        private void ChangeButtonEnabled(int photoCount)
        {
            // The real limit is the lower of MaxPicCount and 9.
            if (photoCount < 9 && photoCount < this.MaxPicCount)
            {
                this.btnAdd.Enabled = true;
            }
            else
            {
                this.btnAdd.Enabled = false;
            }

            // Delete, replace, view and order all need a selected photo, so they go off together
            // when the list is empty.
            this.btnDelete.Enabled = photoCount != 0;
            this.btnEdit.Enabled = photoCount != 0;
            this.btnLargePhoto.Enabled = photoCount != 0;
            this.btnPicOrder.Enabled = photoCount != 0;

        }

        /// <summary>
        /// 弹出大图
        /// </summary>
        /// <param name="itemId">商品ID</param>
        public bool LargePhoto(int itemId)
        {
            LinkLabel label = this.currentLinkLabel;
            if (this.currentLinkLabel == null)
            {
                return false;
            }
            PictureInfo tag = this.currentLinkLabel.Tag as PictureInfo;
            if ((label == null) || (tag == null) || string.IsNullOrEmpty(tag.FullPath) || !System.IO.File.Exists(tag.FullPath))
            {
                return false;
            }

            // Mode 0, the same viewer mode the view button uses.
            PhotoViewerView view = new PhotoViewerView(GetPictureInfo(), tag.PicIndex, 0);

            //新的图片预览功能
            if (view.ShowDialog() == DialogResult.OK && (view.Tag is List<PictureInfo>))
            {
                List<PictureInfo> arrPhotoFilePath = view.Tag as List<PictureInfo>;

                this.FillPhotos(arrPhotoFilePath);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the whole panel with the given photos, sorted by PicIndex; the host's way of
        /// loading an item's photos and the path every viewer result goes through.
        /// </summary>
        public void FillPhotos(List<PictureInfo> lstPictureInfo)
        {
            picImg.ImageLocation = null;
            // Clearing first means the list is rebuilt from scratch and selection falls to
            // whichever photo Add picks last.
            flpImg.Controls.Clear();

            // A null or empty list leaves the panel cleared, with every button except Add
            // disabled.
            if (lstPictureInfo != null && lstPictureInfo.Count > 0)
            {
                // Sorts the caller's list in place by PicIndex so incoming order is honoured; Add
                // then rewrites each PicIndex to its position.
                lstPictureInfo.Sort(new ComparerPicIndexForList());
                foreach (PictureInfo p in lstPictureInfo)
                {
                    this.Add(p);
                }

                UpdateView(flpImg.Controls);

                if (flpImg.Controls.Count > 0)
                {
                    // Whether the open-folder button is hidden depends only on the first photo's
                    // path.
                    if (IsWebImage(lstPictureInfo[0].FullPath))
                    {
                        // Once hidden, the open-folder button stays hidden for this control, since
                        // no code here shows it again.
                        btnOpenFolder.Hide();
                    }

                    // Each Add selected its own photo, so the first one is selected again here.
                    Control control = flpImg.Controls[0];
                    if (control.Tag is PictureInfo)
                    {
                        picImg.ImageLocation = (control.Tag as PictureInfo).FullPath;
                    }
                    ShowNewView(flpImg.Controls[0]);
                }
            }

            // Run again so the empty-list case also updates the buttons, which the loop above
            // skips.
            this.ChangeButtonEnabled(flpImg.Controls.Count);
        }

        /// <summary>
        /// Opens the viewer in mode 1 on the selected local photo; the button starts invisible, so
        /// the host must show it before this handler can run.
        /// </summary>
        private void btnPicWatermark_Click(object sender, EventArgs e)
        {
            LinkLabel label = this.currentLinkLabel;
            if (this.currentLinkLabel == null)
            {
                return;
            }
            PictureInfo tag = this.currentLinkLabel.Tag as PictureInfo;
            if ((label == null) || (tag == null) || string.IsNullOrEmpty(tag.FullPath) || !System.IO.File.Exists(tag.FullPath))
            {
                return;
            }

            // PicIndex comes from the tag; GetPictureInfo refreshes every PicIndex as it builds
            // the list, so the viewer receives consistent positions.
            PhotoViewerView view = new PhotoViewerView(GetPictureInfo(), tag.PicIndex, 1);

            //新的图片预览功能
            if (view.ShowDialog() == DialogResult.OK && (view.Tag is List<PictureInfo>))
            {
                List<PictureInfo> arrPhotoFilePath = view.Tag as List<PictureInfo>;

                this.FillPhotos(arrPhotoFilePath);

                if (this.PhotoModified != null)
                {
                    this.PhotoModified();
                }
            }
        }

        /// <summary>
        /// Opens the viewer in mode 2; unlike view and watermark, a web image is allowed here
        /// without a file check.
        /// </summary>
        private void btnPicOrder_Click(object sender, EventArgs e)
        {
            LinkLabel label = this.currentLinkLabel;
            if (this.currentLinkLabel == null)
            {
                return;
            }
            PictureInfo tag = this.currentLinkLabel.Tag as PictureInfo;
            if ((label == null) || (tag == null) || string.IsNullOrEmpty(tag.FullPath))
            {
                return;
            }

            // Local paths must exist on disk; web URLs pass without that test.
            if (!IsWebImage(tag.FullPath) && !System.IO.File.Exists(tag.FullPath))
            {
                return;
            }

            PhotoViewerView view = new PhotoViewerView(GetPictureInfo(), tag.PicIndex, 2);

            // ShowDialog on a disposed form would throw ObjectDisposedException.
            if (!view.IsDisposed)
            {
                //新的图片预览功能
                if (view.ShowDialog() == DialogResult.OK && (view.Tag is List<PictureInfo>))
                {
                    List<PictureInfo> arrPhotoFilePath = view.Tag as List<PictureInfo>;

                    this.FillPhotos(arrPhotoFilePath);

                    if (this.PhotoModified != null)
                    {
                        this.PhotoModified();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the selected local photo's folder in the shell; web images fail the File.Exists
        /// check and do nothing.
        /// </summary>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            LinkLabel label = this.currentLinkLabel;

            PictureInfo tag = null;
            if (this.currentLinkLabel != null)
            {
                tag = this.currentLinkLabel.Tag as PictureInfo;
            }

            if (label == null || tag == null || string.IsNullOrEmpty(tag.FullPath) || !System.IO.File.Exists(tag.FullPath))
            {
                return;
            }         

            try
            {
                // The folder is everything before the last backslash; only existing local files
                // reach this point.
                string folderPath = tag.FullPath.Substring(0, tag.FullPath.LastIndexOf("\\"));

                // Process.Start on a directory path opens it in the shell's file browser; failures
                // are logged, not shown.
                if (System.IO.Directory.Exists(folderPath))
                {
                    System.Diagnostics.Process.Start(folderPath);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }    
        }

        /// <summary>
        /// Matches the schemes anywhere in the string, ignoring case, not only as a prefix.
        /// </summary>
        private bool IsWebImage(string url)
        {
            if (!string.IsNullOrEmpty(url) &&
               (url.ToLower().IndexOf("http://") >= 0
               || url.ToLower().IndexOf("ftp://") >= 0
               || url.ToLower().IndexOf("https://") >= 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Disposes the designer's component container when present, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the layout: picImg fills the left area in Zoom mode, flpImg holds the number
        /// labels along the bottom left, and the action buttons are anchored top-right, with
        /// btnPicWatermark created invisible.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.flpImg = new System.Windows.Forms.FlowLayoutPanel();
            this.btnLargePhoto = new DevExpress.XtraEditors.SimpleButton();
            this.picImg = new System.Windows.Forms.PictureBox();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnPicWatermark = new DevExpress.XtraEditors.SimpleButton();
            this.btnPicOrder = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpenFolder = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
            this.SuspendLayout();
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(152, 61);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(43, 25);
            this.btnEdit.TabIndex = 11;
            this.btnEdit.Text = "替换";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // flpImg
            // 
            this.flpImg.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.flpImg.Location = new System.Drawing.Point(3, 166);
            this.flpImg.Name = "flpImg";
            this.flpImg.Padding = new Padding(0, 3, 0, 0);
            this.flpImg.Size = new System.Drawing.Size(118, 20);
            this.flpImg.TabIndex = 10;
            // 
            // btnLargePhoto
            // 
            this.btnLargePhoto.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnLargePhoto.Location = new System.Drawing.Point(151, 121);
            this.btnLargePhoto.Name = "btnLargePhoto";
            this.btnLargePhoto.Size = new System.Drawing.Size(43, 25);
            this.btnLargePhoto.TabIndex = 9;
            this.btnLargePhoto.Text = "查看";
            this.btnLargePhoto.Click += new System.EventHandler(this.btnLargePhoto_Click);
            // 
            // picImg
            // 
            this.picImg.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.picImg.Location = new System.Drawing.Point(3, 5);
            this.picImg.Name = "picImg";
            this.picImg.Size = new System.Drawing.Size(145, 156);
            this.picImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picImg.TabIndex = 8;
            this.picImg.TabStop = false;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(153, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(42, 23);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "新增";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(152, 31);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(43, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnPicWatermark
            // 
            this.btnPicWatermark.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnPicWatermark.Location = new System.Drawing.Point(151, 163);
            this.btnPicWatermark.Name = "btnPicWatermark";
            this.btnPicWatermark.Size = new System.Drawing.Size(43, 23);
            this.btnPicWatermark.TabIndex = 12;
            this.btnPicWatermark.Text = "水印";
            this.btnPicWatermark.Visible = false;
            this.btnPicWatermark.Click += new System.EventHandler(this.btnPicWatermark_Click);
            // 
            // btnPicOrder
            // 
            this.btnPicOrder.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnPicOrder.Location = new System.Drawing.Point(151, 92);
            this.btnPicOrder.Name = "btnPicOrder";
            this.btnPicOrder.Size = new System.Drawing.Size(43, 23);
            this.btnPicOrder.TabIndex = 13;
            this.btnPicOrder.Text = "顺序";
            this.btnPicOrder.Click += new System.EventHandler(this.btnPicOrder_Click);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnOpenFolder.Location = new System.Drawing.Point(99, 152);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(95, 23);
            this.btnOpenFolder.TabIndex = 14;
            this.btnOpenFolder.Text = "打开主图文件夹";
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // PhotoUCL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.btnPicOrder);
            this.Controls.Add(this.btnPicWatermark);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.flpImg);
            this.Controls.Add(this.btnLargePhoto);
            this.Controls.Add(this.picImg);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Name = "PhotoUCL";
            this.Size = new System.Drawing.Size(197, 190);
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
