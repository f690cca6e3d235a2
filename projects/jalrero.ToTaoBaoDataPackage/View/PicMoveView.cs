/*
 * Shows the items whose description images are to be processed and collects where they should go:
 * either a picture space and category, or up to five Weibo account and token pairs. The collected
 * choices go to IPicMovePresenter, and the presenter reports back through the public methods that
 * fill and update the grid, the combo boxes and the status labels. btnClose.Enabled doubles as the
 * "not moving" marker: StartMoving clears it, ShowMovedInfo sets it again, and the grid click
 * handler and FormClosing both read it. InitailView must bind the combo boxes before a move is
 * started. ShowMovedInfo disables the timer that StartMoving creates, so StartMoving has to run
 * first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using DevExpress.XtraEditors;
using jalrero.Controls;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.View
{
    /// <summary>
    /// 描述图片处理，搬家的功能
    /// </summary>
    public partial class PicMoveView : XtraForm
    {
        #region IPhotoMovePresenter 成员
        #region 属性
        /// <summary>
        /// 展示层
        /// </summary>
        public IPicMovePresenter PicMovePresenter { get; set; }

        /// <summary>
        /// Status icons for the MoveState column, loaded once in the constructor and handed to
        /// GetImage. DisposeImg releases them and sets the fields to null.
        /// </summary>
        private Bitmap _allSuccessImg;

        private Bitmap _movingImg;

        private Bitmap _partialFailed;

        private Bitmap _waitingImg;

        #endregion

        /// <summary>
        /// Stays false while InitailView rebinds cobSpaceType, so the selection changes raised by
        /// data binding do not reach the presenter through cobSpaceType_SelectedIndexChanged.
        /// </summary>
        private bool _flag;
        private bool _needPay = true;
        /// <summary>
        /// A new timer is made on each StartMoving call. It ticks every 200 ms to animate
        /// lblShowText, ShowMovedInfo disables it, and FormClosing stops it.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Number of '&gt;' markers the next tick appends. It cycles through 0 to 14.
        /// </summary>
        private int progressCount = 0;

        /// <summary>
        /// Base text that timer_Tick prefixes to the moving '&gt;' markers.
        /// </summary>
        private string progessInfo = "正在进行图片搬家，可能需要花费较长时间，请耐心等候";
        public PicMoveView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            InitialColumns();
            this._needPay = true;
            ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "IsMoveWeiboPic", "false");
            _allSuccessImg = jalrero.ToTaoBaoDataPackage.DbEntity.PicMoveResource.树_完成;
            _movingImg = jalrero.ToTaoBaoDataPackage.DbEntity.PicMoveResource.loading_16;
            _partialFailed = jalrero.ToTaoBaoDataPackage.DbEntity.PicMoveResource.树_失败;
            _waitingImg = jalrero.ToTaoBaoDataPackage.DbEntity.PicMoveResource.起始页_等待;
        }

        /// <summary>
        /// Clears the grid selection so that no row shows as selected when the form opens.
        /// </summary>
        private void InitialColumns()
        {
            dgvMovePhotoList.ClearSelection();
        }

        /// <summary>
        /// Resets the result text, the buttons and the enabled state for a new run, then rebinds
        /// both combo boxes. The operation-style handler is detached while its list is rebound and
        /// attached again before the saved choice is restored. It is then called directly, so the
        /// matching panel is shown even when the restored value does not change the selection.
        /// </summary>
        public void InitailView(IList<Bean> picSpaceTypes)
        {
            foreach (DataGridViewRow dr in dgvMovePhotoList.Rows)
            {
                dr.Cells["MovedMsg"].Value = string.Empty;
            }
            lblMoveFinish.Text = string.Empty;
            btnMove.Text = "立即搬家";
            btnMove.Enabled = true;
            btnClose.Enabled = true;
            this.cobSpaceType.Enabled = true;
            this.cobPicCategories.Enabled = true;
            _flag = false;
            // With _flag false, the DataSource and member assignments do not make the space-type
            // handler call the presenter. _flag is set back to true only after ValueMember is in
            // place.
            cobSpaceType.DataSource = picSpaceTypes;
            this.cobSpaceType.DisplayMember = "Name";
            this.cobSpaceType.ValueMember = "Value";
            _flag = true;

            cbxOpeStyle.SelectedIndexChanged -= new EventHandler(cbxOpeStyle_SelectedIndexChanged);
            cbxOpeStyle.DataSource = null;
            IList<Bean> source = new List<Bean>();
            // The values "1" (picture space) and "2" (Weibo) are compared as strings in
            // StartMovePic and cbxOpeStyle_SelectedIndexChanged. They must stay in step with those
            // checks.
            source.Add(new Bean("搬家到淘宝空间", "1"));
            source.Add(new Bean("进行新浪微博转义", "2"));
            cbxOpeStyle.DataSource = source;
            cbxOpeStyle.DisplayMember = "Name";
            cbxOpeStyle.ValueMember = "Value";
            cbxOpeStyle.SelectedIndexChanged += new EventHandler(cbxOpeStyle_SelectedIndexChanged);
            // SelectShop holds the operation style of the last successful move, written by
            // ShowMovedInfo. An empty value falls back to the first entry.
            string selectShop = ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "SelectShop", "");
            if (!string.IsNullOrEmpty(selectShop))
            {
                cbxOpeStyle.SelectedValue = selectShop;
            }
            else
            {
                cbxOpeStyle.SelectedIndex = 0;
            }
            cbxOpeStyle_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Setting index 1 raises cbxOpeStyle_SelectedIndexChanged, which shows the Weibo panel and
        /// loads the saved accounts. InitailView must have bound the two-entry list first.
        /// </summary>
        public void SelectWeibo()
        {
            cbxOpeStyle.SelectedIndex = 1;
        }

        /// <summary>
        /// A null argument changes nothing. With no categories, nothing is selected, and
        /// StartMovePic then refuses to start because SelectedValue is null. The space-usage label
        /// is hidden when its text is empty; this method never makes it visible again.
        /// </summary>
        public void SetPicCategoryInfo(PicSpaceInfoViewEntity picCategoryInfo)
        {
            if (picCategoryInfo != null)
            {
                this.cobPicCategories.DataSource = picCategoryInfo.PicCategories;
                this.cobPicCategories.DisplayMember = "Name";
                this.cobPicCategories.ValueMember = "Value";
                if (picCategoryInfo.PicCategories.Count <= 0)
                {
                    cobPicCategories.SelectedIndex = -1;
                }
                else
                {
                    cobPicCategories.SelectedIndex = 0;
                    btnUpdate.Enabled = true;
                }
                this.lblIntroduceInfo.Text = picCategoryInfo.IntroduceInfo;
                if (string.IsNullOrEmpty(picCategoryInfo.SpaceUsedInfo))
                {
                    this.lblSpaceUsedInfo.Visible = false;
                }
                this.lblSpaceUsedInfo.Text = picCategoryInfo.SpaceUsedInfo;
            }
        }

        /// <summary>
        /// A null list leaves the grid as it is. Otherwise the old rows are removed and one row is
        /// added per item, in list order. The hidden ItemId column is the key that RefreshMoveInfo,
        /// RemovePicMoveItem and the click handler use to find a row.
        /// </summary>
        public void ShowPicMoveItems(IList<PicMoveItemViewEntity> picMoveItems)
        {
            if (picMoveItems == null)
            {
                return;
            }
            if (dgvMovePhotoList.Rows.Count > 0)
            {
                DataGridViewRow row = null;
                for (int i = 0; i < dgvMovePhotoList.Rows.Count; i--, i++)
                {
                    row = dgvMovePhotoList.Rows[i];
                    this.dgvMovePhotoList.Rows.Remove(row);
                    row.Dispose();
                }
                this.dgvMovePhotoList.Rows.Clear();
            }
            for (int i = 0; i < picMoveItems.Count; i++)
            {
                // AllowUserToAddRows is false, so the grid has no placeholder row and the row just
                // added is at index i.
                dgvMovePhotoList.Rows.Add();
                dgvMovePhotoList.Rows[i].Cells["ItemId"].Value = picMoveItems[i].ItemId;
                dgvMovePhotoList.Rows[i].Cells["MoveState"].Value = GetImage(picMoveItems[i].MoveState, this._allSuccessImg, this._movingImg, this._partialFailed, this._waitingImg);
                dgvMovePhotoList.Rows[i].Cells["Remove"].Value = picMoveItems[i].RemoveText;
                dgvMovePhotoList.Rows[i].Cells["Modify"].Value = picMoveItems[i].ModifyText;
                dgvMovePhotoList.Rows[i].Cells["RegainMove"].Value = picMoveItems[i].RegainMoveText;
                dgvMovePhotoList.Rows[i].Cells["ItemName"].Value = picMoveItems[i].ItemName;
                dgvMovePhotoList.Rows[i].Cells["MovedMsg"].Value = picMoveItems[i].MovedMsg;
            }
            // Row headers are numbered from 1 once all rows exist.
            this.SortGridRowHeaderIndex(dgvMovePhotoList);
        }

        /// <summary>
        /// Updates only the first row whose ItemId converts to picMoveItem.ItemId. If no row
        /// matches, nothing happens, and a null argument is ignored.
        /// </summary>
        public void RefreshMoveInfo(PicMoveItemViewEntity picMoveItem)
        {
            if (picMoveItem == null)
            {
                return;
            }
            foreach (DataGridViewRow dr in dgvMovePhotoList.Rows)
            {
                if (Renrafen.CommonUtil.DataConvert.ToInt(dr.Cells["ItemId"].Value) == picMoveItem.ItemId)
                {
                    dr.Cells["MoveState"].Value = GetImage(picMoveItem.MoveState, this._allSuccessImg, this._movingImg, this._partialFailed, this._waitingImg);
                    dr.Cells["Remove"].Value = picMoveItem.RemoveText;
                    dr.Cells["Modify"].Value = picMoveItem.ModifyText;
                    dr.Cells["RegainMove"].Value = picMoveItem.RegainMoveText;
                    dr.Cells["ItemName"].Value = picMoveItem.ItemName;
                    dr.Cells["MovedMsg"].Value = picMoveItem.MovedMsg;
                    break;
                }
            }
        }

        /// <summary>
        /// Removes only the first matching row, then renumbers the headers so they stay contiguous,
        /// for example 1, 2, 3 becoming 1, 2 after the middle row is removed.
        /// </summary>
        public void RemovePicMoveItem(int itemId)
        {
            for (int i = 0; i < dgvMovePhotoList.Rows.Count; i++)
            {
                if (Renrafen.CommonUtil.DataConvert.ToInt(dgvMovePhotoList.Rows[i].Cells["ItemId"].Value) == itemId)
                {
                    dgvMovePhotoList.Rows.RemoveAt(i);
                    i--;
                    this.SortGridRowHeaderIndex(dgvMovePhotoList);
                    break;
                }
            }
        }

        /// <summary>
        /// Runs when a move ends. It re-enables the controls before anything else, so the Close
        /// call below does not trigger the "still moving" prompt in FormClosing. A success is shown
        /// in blue and the operation style is saved; a failure is shown in red and the button
        /// becomes a retry.
        /// </summary>
        public void ShowMovedInfo(bool succeeded, string movedInfo, string spaceUsedInfo)
        {
            this.lblSpaceUsedInfo.Text = spaceUsedInfo;
            this.btnMove.Enabled = true;
            this.btnClose.Enabled = true;
            this.lblMoveFinish.Text = movedInfo;
            this.cobPicCategories.Enabled = true;
            this.cobSpaceType.Enabled = true;
            this.btnUpdate.Enabled = true;
            if (succeeded)
            {
                this.lblMoveFinish.ForeColor = System.Drawing.Color.Blue;
                btnMove.Text = "立即搬家";

                // Read back by InitailView, so the next time the dialog opens it starts on this
                // operation style.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PicMove", "SelectShop", cbxOpeStyle.SelectedValue.ToString());
            }
            else
            {
                this.lblMoveFinish.ForeColor = Color.Red;
                btnMove.Text = "重新搬家";
            }
            timer.Enabled = false;

            // Asks the presenter about every item still in the grid for the current space type. A
            // result of 0 closes the dialog.
            IList<int> itemIds = new List<int>();
            foreach (DataGridViewRow dr in dgvMovePhotoList.Rows)
            {
                itemIds.Add(DataConvert.ToInt(dr.Cells["ItemId"].Value));
            }
            PicMoveViewEntity.PicSpaceTypeEnum spaceType = this.GetPicSpaceTypeEnum();
            int result = this.PicMovePresenter.GetItemsPics(itemIds, spaceType);
            if (result == 0)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Clearing the selection first means that selecting by value below always counts as a
        /// change. For sysId 1 only the intro text is set for the two named space types. For sysId
        /// 2 the presenter is notified directly, and the selection below can notify it again
        /// through cobSpaceType_SelectedIndexChanged when _flag is true.
        /// </summary>
        public void SetSelectedSpaceType(PicMoveViewEntity.PicSpaceTypeEnum spaceType, int sysId)
        {
            cobSpaceType.SelectedIndex = -1;
            if (sysId == 1)
            {
                if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.Quarovo)
                {
                    this.lblIntroduceInfo.Text = "图片搬家将会把商品描述中的图片复制到又拍图片空间中,同时把图片链接地址替换成又拍图片空间地址。";
                }
                else if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.ZhaoCaimaoUpload)
                {
                    this.lblIntroduceInfo.Text = "图片搬家将会把商品描述中的图片复制到招财猫图片空间中,同时把图片链接地址替换成招财猫图片空间地址。";
                }
            }
            if (sysId == 2)
            {
                this.PicMovePresenter.OnSelectedPicSpaceType(spaceType);
            }

            // ValueMember is "Value", so the enum is matched by its integer as a string: a space
            // type whose value is 3 selects the Bean whose Value is "3". If no Bean matches, or
            // the list has one entry, the first entry is selected.
            this.cobSpaceType.SelectedValue = ((int)spaceType).ToString();
            if (cobSpaceType.Items.Count == 1)
            {
                cobSpaceType.SelectedIndex = 0;
            }
            else if (cobSpaceType.SelectedIndex < 0 && cobSpaceType.Items.Count > 0)
            {
                cobSpaceType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Falls back to the first category when categaryId matches none; an empty list stays
        /// unselected.
        /// </summary>
        public void SetSelectedSpaceCategary(string categaryId)
        {
            cobPicCategories.SelectedValue = categaryId;
            if (cobPicCategories.SelectedIndex < 0 && cobPicCategories.Items.Count > 0)
            {
                cobPicCategories.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Locks the move, close and combo controls for the length of the move. The disabled
        /// btnClose is what the grid click handler and FormClosing treat as "moving".
        /// </summary>
        public void StartMoving()
        {
            btnMove.Text = "正在搬家";
            this.btnMove.Enabled = false;
            btnClose.Enabled = false;
            this.cobPicCategories.Enabled = false;
            this.cobSpaceType.Enabled = false;
            this.lblMoveFinish.Text = "";
            timer = new Timer();
            timer.Interval = 200;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Enabled = true;
        }

        /// <summary>
        /// The markers grow by one '&gt;' per tick and wrap around. For example, with progressCount
        /// 3 the label gets three '&gt;' and the count becomes 4; when it reaches 15 it goes back
        /// to 0, so at most 14 markers are shown.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            if (this.progressCount >= 15)
            {
                progressCount = 0;
            }
            System.Text.StringBuilder sb = new StringBuilder();
            for (int i = 0; i < this.progressCount; i++)
            {
                sb.Append(">");
            }
            progressCount++;
            lblShowText.Text = progessInfo + sb.ToString();
            lblShowText.ForeColor = System.Drawing.Color.Blue;
        }

        /// <summary>
        /// Resets the icon and opens the form modally; the call blocks until the form closes.
        /// </summary>
        public void ShowDialogView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            this.ShowDialog();
        }
        #endregion
        /// <summary>
        /// 获取图片
        /// </summary>
        private Bitmap GetImage(PicMoveItemViewEntity.MoveStateEnum MoveState, Bitmap allSuccessImg, Bitmap movingImg, Bitmap partialFailed, Bitmap waitingImg)
        {
            // Maps each move state to its cached bitmap. Any other state, or a bitmap already
            // released by DisposeImg, gives null, which leaves the image cell empty.
            if (MoveState == PicMoveItemViewEntity.MoveStateEnum.AllSuccess)
            {
                return allSuccessImg;
            }
            else if (MoveState == PicMoveItemViewEntity.MoveStateEnum.Moving)
            {
                return movingImg;
            }
            else if (MoveState == PicMoveItemViewEntity.MoveStateEnum.PartialFailed)
            {
                return partialFailed;
            }
            else if (MoveState == PicMoveItemViewEntity.MoveStateEnum.Waiting)
            {
                return waitingImg;
            }
            return null;
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            return;
        }
        /// <summary>
        /// 开始图片搬家
        /// </summary>
        protected void btnMove_Click(object sender, EventArgs e)
        {
            // Every grid row becomes part of the request. Two rows with the same ItemId would make
            // Dictionary.Add throw ArgumentException.
            IDictionary<int, string> itemIdToNames = new Dictionary<int, string>();
            foreach (DataGridViewRow dr in dgvMovePhotoList.Rows)
            {
                itemIdToNames.Add(DataConvert.ToInt(dr.Cells["ItemId"].Value), DataConvert.ToString(dr.Cells["ItemName"].Value));
            }
            this.StartMovePic(itemIdToNames);
        }

        private void StartMovePic(IDictionary<int, string> itemIdToNames)
        {
            // The IsMoveWeiboPic setting is written to "True" on every attempt, including attempts
            // that fail the checks below.
            string isPic = "True";
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PicMove", "IsMoveWeiboPic", isPic);

            if (itemIdToNames == null || itemIdToNames.Count <= 0)
            {
                XtraMessageBox.Show("没有商品需要搬家");
                return;
            }
            // GetPicSpaceTypeEnum falls back to Quarovo when nothing is selected, so the null
            // check on the next line is what rejects a missing space type.
            PicMoveViewEntity.PicSpaceTypeEnum spaceType = this.GetPicSpaceTypeEnum();
            if (cobSpaceType.SelectedValue == null)
            {
                XtraMessageBox.Show("请选择保存到的图片空间");
                return;
            }
            // Besides an empty selection, the two placeholder category values shown when a space
            // is not logged in are rejected.
            if (cobPicCategories.SelectedValue == null || cobPicCategories.SelectedValue.Equals("又拍未登陆") || cobPicCategories.SelectedValue.Equals("招财猫未登陆"))
            {
                XtraMessageBox.Show("请选择存放分类");
                return;
            }
            bool whyNotSuccess = true;
            PicMoveViewEntity entity = new PicMoveViewEntity();
            // Only the local picture space gets AutoNext and the whole category list along with
            // the chosen category.
            if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.TBLocalPicSpace)
            {
                entity.AutoNext = true;
                entity.PicCategories = cobPicCategories.DataSource as IList<Bean>;
                entity.AutoCategoryName = "";
            }
            entity.PhotoSpaceType = spaceType;
            entity.PicCategoryId = cobPicCategories.SelectedValue.ToString();
            // For the Weibo style the space type is replaced by jianjuan, and the five slots are
            // checked in order. The first invalid slot shows its own message and stops the move.
            // Blank slots are skipped, but at least one pair must be valid.
            if (cbxOpeStyle.SelectedValue.ToString() == "2")
            {
                entity.PhotoSpaceType = PicMoveViewEntity.PicSpaceTypeEnum.jianjuan;
                Dictionary<string, string> dicList = new Dictionary<string, string>();

                bool bsucess = CheckWeibo(1, txtWeiboUserName1.Text.Trim(), txtWeiboToken1.Text.Trim(),ref dicList);

                if (bsucess == false)
                {
                    return;
                }

                bsucess = CheckWeibo(2, txtWeiboUserName2.Text.Trim(), txtWeiboToken2.Text.Trim(), ref dicList);
                if (bsucess == false)
                {
                    return ;
                }
                bsucess = CheckWeibo(3, txtWeiboUserName3.Text.Trim(), txtWeiboToken3.Text.Trim(), ref dicList);

                if (bsucess == false)
                {
                    return ;
                }
                bsucess = CheckWeibo(4, txtWeiboUserName4.Text.Trim(), txtWeiboToken4.Text.Trim(), ref dicList);

                if (bsucess == false)
                {
                    return ;
                }
                bsucess = CheckWeibo(5, txtWeiboUserName5.Text.Trim(), txtWeiboToken5.Text.Trim(), ref dicList);

                if (bsucess == false)
                {
                    return;
                }

                if (dicList.Count <= 0)
                {
                    XtraMessageBox.Show("请至少输入一个新浪微博帐号及其对应的授权码");
                    return;
                }
                // Valid pairs are saved before the move starts, so
                // cbxOpeStyle_SelectedIndexChanged can fill them in next time.
                SetDefaultWeibo(dicList);
                
                entity.userTokenDic = dicList;
            }
            // whyNotSuccess is true here, so failed images are set to be cleared. For the
            // picture-space style the user must confirm this; the dialog defaults to Cancel, and
            // choosing Cancel stops the move.
            entity.AutoClearFailPic = whyNotSuccess;
            if (whyNotSuccess && cbxOpeStyle.SelectedValue.ToString() == "1")
            {
                DialogResult dr = XtraMessageBox.Show("图片搬家过程中，如果某图片搬家失败，系统将会自动清除该图片。" + Environment.NewLine + "注意：只对制作的数据包中的图片有影响，对原商品的图片无影响" + Environment.NewLine + Environment.NewLine + "您确定现在就开始图片搬家吗？", "搬家提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (dr == DialogResult.Cancel)
                {
                    return;
                }
            }
            this.PicMovePresenter.OnMoveItemsPics(itemIdToNames, entity);

        }

        /// <summary>
        /// An account name already in userTokenDic is accepted without checking its token, so a
        /// repeated account keeps the first slot's token. A slot with both boxes blank is accepted
        /// without being added. Otherwise the slot is either rejected with a message box or its
        /// resolved token is written back to the text box and stored.
        /// </summary>
        private bool CheckWeibo(int index,string weiboUsername,string weiboToken,ref Dictionary<string, string> userTokenDic)
        {
            string userToken = string.Empty;
            bool bEmpty = false;
            if (userTokenDic.ContainsKey(weiboUsername))
            {
                userToken = userTokenDic[weiboUsername] ;
                return true;
            }
            string errMsg = CheckWeiboInfo(index, weiboUsername, weiboToken, out bEmpty, out userToken);
            if (bEmpty == false)
            {
                if (string.IsNullOrEmpty(errMsg) == false)
                {
                    XtraMessageBox.Show(errMsg);
                    return false;
                }
                else
                {
                    ReSetTokenText(index, userToken);
                    userTokenDic[weiboUsername] = userToken;
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Replaces whatever the user typed (a code or text containing one) with the token actually
        /// obtained. An index outside 1 to 5 is ignored.
        /// </summary>
        private void ReSetTokenText(int index,string factToken)
        {
            if (index == 1)
            {
                this.txtWeiboToken1.Text = factToken;
            }
            else if (index == 2)
            {
                this.txtWeiboToken2.Text = factToken;
            }
            else if (index == 3)
            {
                this.txtWeiboToken3.Text = factToken;
            }
            else if (index == 4)
            {
                this.txtWeiboToken4.Text = factToken;
            }
            else if (index == 5)
            {
                this.txtWeiboToken5.Text = factToken;
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Returns an empty string when the slot is usable or blank; isEmpty tells the two apart.
        /// Token text is read in one of three ways. If it has '=' with at least 32 characters after
        /// it, the next 32 characters are taken as a code: for example, '=' at index 10 of a
        /// 50-character text gives the characters at 11 to 42, and anything after them is ignored.
        /// Text with no '=' and exactly 32 characters is itself the code. Any other text is used
        /// directly as the token.
        /// </summary>
        private string CheckWeiboInfo(int index, string userName, string tokenStr, out bool isEmpty, out string factToken)
        {
            isEmpty = false;
            factToken = string.Empty;
            string errMsg = string.Empty;
            if (string.IsNullOrEmpty(userName) == true && string.IsNullOrEmpty(tokenStr))
            {
                isEmpty = true;
                return errMsg;
            }

            if ((string.IsNullOrEmpty(userName) == false) && (string.IsNullOrEmpty(tokenStr) == false))
            {
                int codeIndex = tokenStr.IndexOf("=");
                string token = string.Empty;
                string code = string.Empty;
                if (codeIndex >= 0 && codeIndex < (tokenStr.Length - 32))
                {
                    code = tokenStr.Substring(codeIndex + 1, 32).ToString();
                    // A failed code exchange is logged and turned into an empty token, which
                    // produces the same "incorrect code" message as a token the presenter rejects.
                    try
                    {
                        token = this.PicMovePresenter.GetUserTokenFromCode(code);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                        token = string.Empty;
                    }
                }
                else if (codeIndex < 0 && tokenStr.Length == 32)
                {
                    code = tokenStr;
                    try
                    {
                        token = this.PicMovePresenter.GetUserTokenFromCode(code);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                        token = string.Empty;
                    }
                }
                else
                {
                    token = tokenStr;
                }
                if (string.IsNullOrEmpty(token))
                {
                    errMsg = "【新浪授权码" + index + "】中输入的授权码不正确。请重新获取并输入。" + Environment.NewLine + Environment.NewLine + "如果不会获取，请单击查看帮助“如何获取授权码?”";
                    return errMsg;
                }

                bool isSuucess = this.PicMovePresenter.VerifyUserNameAndToken(userName, token);
                if (isSuucess == false)
                {
                    errMsg = "【新浪授权码" + index + "】中输入的授权码不正确。请重新获取并输入。" + Environment.NewLine + Environment.NewLine + "如果不会获取，请单击查看帮助“如何获取授权码?”";
                    return errMsg;
                }
                else
                {
                    factToken = token;
                }
            }
            else if (string.IsNullOrEmpty(userName))
            {
                errMsg = "请在【新浪微博账号" + index + "】中输入微博帐号";
            }
            else if (string.IsNullOrEmpty(tokenStr))
            {
                errMsg = "请在【新浪授权码" + index + "】中输入微博帐号“" + userName + "”对应的授权码";
            }
            return errMsg;
        }

        /// <summary>
        /// Writes the pairs to the numbered settings in enumeration order, starting at 1. Numbered
        /// settings beyond the number of pairs keep their earlier values.
        /// </summary>
        public void SetDefaultWeibo(IDictionary<string, string> userWeiBoInfoList)
        {
            int index = 1;
            foreach (KeyValuePair<string, string> pair in userWeiBoInfoList)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PicMove", "WeiboUserName" + index, pair.Key);
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PicMove", "WeiboUserToken" + index, pair.Value);
                index++;
            }
        }
        /// <summary>
        /// 打开购买更大商品描述图片空间的界面
        /// </summary>
        protected void lnkEnlargeSpace_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            PicMoveViewEntity.PicSpaceTypeEnum spaceType = this.GetPicSpaceTypeEnum();
            this.PicMovePresenter.OnBuyMorePicSpace(spaceType);
            return;
        }

        /// <summary>
        /// With no space type selected there is nothing to refresh, so the click is ignored.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (cobSpaceType.SelectedIndex < 0)
            {
                return ;
            }
            PicMoveViewEntity.PicSpaceTypeEnum spaceType = this.GetPicSpaceTypeEnum();
            this.PicMovePresenter.OnRefreshPicCategories(spaceType);
            return;
        }


        /// <summary>
        /// SelectedValue can be the Bean itself or its Value, depending on whether ValueMember is
        /// in effect yet. Zero, or a value that does not convert, falls back to Quarovo.
        /// </summary>
        private PicMoveViewEntity.PicSpaceTypeEnum GetPicSpaceTypeEnum()
        {
            int spaceTypeValue = 0;
            if (this.cobSpaceType.SelectedValue != null && this.cobSpaceType.SelectedValue is Bean)
            {
                spaceTypeValue = DataConvert.ToInt(((Bean)this.cobSpaceType.SelectedValue).Value);
            }
            else
            {
                spaceTypeValue = DataConvert.ToInt(this.cobSpaceType.SelectedValue);
            }
            // Negative values fall back to Quarovo as well as zero.
            if (spaceTypeValue <= 0)
            {
                spaceTypeValue = (int)PicMoveViewEntity.PicSpaceTypeEnum.Quarovo;
            }
            return (PicMoveViewEntity.PicSpaceTypeEnum)spaceTypeValue;
        }

        private void cobSpaceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the cleared selection (-1) and the changes raised while InitailView rebinds,
            // which are marked by _flag being false.
            if (this.cobSpaceType.SelectedIndex >= 0 && cobSpaceType.SelectedValue != null && _flag)
            {
                PicMoveViewEntity.PicSpaceTypeEnum spaceType = this.GetPicSpaceTypeEnum();
                this.PicMovePresenter.OnSelectedPicSpaceType(spaceType);
            }
        }

        private void dgvMovePhotoList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on headers (index -1) and any clicks during a move are ignored. The link
            // columns are told apart by the column names set in the designer.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && this.btnClose.Enabled)
            {
                if (this.dgvMovePhotoList.Columns[e.ColumnIndex].Name == "Remove")
                {
                    //移除商品
                    int itemId = DataConvert.ToInt(this.dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemId"].Value);
                    this.PicMovePresenter.OnRemoveItem(itemId);
                }
                else if (this.dgvMovePhotoList.Columns[e.ColumnIndex].Name == "Modify")
                {
                    //编辑
                    int itemId = DataConvert.ToInt(this.dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemId"].Value);
                    this.PicMovePresenter.OnModifyItem(itemId);
                }
                else if (this.dgvMovePhotoList.Columns[e.ColumnIndex].Name == "RegainMove")
                {
                    //重新搬家
                    int itemId = DataConvert.ToInt(this.dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemId"].Value);
                    string itemName = DataConvert.ToString(this.dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemName"].Value);
                    IDictionary<int, string> itemIdToNames = new Dictionary<int, string>();
                    itemIdToNames.Add(itemId, itemName);
                    // A retry goes through the same checks and confirmation as a full move, but
                    // for this single item.
                    this.StartMovePic(itemIdToNames);
                }
            }
        }

        private void PicMoveView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // During a move, answering No cancels the close. Yes stops the animation timer, which
            // exists because only StartMoving disables btnClose.
            if (!btnClose.Enabled)
            {
                DialogResult dr = XtraMessageBox.Show("当前正在进行图片搬家，关闭窗体后，将会停止图片搬家。是否确定要关闭窗体？", "重要提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dr == DialogResult.Yes)
                {
                    timer.Stop();
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Runs on every close that is not cancelled: it stops the presenter's move and resets
            // the progress bar, the animated text and the intro text.
            this.PicMovePresenter.StopMove();
            this.renrafenProgressBar.Initial("", 10, 0);
            this.lblShowText.Text = "";
            lblIntroduceInfo.Text = "图片搬家将会把存储在其他网站的图片复制到相册中,同时系统会把商品详情中的图片链接替换成相册地址";
        }

        /// <summary>
        /// Each field is set to null before its bitmap is disposed, so later grid updates through
        /// GetImage get null and not a disposed image.
        /// </summary>
        public void DisposeImg()
        {
            Bitmap _temp = this._waitingImg;
            this._waitingImg = null;
            if (_temp != null)
            {
                _temp.Dispose();
            }

            _temp = this._partialFailed;
            this._partialFailed = null;
            if (_temp != null)
            {
                _temp.Dispose();
            }

            _temp = this._allSuccessImg;
            this._allSuccessImg = null;
            if (_temp != null)
            {
                _temp.Dispose();
            }

            _temp = this._movingImg;
            this._movingImg = null;
            if (_temp != null)
            {
                _temp.Dispose();
            }
        }
        /// <summary>
        /// 重新编排可见行的行号
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Hidden rows get no number and do not use one up: visible, hidden, visible rows are
            // numbered "1", blank, "2".
            int num = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible)
                {
                    dgvGrid.Rows[i].HeaderCell.Value = num.ToString();
                    num++;
                }
            }
        }

        private void PicMoveView_Load(object sender, EventArgs e)
        {
        }

        private void PicMoveView_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void PicMoveView_SizeChanged(object sender, EventArgs e)
        {
            // On minimize, calls ToggleDesktop on the Windows Shell.Application COM object through
            // late binding, which switches the show-desktop state.
            if (this.WindowState == FormWindowState.Minimized)
            {
                Type shellType = Type.GetTypeFromProgID("Shell.Application");
                object shellObj = Activator.CreateInstance(shellType);
                shellType.InvokeMember("ToggleDesktop",
                System.Reflection.BindingFlags.InvokeMethod, null, shellObj, null);
            }
        }

        /// <summary>
        /// Passes the task text and range straight to the progress bar; SetCurrentProgress then
        /// moves it within that range.
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
        }

        private delegate void FirePhotoMoveFinishedDel();
        private void FirePhotoMoveFinishedSafe()
        {
            // When called from another thread, the work is run on the UI thread that owns
            // ToolServer.InvokeLabel. Invoke waits until the handlers have finished.
            if ((ToolServer.InvokeLabel.InvokeRequired))
            {
                FirePhotoMoveFinishedDel dle = new FirePhotoMoveFinishedDel(this.PhotoMoveFinish);
                ToolServer.InvokeLabel.Invoke(dle);
                return;
            }
            this.PhotoMoveFinish();
        }

        private void PhotoMoveFinish()
        {
            // With no subscribers the event is not raised.
            if (this.PhotoMoveFinished != null)
            {
                this.PhotoMoveFinished();
            }
        }

        public event PhotoMoveFinished PhotoMoveFinished;

        private void cbxOpeStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The two panels sit at almost the same spot in the group box, so exactly one is
            // shown. Choosing Weibo reloads the five saved pairs from the settings and overwrites
            // whatever is in the boxes.
            if (cbxOpeStyle.SelectedValue.ToString() == "1")
            {
                plTaoBao.Visible = true;
                plweibozy.Visible = false;
            }
            else
            {
                plTaoBao.Visible = false;
                plweibozy.Visible = true;
                txtWeiboUserName1.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "WeiboUserName1", "");
                txtWeiboToken1.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "WeiboUserToken1", "");

                txtWeiboUserName2.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "WeiboUserName2", "");
                txtWeiboToken2.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "WeiboUserToken2", "");

                txtWeiboUserName3.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "WeiboUserName3", "");
                txtWeiboToken3.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "WeiboUserToken3", "");

                txtWeiboUserName4.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "WeiboUserName4", "");
                txtWeiboToken4.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "WeiboUserToken4", "");

                txtWeiboUserName5.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "WeiboUserName5", "");
                txtWeiboToken5.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "WeiboUserToken5", "");
            }
        }

        private void lkSignUpWeibo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the Weibo sign-up page with the system's default handler.
            System.Diagnostics.Process.Start("http://weibo.com/signup/signup.php");
        }

        private void btnGetToken_Click(object sender, EventArgs e)
        {
            // Opens the Weibo OAuth2 authorize page asking for a code. CheckWeiboInfo accepts
            // either a bare 32-character code or text that has the code after '='.
            string tokenUrl = "https://api.weibo.com/oauth2/authorize?client_id=YOUR_WEIBO_APP_KEY&response_type=code&redirect_uri=http://www.vendor.example&forcelogin=true";
            UrlUtil.OpenUrlUseDefaultBrowser(tokenUrl);
        }

        private void lkGetToken_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the help page on obtaining an authorization code in the default browser.
            string tokenHelpUrl = "http://www.vendor.example/help/3944.html";
            UrlUtil.OpenUrlUseDefaultBrowser(tokenHelpUrl);
        }
    }
}
