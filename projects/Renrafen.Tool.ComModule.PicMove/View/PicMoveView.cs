/*
 * Runs the modal picture-moving window: a grid lists the items whose pictures are to be moved, two
 * combo boxes pick the destination space type and category, and buttons start a move, refresh
 * categories or create one. User actions become calls on the IPicMovePresenter held in
 * PicMovePresenter, and results come back through this view's methods such as ShowPicMoveItems,
 * RefreshMoveInfo, SetPicCategoryInfo and ShowMovedInfo. The hidden ItemId cell is the key by
 * which grid rows are found, refreshed and removed. btnClose.Enabled doubles as the in-progress
 * flag: StartMoving clears it, ShowMovedInfo sets it again, and the grid click and closing
 * handlers read it. PicMovePresenter must be assigned before any handler that uses it runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.PicMove.IView;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.Tool.ComModule.PicMove.Presenter;
using DevExpress.XtraEditors;
using Renrafen.Tool.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Controls;

namespace Renrafen.Tool.ComModule.PicMove.View
{
    /// <summary>
    /// The presenter is attached from outside through PicMovePresenter, so the form depends on that
    /// assignment for every button, link, combo and grid action.
    /// </summary>
    internal class PicMoveView : DevExpress.XtraEditors.XtraForm, IPicMoveView, IViewBase
    {
        #region 图片搬家已完成事件

        /// <summary>
        /// 图片搬家已完成委托
        /// </summary>
        private delegate void FirePhotoMoveFinishedDel();

        /// <summary>
        /// 图片搬家已完成事件指针
        /// </summary>
        private IPresenter.PhotoMoveFinished _photoMoveFinished;

        /// <summary>
        /// 图片搬家已完成事件
        /// </summary>
        /// eventHandler;图片搬家已完成事件处理函数
        public event IPresenter.PhotoMoveFinished PhotoMoveFinished
        {
            // The accessors only combine or remove handlers on the backing field, so handlers run
            // in subscription order and a handler added twice runs twice.
            add
            {
                _photoMoveFinished += value;
            }
            remove
            {
                _photoMoveFinished -= value;
            }

        }

        /// <summary>
        /// 安全触发图片搬家已完成事件方法
        /// </summary>
        private void FirePhotoMoveFinishedSafe()
        {

            // From a worker thread, Control.Invoke runs PhotoMoveFinish synchronously on the
            // label's UI thread, so subscribers may touch controls; on the UI thread it is called
            // directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FirePhotoMoveFinishedDel firePhotoMoveFinished = new FirePhotoMoveFinishedDel(PhotoMoveFinish);
                ToolServer.InvokeLabel.Invoke(firePhotoMoveFinished);
            }
            else
            {
                PhotoMoveFinish();
            }
        }


        /// <summary>
        /// 触发图片搬家已完成事件方法
        /// </summary>
        private void PhotoMoveFinish()
        {
            // Invoking a null delegate would throw NullReferenceException, so raising is skipped
            // while nobody has subscribed.
            if (_photoMoveFinished != null)
            {
                _photoMoveFinished();
            }
        }
        #endregion

        #region 界面控件
        private DevExpress.XtraEditors.LabelControl lblSpaceUsedInfo;
        private DevExpress.XtraEditors.SimpleButton btnMove;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private System.Windows.Forms.LinkLabel lnkCanBuyNewSpace;
        /// <summary>
        /// One row per item; cells are addressed by the column names MoveState, ItemId, Remove,
        /// Modify, RegainMove, ItemName and MovedMsg, so renaming a column breaks every lookup in
        /// this class.
        /// </summary>
        private RenrafenDataGridViewWithCheckBox dgvMovePhotoList;
        private System.Windows.Forms.GroupBox myGroupBox1;
        private DevExpress.XtraEditors.LabelControl lblIntroduceInfo;
        private DevExpress.XtraEditors.LabelControl lblMoveFinish;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private System.Windows.Forms.ComboBox cobPicCategories;
        private System.Windows.Forms.ComboBox cobSpaceType;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.SimpleButton btnReMoveAndClear;
        /// <summary>
        /// Copied into PicMoveViewEntity.AutoClearFailPic; when checked, StartMovePic requires a
        /// confirmation before the presenter is called.
        /// </summary>
        private System.Windows.Forms.CheckBox chkAutoClear;
        /// <summary>
        /// Shown and read only for the PicMove_PaipaiSpace type, where it becomes
        /// PicMoveViewEntity.AutoNext.
        /// </summary>
        private System.Windows.Forms.CheckBox chkboxAutoNext;
        private DevExpress.XtraEditors.SimpleButton btnCrtCategory;
        private System.Windows.Forms.TextBox txtCategoryName;
        /// <summary>
        /// Prefix text paired with chkboxAutoNext for PicMove_PaipaiSpace; SetPicCategoryInfo loads
        /// it from the user config key QianZui and StartMovePic sends it trimmed.
        /// </summary>
        private System.Windows.Forms.TextBox txtCategoryQianZui;
        private System.Windows.Forms.CheckBox chkMoveWeiboPic;
        private RenrafenProgressBar renrafenProgressBar;
        private System.Windows.Forms.DataGridViewImageColumn MoveState;
        /// <summary>
        /// Hidden column holding each row's item id, the value every row lookup compares against
        /// after DataConvert.ToInt.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemId;
        private System.Windows.Forms.DataGridViewLinkColumn Remove;
        private System.Windows.Forms.DataGridViewLinkColumn Modify;
        private System.Windows.Forms.DataGridViewLinkColumn RegainMove;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn MovedMsg;
        /// <summary>
        /// Label animated by timer_Tick while a move runs and blanked again when the form closes.
        /// </summary>
        private System.Windows.Forms.Label lblShowText;
        #endregion

        #region 成员变量
        /// <summary>
        /// 图片搬家Presenter
        /// </summary>
        private IPresenter.IPicMovePresenter _picMovePresenter;
        /// <summary>
        /// 图片搬家Presenter
        /// </summary>
        public IPresenter.IPicMovePresenter PicMovePresenter
        {
            // Plain accessor with no null check; handlers call through it directly.
            get { return _picMovePresenter; }
            set { _picMovePresenter = value; }
        }

     

        /// <summary>
        /// 是否需要付费
        /// </summary>
        private bool _needPay = true;

        /// <summary>
        /// 全部搬家成功的图片
        /// </summary>
        private Bitmap _allSuccessImg = null;

        /// <summary>
        /// 正在搬家的图片
        /// </summary>
        private Bitmap _movingImg = null;

        /// <summary>
        /// 部分搬家失败的图片
        /// </summary>
        private Bitmap _partialFailed = null;

        /// <summary>
        /// 为此搬家的图片
        /// </summary>
        private Bitmap _waitingImg = null;

        /// <summary>
        /// 自控加载，防止重复加载下拉框中的数据导致界面卡死
        /// </summary>
        private bool _flag = false;

        /// <summary>
        ///等待用户点击‘搬家’按钮后，启动该时钟 
        /// </summary>
        private Timer timer=null;

        /// <summary>
        /// 进度条进度
        /// </summary>
        private int progressCount = 0;

        /// <summary>
        /// 进度条显示的信息 #2013-3-18#
        /// </summary>
        private string progessInfo = "正在进行图片搬家，可能需要花费较长时间，请耐心等候";

        /// <summary>
        /// Designer添加的组件集
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion



        #region 构造函数
        /// <summary>
        /// 图片搬家界面构造函数
        /// </summary>
        public PicMoveView()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // The icon is applied again in ShowDialogView before each showing.
            this.Icon = ToolServer.ToolBoxIcon;
            // Only clears the grid's selection so no row starts highlighted.
            InitialColumns();

            _needPay = true;
            string autoClear = ToolServer.ConfigData.GetUserConfig("AppConfig", "PicMove", "IsMoveWeiboPic", "false");
            this.chkMoveWeiboPic.Checked = true;
            #region 加载图片
            // The four status bitmaps are loaded once; GetImage hands these same instances to grid
            // cells, and DisposeImg releases them.
            _allSuccessImg = Renrafen.Tool.ComModule.PicMove.ViewEntity.PicMoveResource.树_完成;
            _movingImg=Renrafen.Tool.ComModule.PicMove.ViewEntity.PicMoveResource.loading_16;
            _partialFailed=Renrafen.Tool.ComModule.PicMove.ViewEntity.PicMoveResource.树_失败;
            _waitingImg=Renrafen.Tool.ComModule.PicMove.ViewEntity.PicMoveResource.起始页_等待;
            #endregion
        }
        #endregion

        #region 初始化DataGridView中的列
        /// <summary>
        /// 初始化DataGridView中的列集合
        /// </summary>
        private void InitialColumns()
        {
            this.dgvMovePhotoList.ClearSelection();
        }
        #endregion

        #region 初始化图片搬家界面
        /// <summary>
        /// 初始化图片搬家界面
        /// </summary>
        /// <param name="picSpaceTypes">图片空间集合</param>
        public void InitailView(IList<Bean> picSpaceTypes)
        {
            // Blanks the result column of every existing row so results of an earlier run are not
            // shown when the window is set up again.
            foreach (DataGridViewRow dgvRow in this.dgvMovePhotoList.Rows)
            {
                dgvRow.Cells["MovedMsg"].Value = string.Empty;
            }
            this.lblMoveFinish.Text = string.Empty;
            this.btnMove.Text = "立即搬家";
            this.btnMove.Enabled = true;
            this.btnClose.Enabled = true;
            this.cobSpaceType.Enabled = true;
            this.cobPicCategories.Enabled = true;
            //加载图片空间类型下拉框
            this._flag = false;
            // _flag is false while DataSource is replaced because rebinding moves the selection
            // and raises SelectedIndexChanged; cobSpaceType_SelectedIndexChanged ignores those
            // events, so the presenter is not asked for categories during binding.
            this.cobSpaceType.DataSource = picSpaceTypes;
            this.cobSpaceType.DisplayMember = "Name";
            this.cobSpaceType.ValueMember = "Value";
            // From here on, user changes of the space type reach the presenter.
            this._flag = true;
            // Stays hidden until SetPicCategoryInfo receives a non-empty CanBuyNewSpace text.
            this.lnkCanBuyNewSpace.Visible = false;

        }

        /// <summary>
        /// 显示图片空间类型及存储分类
        /// </summary>
        /// <param name="picCategoryInfo">图片搬家实体</param>
        public void SetPicCategoryInfo(PicSpaceInfoViewEntity picCategoryInfo)
        {
            // A null entity leaves every control as it was.
            if (picCategoryInfo != null)
            {

                //拍拍图片空间
                if (picCategoryInfo.PicSpaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace)
                {
                    // Only for PicMove_PaipaiSpace are the auto-next checkbox and prefix box shown
                    // and the create-category button hidden.
                    this.chkboxAutoNext.Visible = true;
                    this.btnCrtCategory.Visible = false;
                    this.txtCategoryQianZui.Visible = true;

                    // Lays the checkbox 10 pixels right of btnUpdate and the prefix box right
                    // after the checkbox; with the designer values (btnUpdate at X 303, width 50)
                    // the checkbox moves to X 363, and with its width of 246 the prefix box to X
                    // 609.
                    this.chkboxAutoNext.Left = this.btnUpdate.Location.X + this.btnUpdate.Width + 10;
                    this.txtCategoryQianZui.Left = this.chkboxAutoNext.Location.X + this.chkboxAutoNext.Width;
                    //为相册前缀赋值
                    this.txtCategoryQianZui.Text = ToolServer.ConfigData.GetUserConfig("AppConfig","SpaceCategary",
                                                                "QianZui", "网店相册");
                 
                }
                // Binding replaces any earlier category items; Count is read from PicCategories
                // just below, so the entity must carry a list here, even an empty one.
                this.cobPicCategories.DataSource = picCategoryInfo.PicCategories;
                this.cobPicCategories.DisplayMember = "Name";
                this.cobPicCategories.ValueMember = "Value";
                // An empty list leaves index -1, so SelectedValue is null and StartMovePic later
                // refuses to move; otherwise the first category is selected and refresh is
                // enabled.
                if (picCategoryInfo.PicCategories.Count <= 0)
                {
                    this.cobPicCategories.SelectedIndex = -1;
                }
                else
                {
                    this.cobPicCategories.SelectedIndex = 0;
                    this.btnUpdate.Enabled = true;
                }
                //设置介绍信息lblIntroduceInfo
                this.lblIntroduceInfo.Text = picCategoryInfo.IntroduceInfo;
                //设置是否需要显示“马上升级空间容量”超链接lnkCanBuyNewSpace
                if (!string.IsNullOrEmpty(picCategoryInfo.CanBuyNewSpace))
                {
                    // The link is only made visible here; InitailView is where it is hidden again.
                    this.lnkCanBuyNewSpace.Visible = true;
                }
                this.lnkCanBuyNewSpace.Text = picCategoryInfo.CanBuyNewSpace;
                //设置是否需要显示图片空间已使用信息
                if (string.IsNullOrEmpty(picCategoryInfo.SpaceUsedInfo))
                {
                    // An empty usage text hides the label; the text is assigned either way.
                    this.lblSpaceUsedInfo.Visible = false;
                }
                this.lblSpaceUsedInfo.Text = picCategoryInfo.SpaceUsedInfo;
            }
        }
        #endregion

        #region 重现加载搬家商品列表
        /// <summary>
        /// 重现加载搬家商品列表
        /// </summary>
        /// <param name="picMoveItems">搬家商品列表</param>
        public void ShowPicMoveItems(IList<PicMoveItemViewEntity> picMoveItems)
        {
            // A null list leaves the grid untouched rather than clearing it.
            if (picMoveItems == null)
            {
                return;
            }
            //清空商品列表
            if(this.dgvMovePhotoList.Rows.Count>0)
            {
                DataGridViewRow dataGridViewRow = null;
                // Removing row 0 shifts the rest up, so the index is stepped back after each
                // removal and stays at 0 until Count reaches 0. With 3 rows: remove at 0, then 0
                // again, then 0 again, and the loop ends with Count 0; each removed row is
                // disposed.
                for (int row = 0; row < this.dgvMovePhotoList.Rows.Count; row++)
                {
                    dataGridViewRow = this.dgvMovePhotoList.Rows[row];
                    this.dgvMovePhotoList.Rows.Remove(dataGridViewRow);
                    dataGridViewRow.Dispose();
                    row--;
                }
                this.dgvMovePhotoList.Rows.Clear();
            }
            //根据数据集合大小重新生成新的商品列表数据集
            for (int index = 0; index < picMoveItems.Count; index++)
            {
                // The grid is empty at this point, so each added row gets the same index as its
                // list entry, which the indexed cell writes below depend on.
                this.dgvMovePhotoList.Rows.Add();
                this.dgvMovePhotoList.Rows[index].Cells["ItemId"].Value = picMoveItems[index].ItemId;
                // The state enum selects one of the four shared bitmaps; a state GetImage does not
                // map shows no image.
                this.dgvMovePhotoList.Rows[index].Cells["MoveState"].Value = GetImage(picMoveItems[index].MoveState, _allSuccessImg, _movingImg, _partialFailed, _waitingImg);
                this.dgvMovePhotoList.Rows[index].Cells["Remove"].Value = picMoveItems[index].RemoveText;
                this.dgvMovePhotoList.Rows[index].Cells["Modify"].Value = picMoveItems[index].ModifyText;
                this.dgvMovePhotoList.Rows[index].Cells["RegainMove"].Value = picMoveItems[index].RegainMoveText;
                this.dgvMovePhotoList.Rows[index].Cells["ItemName"].Value = picMoveItems[index].ItemName;
                this.dgvMovePhotoList.Rows[index].Cells["MovedMsg"].Value = picMoveItems[index].MovedMsg;
            }
            //排序
            SortGridRowHeaderIndex(this.dgvMovePhotoList);

        }
        #endregion

        #region 刷新商品搬家信息列表中的某一行
        /// <summary>
        /// 刷新商品搬家信息列表中的某一行
        /// </summary>
        /// <param name="picMoveItem"></param>
        public void RefreshMoveInfo(PicMoveItemViewEntity picMoveItem)
        {
            // A null entity is ignored.
            if (picMoveItem == null)
            {
                return;
            }
            foreach (DataGridViewRow dataGridViewRow in dgvMovePhotoList.Rows)
            {
                // Rows are matched by converting the hidden ItemId cell to int; only the first
                // matching row is updated and the loop then stops, so an unknown id changes
                // nothing.
                if (DataConvert.ToInt(dataGridViewRow.Cells["ItemId"].Value) == picMoveItem.ItemId)
                {
                    dataGridViewRow.Cells["MoveState"].Value = GetImage(picMoveItem.MoveState, _allSuccessImg, _movingImg, _partialFailed, _waitingImg);
                    dataGridViewRow.Cells["Remove"].Value = picMoveItem.RemoveText;
                    dataGridViewRow.Cells["Modify"].Value = picMoveItem.ModifyText;
                    dataGridViewRow.Cells["RegainMove"].Value = picMoveItem.RegainMoveText;
                    dataGridViewRow.Cells["ItemName"].Value = picMoveItem.ItemName;
                    dataGridViewRow.Cells["MovedMsg"].Value = picMoveItem.MovedMsg;
                    break;
                }
            }
        }
        #endregion

        #region 移除一件商品的搬家信息
        /// <summary>
        /// 移除一件商品的搬家信息
        /// </summary>
        /// <param name="itemId">商品编号</param>
        public void RemovePicMoveItem(int itemId)
        {
            for (int index = 0; index < this.dgvMovePhotoList.Rows.Count; index++)
            {
                // Only the first row with that id is removed, after which the row headers are
                // renumbered so the visible numbering stays 1 to n without gaps.
                if (DataConvert.ToInt(this.dgvMovePhotoList.Rows[index].Cells["ItemId"].Value) == itemId)
                {
                    this.dgvMovePhotoList.Rows.RemoveAt(index);
                    index--;
                    SortGridRowHeaderIndex(this.dgvMovePhotoList);
                    break;
                }
            }
        }
        #endregion

        #region 显示搬家完成信息
        /// <summary>
        /// 显示搬家完成信息
        /// </summary>
        /// <param name="succeeded">搬家是否已全部完成</param>
        /// <param name="spaceUsedInfo">图片空间已使用信息</param>
        /// <param name="movedInfo">搬家完成信息</param>
        public void ShowMovedInfo(bool succeeded, string movedInfo, string spaceUsedInfo)
        {
            // Undoes what StartMoving disabled; enabling btnClose again ends the in-progress state
            // that FormClosing and the grid click handler check.
            this.lblSpaceUsedInfo.Text = spaceUsedInfo;
            this.btnMove.Enabled = true;
            this.btnClose.Enabled = true;
            this.lblMoveFinish.Text = movedInfo;
            this.cobPicCategories.Enabled = true;
            this.cobSpaceType.Enabled = true;
            this.chkAutoClear.Enabled = true;
            this.chkboxAutoNext.Enabled = true;
            this.btnUpdate.Enabled = true;
            this.txtCategoryQianZui.Enabled = true;
            // Success shows the message in blue with the normal start caption; otherwise red text
            // and the retry caption invite another run.
            if (succeeded)
            {
                this.lblMoveFinish.ForeColor=Color.Blue;
                this.btnMove.Text = "立即搬家";
            }
            else
            {
                this.lblMoveFinish.ForeColor=Color.Red;
                this.btnMove.Text = "重新搬家";
            }
            // Stops the text animation timer made by the latest StartMoving call, leaving the last
            // frame on the label.
            timer.Enabled=false;
            #region 刷新界面

            // Collects the id of every row still in the grid and asks the presenter to reload
            // their pictures for the current space type; the returned count decides whether the
            // window stays open.
            IList<int> itemIds = new List<int>();
            //获取当前界面所有商品编号
            foreach (DataGridViewRow dgvRow in dgvMovePhotoList.Rows)
            {
                itemIds.Add(DataConvert.ToInt(dgvRow.Cells["ItemId"].Value));
            }
            //获取当前图片空间类型
            PicMoveViewEntity.PicSpaceTypeEnum spaceType = GetPicSpaceTypeEnum();
            int itemNumber = PicMovePresenter.GetItemsPics(itemIds, spaceType);
            //获取商品个数为0的情况下，关闭搬家界面
            if (itemNumber == 0)
            {
                // With no items left there is nothing to move, so the window closes; btnClose is
                // already enabled, so FormClosing asks no question.
                this.Close();
            }
            #endregion
        }
        #endregion

        #region 设置选中的空间类型
        /// <summary>
        /// 设置选中的空间类型
        /// </summary>
        /// <param name="spaceType">空间类型</param>
        /// <param name="sysId">平台类型</param>
        public void SetSelectedSpaceType(PicMoveViewEntity.PicSpaceTypeEnum spaceType,int sysId)
        {

            // Clearing the selection first makes the later SelectedValue assignment a real index
            // change, so SelectedIndexChanged fires even when the same type is chosen again.
            this.cobSpaceType.SelectedIndex = -1;
            // For sysId 1 only the intro text changes, and only for the two space types tested;
            // for sysId 2 the presenter is told of the type directly.
            if (sysId == 1)
            {
                if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_YupooSpace)
                {
                    this.lblIntroduceInfo.Text = "图片搬家将会把商品描述中的图片复制到又拍图片空间中,同时把图片链接地址替换成又拍图片空间地址。";
                }
                else if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_ZcmSpace)
                {
                    this.lblIntroduceInfo.Text = "图片搬家将会把商品描述中的图片复制到招财猫图片空间中,同时把图片链接地址替换成招财猫图片空间地址。";
                }
            }
            if (sysId == 2)
            {
                PicMovePresenter.OnSelectedPicSpaceType(spaceType);          
            }
            // Items are matched on the enum's integer in string form; a type whose value is 3
            // selects the item whose Value is "3", and with no match the index stays at -1.
            this.cobSpaceType.SelectedValue = ((int)spaceType).ToString();
            // A single item is always selected; with several, the first item is the fallback when
            // nothing matched.
            if (this.cobSpaceType.Items.Count == 1)
            {
                this.cobSpaceType.SelectedIndex = 0;
            }
            else
            {

                if (this.cobSpaceType.SelectedIndex < 0 && this.cobSpaceType.Items.Count > 0)
                {
                    this.cobSpaceType.SelectedIndex = 0;
                }
            }
        }
        #endregion

        #region 设置选中的图片分类
        /// <summary>
        /// 设置选中的图片分类
        /// </summary>
        /// <param name="categaryId">图片空间分类</param>
        public void SetSelectedSpaceCategary(string categaryId)
        {
            // An id that matches no item falls back to the first category when the list has any;
            // an empty list keeps index -1.
            this.cobPicCategories.SelectedValue = categaryId;
            if (this.cobPicCategories.SelectedIndex < 0)
            {
                if (this.cobPicCategories.Items.Count > 0)
                {
                    this.cobPicCategories.SelectedIndex = 0;
                }
            }


        }

        #endregion

        #region 开始搬家

        /// <summary>
        /// 开始搬家
        /// </summary>
        public void StartMoving()
        {
            // Locks every input that could change the destination or close the window; btnClose
            // being disabled is the in-progress marker read by the grid click and closing
            // handlers.
            this.btnMove.Text = "正在搬家";
            this.btnMove.Enabled = false;
            this.btnClose.Enabled = false;
            this.cobPicCategories.Enabled = false;
            this.cobSpaceType.Enabled = false;
            this.chkAutoClear.Enabled = false;
            this.chkboxAutoNext.Enabled = false;
            this.lblMoveFinish.Text = "";
            this.txtCategoryQianZui.Enabled = false;
            //开始时钟
            timer = new Timer();
            // A new Windows Forms timer is made for each run; its Tick runs on the UI thread every
            // 200 ms, so one full animation cycle of 15 ticks takes 3 seconds.
            timer.Interval = 200;//每200毫秒触发一次时钟
            timer.Tick += new EventHandler(timer_Tick);
            timer.Enabled = true;
        }
        #endregion

        #region 控制进度条显示方式。循环显示
        /// <summary>
        /// 控制进度条显示方式。循环显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // progressCount cycles through 0 to 14 and the label shows that many '>' after the
            // fixed text. At count 3 the text ends in three '>' and the count becomes 4; after 14
            // the next tick wraps to 0 and shows none.
            if (progressCount >= 15)
            {
                progressCount = 0;
            }
            string progress = string.Empty;
            for (int i = 0; i < progressCount; i++)
            {
                progress += ">";
            }
            progressCount++;
            this.lblShowText.Text = progessInfo + progress;
            this.lblShowText.ForeColor = Color.Blue;

        }

        #endregion


        #region 界面公开

        /// <summary>
        /// 界面公开方法
        /// </summary>
        public void ShowDialogView()
        {
            // Re-applies the icon and shows the form modally; the call returns only after the
            // window closes.
            this.Icon = ToolServer.ToolBoxIcon;
            this.ShowDialog();
        }
        #endregion

        #region 显示图片状态
        /// <summary>
        /// 显示图片状态
        /// </summary>
        /// <param name="MoveState">图片状态枚举</param>
        /// <returns>图片状态对应的图片</returns>
        private Bitmap GetImage(PicMoveItemViewEntity.MoveStateEnum MoveState, Bitmap allSuccessImg, Bitmap movingImg, Bitmap partialFailed, Bitmap waitingImg)
        {
            // Maps the four known states to the bitmaps passed in; any other state returns null,
            // leaving the cell without an image.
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
            else return null;
        }
        #endregion

        #region 关闭窗体
        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which stops the presenter and resets the controls.
            this.Close();
        }
        #endregion

        #region 开始创建分类相册

        /// <summary>
        /// 开始创建分类相册
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCrtCategory_Click(object sender, EventArgs e)
        {
            // The button works as a two-step toggle keyed on its trimmed caption: the first click
            // reveals txtCategoryName and switches to the confirm caption, the second validates
            // and creates. Changing either caption string breaks the toggle.
            if (this.btnCrtCategory.Text.Trim() == "新建")
            {
                this.txtCategoryName.Visible = true;
                this.btnCrtCategory.Text = "确认";
                this.chkboxAutoNext.Left = txtCategoryName.Location.X + txtCategoryName.Width+10;
            }
            else if(this.btnCrtCategory.Text.Trim() == "确认")
            {
                // Creation needs at least one row in the grid and a non-empty name; either failure
                // shows a message and keeps the confirm step open.
                if (this.dgvMovePhotoList.Rows.Count < 1)
                {
                    XtraMessageBox.Show("请勾选图片商品");
                    return;
                }
                if (string.IsNullOrEmpty(txtCategoryName.Text))
                {
                    XtraMessageBox.Show("请输入要创建的分类名");
                    return;
                }
                string categoryName = this.txtCategoryName.Text.ToString();
                string categoryId = string.Empty;
                // CrtCategory reports success and passes the new category id back through the out
                // parameter.
                bool rst = PicMovePresenter.CrtCategory(categoryName, out categoryId);
                if (rst)
                {
                    XtraMessageBox.Show("分类相册创建成功", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // After success the category list is reloaded for the current space type and
                    // then the new id is selected, which relies on the reloaded list containing
                    // it; the button then returns to its first step.
                    PicMoveViewEntity.PicSpaceTypeEnum spaceType = GetPicSpaceTypeEnum();
                    PicMovePresenter.OnRefreshPicCategories(spaceType);
                    this.cobPicCategories.SelectedValue = categoryId;
                    this.btnCrtCategory.Text = "新建";
                    this.txtCategoryName.Visible = false;
                    this.chkboxAutoNext.Left = this.btnCrtCategory.Location.X + this.btnCrtCategory.Width + 10;
                }
                else
                {
                    XtraMessageBox.Show("创建异常,请重新创建", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        #endregion

        #region 开始商品搬家
        /// <summary>
        /// 开始商品搬家
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnMove_Click(object sender, EventArgs e)
        {
            // Gathers every grid row as id to name; Dictionary.Add throws ArgumentException if two
            // rows share an id.
            IDictionary<int, string> itemIdToNames = new Dictionary<int, string>();
            foreach (DataGridViewRow dataGridViewRow in dgvMovePhotoList.Rows)
            {
                itemIdToNames.Add(DataConvert.ToInt(dataGridViewRow.Cells["ItemId"].Value), DataConvert.ToString(dataGridViewRow.Cells["ItemName"].Value));
            }
            StartMovePic(itemIdToNames);
            return;
        }

        /// <summary>
        /// 开始搬家图片
        /// </summary>
        /// <param name="itemIdToNames">要搬家的商品</param>
        private void StartMovePic(IDictionary<int, string> itemIdToNames)
        {
            // The IsMoveWeiboPic setting is saved before any validation, so it is stored even when
            // the move is refused.
            string chkMoveWeiboPicChecked = DataConvert.ToString(this.chkMoveWeiboPic.Checked);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PicMove", "IsMoveWeiboPic", chkMoveWeiboPicChecked);
            if (itemIdToNames == null || itemIdToNames.Count <= 0)
            {
                XtraMessageBox.Show("没有商品需要搬家");
                return;
            }
            // The space type is read before the null check; GetPicSpaceTypeEnum would give 4 for
            // no selection, but the check below still stops the move.
            PicMoveViewEntity.PicSpaceTypeEnum spaceType = GetPicSpaceTypeEnum();
            if (cobSpaceType.SelectedValue == null)
            {
                XtraMessageBox.Show("请选择保存到的图片空间");
                return;
            }
            // A missing category, or a selected value equal to either of the two fixed strings
            // tested, stops the move.
            if (cobPicCategories.SelectedValue == null || cobPicCategories.SelectedValue.Equals("又拍未登陆") || cobPicCategories.SelectedValue.Equals("招财猫未登陆"))
            {
                XtraMessageBox.Show("请选择存放分类");
                return;
            }
            bool autoClear = this.chkAutoClear.Checked;
            #region 构造搬家相关的参数
            PicMoveViewEntity picMoveViewEntity = new PicMoveViewEntity();

            // Only PicMove_PaipaiSpace carries the auto-next flag, the whole bound category list
            // and the trimmed prefix; other types leave those fields at their defaults.
            if (spaceType == PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace)
            {
                picMoveViewEntity.AutoNext = this.chkboxAutoNext.Checked;
                picMoveViewEntity.PicCategories = cobPicCategories.DataSource as IList<Renrafen.CommonUtil.Bean>;
                picMoveViewEntity.AutoCategoryName = this.txtCategoryQianZui.Text.Trim();
            }
            picMoveViewEntity.PhotoSpaceType = spaceType;
            // SelectedValue cannot be null here because of the check above.
            picMoveViewEntity.PicCategoryId = this.cobPicCategories.SelectedValue.ToString();
            picMoveViewEntity.AutoClearFailPic = autoClear;
            #endregion
            // With auto-clear on, a dialog whose default button is Cancel must be accepted before
            // anything is sent; Cancel returns without calling the presenter.
            if (autoClear)
            {
            DialogResult dialogResultTemp = XtraMessageBox.Show("图片搬家过程中，如果某图片搬家失败，系统将会自动清除该图片。" + Environment.NewLine + "如果您不需要启用该功能，请取消勾选“自动清除搬家失败的图片”后，再进行图片搬家。" + Environment.NewLine + Environment.NewLine + "您确定现在就开始图片搬家吗？", "搬家提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dialogResultTemp == DialogResult.Cancel)
            {
                return;
            }
            }
            // This view changes none of its own controls here; the locked in-progress state comes
            // only from StartMoving.
            PicMovePresenter.OnMoveItemsPics(itemIdToNames, picMoveViewEntity);
        }
        #endregion
        #region 购买新的图片空间

        /// <summary>
        /// 购买新的图片空间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lnkEnlargeSpace_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the current space type so the presenter handles buying more space for that
            // type.
            PicMoveViewEntity.PicSpaceTypeEnum spaceType = GetPicSpaceTypeEnum();
            PicMovePresenter.OnBuyMorePicSpace(spaceType);
        }
        #endregion
        #region 刷新图片分类
        /// <summary>
        /// 刷新图片分类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // With no space type selected there is nothing to refresh.
            if (this.cobSpaceType.SelectedIndex < 0)
            {
                return;
            }
            PicMoveViewEntity.PicSpaceTypeEnum spaceType = GetPicSpaceTypeEnum();
            PicMovePresenter.OnRefreshPicCategories(spaceType);
        }
        #endregion



        #region 获取图片空间类型
        /// <summary>
        /// 获取图片空间类型
        /// </summary>
        /// <returns>图片空间类型</returns>
        private PicMoveViewEntity.PicSpaceTypeEnum GetPicSpaceTypeEnum()
        {
            // Accepts SelectedValue either as a Bean or as a plain value: a Bean whose Value is
            // "2" and a plain "2" both give 2. Zero or a negative result is replaced by 4.
            int value = 0;
            if (cobSpaceType.SelectedValue != null && cobSpaceType.SelectedValue is Bean)
            {
                value = DataConvert.ToInt(((Bean)cobSpaceType.SelectedValue).Value);
            }
            else
            {
                value = DataConvert.ToInt(cobSpaceType.SelectedValue);
            }
            if (value <= 0)
            {
                value = 4;
            }
            // The cast does not check that the number is a defined member of the enum.
            return (PicMoveViewEntity.PicSpaceTypeEnum)value;
        }
        #endregion
        #region 图片空间类型变更事件
        /// <summary>
        /// 图片空间类型变更事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cobSpaceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only on real selections made after binding finished (_flag true), so the
            // rebinding in InitailView never reaches the presenter.
            if (this.cobSpaceType.SelectedIndex >= 0 && cobSpaceType.SelectedValue != null&& this._flag)
            {
                PicMoveViewEntity.PicSpaceTypeEnum spaceType = GetPicSpaceTypeEnum();
                PicMovePresenter.OnSelectedPicSpaceType(spaceType);
            }

        }
        #endregion
        #region 商品搬家列表中的单击事件，可以重新搬家，移除和修改

        /// <summary>
        /// 商品搬家列表中的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMovePhotoList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header clicks (index -1) and every click while a move runs, which the
            // disabled close button signals.
            if (e.RowIndex < 0 || e.ColumnIndex < 0||!this.btnClose.Enabled)
            {
                return;
            }
            #region 移除搬家商品
            // The action is chosen by the clicked column's Name, and the row is identified by its
            // hidden ItemId cell.
            if (this.dgvMovePhotoList.Columns[e.ColumnIndex].Name == "Remove")
            {
                int itemId = DataConvert.ToInt(this.dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemId"].Value);
                // Only the id is passed on; the grid itself is not changed by this handler.
                PicMovePresenter.OnRemoveItem(itemId);
                return;
            }
            #endregion
            #region 重新搬家商品
            // A single-row retry builds a one-entry dictionary and goes through the same
            // validation and confirmation as a full move.
            if (this.dgvMovePhotoList.Columns[e.ColumnIndex].Name == "RegainMove")
            {
                int itemId = DataConvert.ToInt(this.dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemId"].Value);
                string itemname = DataConvert.ToString(this.dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemName"].Value);
                IDictionary<int, string> itemIdToNames = new Dictionary<int, string>();
                itemIdToNames.Add(itemId, itemname);
                StartMovePic(itemIdToNames);
            }
           
            #endregion
            #region 编辑图片

            // Only the id is passed; editing is left to the presenter.
            if (this.dgvMovePhotoList.Columns[e.ColumnIndex].Name == "Modify")
            {
                int itemId = DataConvert.ToInt(this.dgvMovePhotoList.Rows[e.RowIndex].Cells["ItemId"].Value);
                PicMovePresenter.OnModifyItem(itemId);
                return;
            }
            #endregion
        }
        #endregion

        #region 窗体关闭，停止搬家进度
        /// <summary>
        /// 窗体关闭，停止搬家进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PicMoveView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A disabled close button means a move is running; the user must confirm, otherwise
            // e.Cancel keeps the window open and nothing below runs.
            if (!this.btnClose.Enabled)
            {
                DialogResult dialogResult = XtraMessageBox.Show("当前正在进行图片搬家，关闭窗体后，将会停止图片搬家。是否确定要关闭窗体？", "重要提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dialogResult == DialogResult.Yes)
                {
                    // Stops the text animation on a confirmed close.
                    this.timer.Stop();
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }
            // StopMove is called on every close, whether a move was running or not.
            PicMovePresenter.StopMove();

            // Resets controls to their starting state; Close hides rather than disposes a form
            // shown with ShowDialog, so these values carry into the next showing.
            this.renrafenProgressBar.Initial("", 10, 0);
            this.lblShowText.Text = "";
            this.btnCrtCategory.Text = "新建";
            this.txtCategoryName.Visible = false;
            this.chkboxAutoNext.Left = 360;
            this.lblIntroduceInfo.Text = "图片搬家将会把存储在其他网站的图片复制到相册中,同时系统会把商品详情中的图片链接替换成相册地址";
        }
        #endregion

        #region 释放图片
        /// <summary>
        /// 释放界面图片
        /// </summary>
        public void DisposeImg()
        {
            // Each field is copied and set to null before Dispose, so a second call finds nulls
            // and does nothing; call it only once the grid no longer shows these images.
            Bitmap temp = _waitingImg;
            _waitingImg = null;
            //等待的图片
            if (temp != null)
            {
                temp.Dispose();
            }
            //搬家失败的图片
            temp = _partialFailed;
            _partialFailed = null;
            if (temp != null)
            {
                temp.Dispose();
            }

            //图片搬家成功的图片
            temp = _allSuccessImg;
            _allSuccessImg = null;
            if (temp != null)
            {
                temp.Dispose();
            }

            //正在搬家中......的图片
            temp = _movingImg;
            _movingImg = null;
            if (temp != null)
            {
                temp.Dispose();
            }
        }
        #endregion
        #region 给DataGridView添加行号
        /// <summary>
        /// 给DataGridView添加行号
        /// </summary>
        /// <param name="dgvGrid">DataGridView</param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers only visible rows, counting from 1; with rows 0 and 2 visible and row 1
            // hidden, the headers read 1 and 2, and row 1 keeps its old header value.
            int row = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible)
                {
                    dgvGrid.Rows[i].HeaderCell.Value = row.ToString();
                    row++;
                }
            }
        }
        #endregion

        #region 重新搬家并清除失败图片
        /// <summary>
        /// 重新搬家并清除失败图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReMoveAndClear_Click(object sender, EventArgs e)
        {
            // Same collection as btnMove_Click; every row goes through StartMovePic with the
            // current checkbox settings, and a repeated id throws ArgumentException.
            IDictionary<int, string> itemIdToNames = new Dictionary<int, string>();
            foreach (DataGridViewRow dataGridViewRow in dgvMovePhotoList.Rows)
            {
                itemIdToNames.Add(DataConvert.ToInt(dataGridViewRow.Cells["ItemId"].Value), DataConvert.ToString(dataGridViewRow.Cells["ItemName"].Value));
            }
            StartMovePic(itemIdToNames);
        }
        #endregion


        #region 界面加载
        /// <summary>
        /// 界面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PicMoveView_Load(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// 显示/隐藏界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PicMoveView_VisibleChanged(object sender, EventArgs e)
        {
            // Nothing happens when the form becomes visible or hidden.
            if (this.Visible)
            {

            }
        }

        /// <summary>
        /// 界面大小变更事件--最小化时，显示桌面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PicMoveView_SizeChanged(object sender, EventArgs e)
        {
            // On minimize, the Windows Shell.Application COM object is created by ProgID and its
            // ToggleDesktop method is called through late binding, which toggles showing the
            // desktop.
            if (this.WindowState == FormWindowState.Minimized)
            {
                Type shell = Type.GetTypeFromProgID("Shell.Application");
                object shellObj = Activator.CreateInstance(shell);
                shell.InvokeMember("ToggleDesktop", System.Reflection.BindingFlags.InvokeMethod, null, shellObj, null);
            }
        }
        #endregion

        #region 初始化进度条信息
        /// <summary>
        /// 初始化进度条信息
        /// </summary>
        /// <param name="taskInfo">任务信息/初始化进度条时，只能显示一种任务信息，建议初始化时，先简单设置，当获取商品信息后，再用SetCurrentProgress方法初始化</param>
        /// <param name="maxValue">最大值</param>
        /// <param name="minValue">最小值</param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // Passes the values straight to the progress bar; note the order is maximum then
            // minimum.
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置进度条当前值和当前值进度信息
        /// </summary>
        /// <param name="currentValue">进度条当前值</param>
        /// <param name="currentProgressInfo">当前值的描述性信息</param>
        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            // Sets the bar's current value and the text that goes with it.
            this.renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
        }
        #endregion

        #region 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the designer components; the status bitmaps are
            // released separately by DisposeImg.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblSpaceUsedInfo = new DevExpress.XtraEditors.LabelControl();
            this.btnMove = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.lnkCanBuyNewSpace = new System.Windows.Forms.LinkLabel();
            this.dgvMovePhotoList = new RenrafenDataGridViewWithCheckBox();
            this.MoveState = new System.Windows.Forms.DataGridViewImageColumn();
            this.ItemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Remove = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Modify = new System.Windows.Forms.DataGridViewLinkColumn();
            this.RegainMove = new System.Windows.Forms.DataGridViewLinkColumn();
            this.ItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MovedMsg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myGroupBox1 = new System.Windows.Forms.GroupBox();
            this.lblShowText = new System.Windows.Forms.Label();
            this.renrafenProgressBar = new RenrafenProgressBar();
            this.chkMoveWeiboPic = new System.Windows.Forms.CheckBox();
            this.txtCategoryQianZui = new System.Windows.Forms.TextBox();
            this.txtCategoryName = new System.Windows.Forms.TextBox();
            this.chkboxAutoNext = new System.Windows.Forms.CheckBox();
            this.chkAutoClear = new System.Windows.Forms.CheckBox();
            this.btnCrtCategory = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.cobPicCategories = new System.Windows.Forms.ComboBox();
            this.cobSpaceType = new System.Windows.Forms.ComboBox();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.lblIntroduceInfo = new DevExpress.XtraEditors.LabelControl();
            this.lblMoveFinish = new DevExpress.XtraEditors.LabelControl();
            this.btnReMoveAndClear = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMovePhotoList)).BeginInit();
            this.myGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSpaceUsedInfo
            // 
            this.lblSpaceUsedInfo.Location = new System.Drawing.Point(20, 97);
            this.lblSpaceUsedInfo.Name = "lblSpaceUsedInfo";
            this.lblSpaceUsedInfo.Size = new System.Drawing.Size(0, 14);
            this.lblSpaceUsedInfo.TabIndex = 0;
            // 
            // btnMove
            // 
            this.btnMove.Location = new System.Drawing.Point(583, 441);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(75, 23);
            this.btnMove.TabIndex = 4;
            this.btnMove.Text = "立即搬家";
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(664, 439);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lnkCanBuyNewSpace
            // 
            this.lnkCanBuyNewSpace.AutoSize = true;
            this.lnkCanBuyNewSpace.Location = new System.Drawing.Point(472, 97);
            this.lnkCanBuyNewSpace.Name = "lnkCanBuyNewSpace";
            this.lnkCanBuyNewSpace.Size = new System.Drawing.Size(79, 14);
            this.lnkCanBuyNewSpace.TabIndex = 1;
            this.lnkCanBuyNewSpace.TabStop = true;
            this.lnkCanBuyNewSpace.Text = "马上升级空间容量";
            this.lnkCanBuyNewSpace.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEnlargeSpace_LinkClicked);
            // 
            // dgvMovePhotoList
            // 
            this.dgvMovePhotoList.AllowUserToAddRows = false;
            this.dgvMovePhotoList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.dgvMovePhotoList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMovePhotoList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvMovePhotoList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMovePhotoList.CheckBoxColumnVisible = false;
            this.dgvMovePhotoList.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMovePhotoList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMovePhotoList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMovePhotoList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MoveState,
            this.ItemId,
            this.Remove,
            this.Modify,
            this.RegainMove,
            this.ItemName,
            this.MovedMsg});
            this.dgvMovePhotoList.DispalyTotalInfo = true;
            this.dgvMovePhotoList.Location = new System.Drawing.Point(12, 12);
            this.dgvMovePhotoList.Name = "dgvMovePhotoList";
            this.dgvMovePhotoList.ReadOnly = true;
            this.dgvMovePhotoList.RowHeadersWidth = 60;
            this.dgvMovePhotoList.RowTemplate.Height = 18;
            this.dgvMovePhotoList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMovePhotoList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMovePhotoList.Size = new System.Drawing.Size(727, 212);
            this.dgvMovePhotoList.TabIndex = 7;
            this.dgvMovePhotoList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMovePhotoList_CellContentClick);
            // 
            // MoveState
            // 
            this.MoveState.HeaderText = "";
            this.MoveState.Name = "MoveState";
            this.MoveState.ReadOnly = true;
            this.MoveState.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.MoveState.Width = 30;
            // 
            // ItemId
            // 
            this.ItemId.HeaderText = "ItemId";
            this.ItemId.Name = "ItemId";
            this.ItemId.ReadOnly = true;
            this.ItemId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ItemId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ItemId.Visible = false;
            // 
            // Remove
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Remove.DefaultCellStyle = dataGridViewCellStyle3;
            this.Remove.HeaderText = "移除";
            this.Remove.Name = "Remove";
            this.Remove.ReadOnly = true;
            this.Remove.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Remove.Width = 50;
            // 
            // Modify
            // 
            this.Modify.HeaderText = "编辑";
            this.Modify.Name = "Modify";
            this.Modify.ReadOnly = true;
            this.Modify.Width = 50;
            // 
            // RegainMove
            // 
            this.RegainMove.HeaderText = "重新搬家";
            this.RegainMove.Name = "RegainMove";
            this.RegainMove.ReadOnly = true;
            this.RegainMove.Width = 80;
            // 
            // ItemName
            // 
            this.ItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ItemName.HeaderText = "商品名称";
            this.ItemName.Name = "ItemName";
            this.ItemName.ReadOnly = true;
            // 
            // MovedMsg
            // 
            this.MovedMsg.HeaderText = "搬家结果";
            this.MovedMsg.Name = "MovedMsg";
            this.MovedMsg.ReadOnly = true;
            this.MovedMsg.Width = 150;
            // 
            // myGroupBox1
            // 
            this.myGroupBox1.Controls.Add(this.lblShowText);
            this.myGroupBox1.Controls.Add(this.renrafenProgressBar);
            this.myGroupBox1.Controls.Add(this.chkMoveWeiboPic);
            this.myGroupBox1.Controls.Add(this.txtCategoryQianZui);
            this.myGroupBox1.Controls.Add(this.txtCategoryName);
            this.myGroupBox1.Controls.Add(this.chkboxAutoNext);
            this.myGroupBox1.Controls.Add(this.chkAutoClear);
            this.myGroupBox1.Controls.Add(this.btnCrtCategory);
            this.myGroupBox1.Controls.Add(this.btnUpdate);
            this.myGroupBox1.Controls.Add(this.cobPicCategories);
            this.myGroupBox1.Controls.Add(this.cobSpaceType);
            this.myGroupBox1.Controls.Add(this.label2);
            this.myGroupBox1.Controls.Add(this.label1);
            this.myGroupBox1.Controls.Add(this.lblIntroduceInfo);
            this.myGroupBox1.Controls.Add(this.lnkCanBuyNewSpace);
            this.myGroupBox1.Controls.Add(this.lblSpaceUsedInfo);
            this.myGroupBox1.Location = new System.Drawing.Point(12, 230);
            this.myGroupBox1.Name = "myGroupBox1";
            this.myGroupBox1.Size = new System.Drawing.Size(727, 200);
            this.myGroupBox1.TabIndex = 8;
            this.myGroupBox1.TabStop = false;
            this.myGroupBox1.Text = "商品图片管理";
            // 
            // lblShowText
            // 
            this.lblShowText.AutoSize = true;
            this.lblShowText.Location = new System.Drawing.Point(18, 128);
            this.lblShowText.Name = "lblShowText";
            this.lblShowText.Size = new System.Drawing.Size(0, 14);
            this.lblShowText.TabIndex = 17;
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Location = new System.Drawing.Point(6, 122);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(715, 70);
            this.renrafenProgressBar.TabIndex = 16;
            // 
            // chkMoveWeiboPic
            // 
            this.chkMoveWeiboPic.AutoSize = true;
            this.chkMoveWeiboPic.Checked = true;
            this.chkMoveWeiboPic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMoveWeiboPic.ForeColor = System.Drawing.Color.Black;
            this.chkMoveWeiboPic.Location = new System.Drawing.Point(541, 17);
            this.chkMoveWeiboPic.Name = "chkMoveWeiboPic";
            this.chkMoveWeiboPic.Size = new System.Drawing.Size(146, 18);
            this.chkMoveWeiboPic.TabIndex = 14;
            this.chkMoveWeiboPic.Text = "搬家新浪微博地址图片";
            this.chkMoveWeiboPic.UseVisualStyleBackColor = true;
            this.chkMoveWeiboPic.Visible = false;
            // 
            // txtCategoryQianZui
            // 
            this.txtCategoryQianZui.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtCategoryQianZui.Location = new System.Drawing.Point(620, 46);
            this.txtCategoryQianZui.MaxLength = 32;
            this.txtCategoryQianZui.Name = "txtCategoryQianZui";
            this.txtCategoryQianZui.Size = new System.Drawing.Size(101, 20);
            this.txtCategoryQianZui.TabIndex = 13;
            this.txtCategoryQianZui.Text = "网店相册";
            this.txtCategoryQianZui.Visible = false;
            // 
            // txtCategoryName
            // 
            this.txtCategoryName.Location = new System.Drawing.Point(196, 93);
            this.txtCategoryName.Name = "txtCategoryName";
            this.txtCategoryName.Size = new System.Drawing.Size(66, 21);
            this.txtCategoryName.TabIndex = 12;
            this.txtCategoryName.Visible = false;
            // 
            // chkboxAutoNext
            // 
            this.chkboxAutoNext.AutoSize = true;
            this.chkboxAutoNext.Checked = true;
            this.chkboxAutoNext.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkboxAutoNext.ForeColor = System.Drawing.Color.Black;
            this.chkboxAutoNext.Location = new System.Drawing.Point(368, 48);
            this.chkboxAutoNext.Name = "chkboxAutoNext";
            this.chkboxAutoNext.Size = new System.Drawing.Size(246, 18);
            this.chkboxAutoNext.TabIndex = 11;
            this.chkboxAutoNext.Text = "分类满后，自动创建新分类，新分类前缀:";
            this.chkboxAutoNext.UseVisualStyleBackColor = true;
            this.chkboxAutoNext.Visible = false;
            // 
            // chkAutoClear
            // 
            this.chkAutoClear.Checked = true;
            this.chkAutoClear.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoClear.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.chkAutoClear.Location = new System.Drawing.Point(369, 17);
            this.chkAutoClear.Name = "chkAutoClear";
            this.chkAutoClear.Size = new System.Drawing.Size(203, 18);
            this.chkAutoClear.TabIndex = 10;
            this.chkAutoClear.Text = "自动清除搬家失败的图片";
            this.chkAutoClear.UseVisualStyleBackColor = true;
            // 
            // btnCrtCategory
            // 
            this.btnCrtCategory.Location = new System.Drawing.Point(141, 92);
            this.btnCrtCategory.Name = "btnCrtCategory";
            this.btnCrtCategory.Size = new System.Drawing.Size(50, 23);
            this.btnCrtCategory.TabIndex = 9;
            this.btnCrtCategory.Text = "新建";
            this.btnCrtCategory.Visible = false;
            this.btnCrtCategory.Click += new System.EventHandler(this.btnCrtCategory_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(303, 46);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(50, 23);
            this.btnUpdate.TabIndex = 9;
            this.btnUpdate.Text = "刷新";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // cobPicCategories
            // 
            this.cobPicCategories.FormattingEnabled = true;
            this.cobPicCategories.Location = new System.Drawing.Point(125, 45);
            this.cobPicCategories.Name = "cobPicCategories";
            this.cobPicCategories.Size = new System.Drawing.Size(172, 20);
            this.cobPicCategories.TabIndex = 7;
            // 
            // cobSpaceType
            // 
            this.cobSpaceType.FormattingEnabled = true;
            this.cobSpaceType.Location = new System.Drawing.Point(125, 17);
            this.cobSpaceType.Name = "cobSpaceType";
            this.cobSpaceType.Size = new System.Drawing.Size(172, 20);
            this.cobSpaceType.TabIndex = 7;
            this.cobSpaceType.SelectedIndexChanged += new System.EventHandler(this.cobSpaceType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(22, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 14);
            this.label2.TabIndex = 6;
            this.label2.Text = "图片存放分类：";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(34, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 14);
            this.label1.TabIndex = 6;
            this.label1.Text = "图片保存到：";
            // 
            // lblIntroduceInfo
            // 
            this.lblIntroduceInfo.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.lblIntroduceInfo.Appearance.Options.UseForeColor = true;
            this.lblIntroduceInfo.Location = new System.Drawing.Point(20, 73);
            this.lblIntroduceInfo.Name = "lblIntroduceInfo";
            this.lblIntroduceInfo.Size = new System.Drawing.Size(556, 14);
            this.lblIntroduceInfo.TabIndex = 5;
            this.lblIntroduceInfo.Text = "图片搬家将会把存储在其他网站的图片复制到相册中,同时系统会把商品详情中的图片链接替换成相册地址";
            // 
            // lblMoveFinish
            // 
            this.lblMoveFinish.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblMoveFinish.Appearance.Options.UseForeColor = true;
            this.lblMoveFinish.Location = new System.Drawing.Point(14, 439);
            this.lblMoveFinish.Name = "lblMoveFinish";
            this.lblMoveFinish.Size = new System.Drawing.Size(4, 14);
            this.lblMoveFinish.TabIndex = 9;
            this.lblMoveFinish.Text = ".";
            // 
            // btnReMoveAndClear
            // 
            this.btnReMoveAndClear.Location = new System.Drawing.Point(408, 441);
            this.btnReMoveAndClear.Name = "btnReMoveAndClear";
            this.btnReMoveAndClear.Size = new System.Drawing.Size(169, 23);
            this.btnReMoveAndClear.TabIndex = 11;
            this.btnReMoveAndClear.Text = "重新搬家并自动清除失败图片";
            this.btnReMoveAndClear.Visible = false;
            this.btnReMoveAndClear.Click += new System.EventHandler(this.btnReMoveAndClear_Click);
            // 
            // PicMoveView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 472);
            this.Controls.Add(this.myGroupBox1);
            this.Controls.Add(this.btnReMoveAndClear);
            this.Controls.Add(this.lblMoveFinish);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnMove);
            this.Controls.Add(this.dgvMovePhotoList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PicMoveView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图片搬家( 将商品描述中的图片搬家到淘宝、拍拍网店的图片空间中 )";
            this.Load += new System.EventHandler(this.PicMoveView_Load);
            this.SizeChanged += new System.EventHandler(this.PicMoveView_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.PicMoveView_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PicMoveView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMovePhotoList)).EndInit();
            this.myGroupBox1.ResumeLayout(false);
            this.myGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }


}
