using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 配置网店页：网店列表，添加、编辑、删除、刷新
    /// </summary>
    internal class ShopSetView : XtraUserControl, IShopSetView
    {
        private ListView lvShops;

        public ShopSetView()
        {
            this.lvShops = new ListView();
            this.lvShops.Name = "lvShops";
            this.lvShops.Location = new Point(10, 45);
            this.lvShops.Size = new Size(620, 400);
            this.lvShops.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.lvShops.View = System.Windows.Forms.View.Details;
            this.lvShops.FullRowSelect = true;
            this.lvShops.MultiSelect = false;
            this.lvShops.HideSelection = false;
            this.lvShops.Columns.Add("网店名称", 160);
            this.lvShops.Columns.Add("平台", 100);
            this.lvShops.Columns.Add("网店账号", 160);
            this.lvShops.Columns.Add("备注", 180);
            this.lvShops.DoubleClick += delegate { OnSelected(this.Presenter.OnViewShop); };
            this.Controls.Add(this.lvShops);
            AddButton("添加网店", 10, delegate { this.Presenter.AddNewShop(); }).Name = "btnAddShop";
            AddButton("编辑网店", 110, delegate { OnSelected(this.Presenter.OnViewShop); });
            AddButton("删除网店", 210, delegate { OnSelected(DelShop); });
            AddButton("刷新网店", 310, delegate { OnSelected(this.Presenter.OnRefreshShop); });
            this.Size = new Size(640, 460);
        }

        private Button AddButton(string text, int x, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(x, 10);
            button.Size = new Size(90, 26);
            button.Click += click;
            this.Controls.Add(button);
            return button;
        }

        public IShopSetPresenter Presenter { get; set; }

        public void DisplayShops(IList<ShopViewEntity> listShop)
        {
            this.lvShops.Items.Clear();
            if (listShop == null)
            {
                return;
            }
            foreach (ShopViewEntity shop in listShop)
            {
                ListViewItem item = new ListViewItem(new string[] { shop.ShopName, shop.SysName, shop.Acount, shop.Remark });
                item.Tag = shop;
                this.lvShops.Items.Add(item);
            }
        }

        private void OnSelected(Action<int> action)
        {
            if (this.lvShops.SelectedItems.Count > 0)
            {
                action(((ShopViewEntity)this.lvShops.SelectedItems[0].Tag).ShopId);
            }
        }

        private void DelShop(int shopId)
        {
            if (XtraMessageBox.Show("确定删除该网店？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.Presenter.OnDelShop(shopId);
            }
        }
    }

    /// <summary>
    /// 使用教程页：打开官网的教程
    /// </summary>
    internal class UseHelpView : XtraUserControl, IUseHelpView
    {
        private LinkLabel lnkHelp;

        public UseHelpView()
        {
            this.lnkHelp = new LinkLabel();
            this.lnkHelp.Location = new Point(20, 20);
            this.lnkHelp.Size = new Size(500, 20);
            this.lnkHelp.LinkClicked += delegate { UrlUtil.OpenUrlUseDefaultBrowser(this.lnkHelp.Text); };
            this.Controls.Add(this.lnkHelp);
        }

        public void InitHelpView()
        {
            this.lnkHelp.Text = AppConfig.GetConfig("AppConfig", "Domain", "WebSite");
        }
    }

    /// <summary>
    /// 查看工具详情页：工具说明、分类、问答，可打开工具或反馈建议
    /// </summary>
    internal class ViewToolView : XtraUserControl, IViewToolView
    {
        private Label lblName;
        private TextBox txtInfo;
        private ToolViewEntity _tool;

        public ViewToolView()
        {
            this.lblName = new Label();
            this.lblName.Location = new Point(10, 10);
            this.lblName.Size = new Size(500, 20);
            this.txtInfo = new TextBox();
            this.txtInfo.Location = new Point(10, 40);
            this.txtInfo.Size = new Size(600, 300);
            this.txtInfo.Multiline = true;
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = ScrollBars.Vertical;
            Button btnOpen = new Button();
            btnOpen.Text = "打开工具";
            btnOpen.Location = new Point(10, 350);
            btnOpen.Click += delegate { if (_tool != null) { this.Presenter.OnOpenTool(_tool.Code, _tool.Name); } };
            Button btnSuggest = new Button();
            btnSuggest.Text = "反馈建议";
            btnSuggest.Location = new Point(110, 350);
            btnSuggest.Click += delegate { if (_tool != null) { this.Presenter.OnSuggest(_tool.Code, _tool.Name); } };
            this.Controls.AddRange(new Control[] { lblName, txtInfo, btnOpen, btnSuggest });
        }

        public IViewToolPresenter Presenter { get; set; }

        public void ShowTool(ToolViewEntity tool, string sorts, IList<ProductAskViewEntity> prdAskList)
        {
            _tool = tool;
            this.lblName.Text = tool == null ? string.Empty : tool.Name + "（" + sorts + "）";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (tool != null && tool.ToolInfo != null)
            {
                sb.AppendLine(tool.ToolInfo.Name + "（" + tool.ToolInfo.Code + "）");
            }
            if (prdAskList != null)
            {
                foreach (ProductAskViewEntity ask in prdAskList)
                {
                    sb.AppendLine().AppendLine(ask.Title).AppendLine(ask.Content).AppendLine(ask.ReContent);
                }
            }
            this.txtInfo.Text = sb.ToString();
        }
    }

    /// <summary>
    /// 下载/升级工具页：每个工具一个进度条
    /// </summary>
    internal class DownOrUpgradeToolView : XtraUserControl, IDownOrUpgradeToolView
    {
        private FlowLayoutPanel panel;
        private Dictionary<string, ProgressBar> _bars = new Dictionary<string, ProgressBar>();
        private Dictionary<string, Label> _labels = new Dictionary<string, Label>();

        public DownOrUpgradeToolView()
        {
            this.panel = new FlowLayoutPanel();
            this.panel.Dock = DockStyle.Fill;
            this.panel.FlowDirection = FlowDirection.TopDown;
            this.Controls.Add(this.panel);
        }

        public IDownOrUpgradeToolPresenter Presenter { get; set; }

        public UserControl ToUserControl()
        {
            return this;
        }

        public void AddDownOrUpgradeProgressBar(string toolCode, string toolName, string taskInfo)
        {
            if (_bars.ContainsKey(toolCode))
            {
                return;
            }
            Label label = new Label();
            label.Size = new Size(500, 20);
            label.Text = taskInfo;
            ProgressBar bar = new ProgressBar();
            bar.Size = new Size(500, 20);
            _labels[toolCode] = label;
            _bars[toolCode] = bar;
            this.panel.Controls.Add(label);
            this.panel.Controls.Add(bar);
        }

        public void RemoveAllProgressBar()
        {
            foreach (string toolCode in new List<string>(_bars.Keys))
            {
                RemoveProgressBar(toolCode);
            }
        }

        public void RemoveProgressBar(string toolCode)
        {
            if (!_bars.ContainsKey(toolCode))
            {
                return;
            }
            this.panel.Controls.Remove(_labels[toolCode]);
            this.panel.Controls.Remove(_bars[toolCode]);
            _labels.Remove(toolCode);
            _bars.Remove(toolCode);
        }

        public void SetDownOrUpgradeProgress(string toolCode, int maxValue, int curValue, string curProgressInfo, string taskInfo)
        {
            ProgressBar bar;
            if (!_bars.TryGetValue(toolCode, out bar))
            {
                return;
            }
            bar.Maximum = Math.Max(maxValue, 1);
            bar.Value = Math.Max(0, Math.Min(curValue, bar.Maximum));
            _labels[toolCode].Text = taskInfo + " " + curProgressInfo;
        }
    }

    /// <summary>
    /// 基础数据更新进度（系统和工具共用）
    /// </summary>
    internal class BaseDataProgressView : DialogViewBase
    {
        private Label lblTask;
        private Label lblCur;
        private ProgressBar barMain;
        private ProgressBar barCur;

        public BaseDataProgressView()
        {
            this.Text = "更新基础数据";
            this.ClientSize = new Size(420, 150);
            this.ControlBox = false;
            this.lblTask = AddLabel(string.Empty, 20, 15, 380);
            this.barMain = new ProgressBar();
            this.barMain.Location = new Point(20, 40);
            this.barMain.Size = new Size(380, 18);
            this.lblCur = AddLabel(string.Empty, 20, 70, 380);
            this.barCur = new ProgressBar();
            this.barCur.Location = new Point(20, 95);
            this.barCur.Size = new Size(380, 18);
            this.Controls.Add(this.barMain);
            this.Controls.Add(this.barCur);
        }

        public void InitialAndShowUseDialog(string taskInfo)
        {
            this.lblTask.Text = taskInfo;
            this.ShowDialog();
        }

        public void SetCurProgressInfo(string curProgressInfo, int maxValueForMainBar, int curValueForMainBar,
            int maxValueForCurTaskInfo, int curValueForCurTaskInfo, string taskInfo)
        {
            this.lblTask.Text = taskInfo;
            this.lblCur.Text = curProgressInfo;
            SetBar(this.barMain, maxValueForMainBar, curValueForMainBar);
            SetBar(this.barCur, maxValueForCurTaskInfo, curValueForCurTaskInfo);
        }

        public void CloseView()
        {
            this.Close();
        }

        private static void SetBar(ProgressBar bar, int max, int value)
        {
            bar.Maximum = Math.Max(max, 1);
            bar.Value = Math.Max(0, Math.Min(value, bar.Maximum));
        }
    }

    /// <summary>
    /// 系统基础数据更新进度
    /// </summary>
    internal class SysBaseDataView : BaseDataProgressView, ISysBaseDataView
    {
        public ISysBaseDataPresenter Presenter { get; set; }
    }

    /// <summary>
    /// 工具基础数据更新进度
    /// </summary>
    internal class ToolBaseDataView : BaseDataProgressView, IToolBaseDataView
    {
        public IToolBaseDataPresenter Presenter { get; set; }
    }

    /// <summary>
    /// 程序有新版本：询问是否升级
    /// </summary>
    internal class UpgradeToolBoxView : DialogViewBase, IUpgradeToolBoxView
    {
        public UpgradeToolBoxView()
        {
            this.Text = "升级";
            this.ClientSize = new Size(360, 120);
            AddLabel(AppConfig.GetConfig("AppConfig", "Basic", "ToolName") + "有新版本，是否现在升级？", 20, 25, 320);
            this.AcceptButton = AddCloseButton("升级", 150, 75, DialogResult.OK);
            this.CancelButton = AddCloseButton("以后再说", 250, 75, DialogResult.Cancel);
        }

        public bool ShowUseDialog()
        {
            return this.ShowDialog() == DialogResult.OK;
        }
    }

    /// <summary>
    /// 选择商品类目：按上级逐级列出，可搜索
    /// </summary>
    internal class SelectPrdSortView : DialogViewBase, ISelectPrdSortView
    {
        private TreeView tvSort;
        private int _sysId;
        private int _shopId;
        private bool _byShop;

        public SelectPrdSortView()
        {
            this.Text = "选择类目";
            this.ClientSize = new Size(420, 400);
            this.tvSort = new TreeView();
            this.tvSort.Location = new Point(10, 10);
            this.tvSort.Size = new Size(400, 340);
            this.tvSort.BeforeExpand += new TreeViewCancelEventHandler(tvSort_BeforeExpand);
            this.Controls.Add(this.tvSort);
            this.AcceptButton = AddCloseButton("确定", 210, 360, DialogResult.OK);
            this.CancelButton = AddCloseButton("取消", 310, 360, DialogResult.Cancel);
        }

        public ISelectPrdSortPresenter Presenter { get; set; }

        public int ShowUseDialog(int sysId)
        {
            _byShop = false;
            _sysId = sysId;
            return ShowTree();
        }

        public int ShowUseDialogNew(int sysId, int shopId)
        {
            _byShop = true;
            _sysId = sysId;
            _shopId = shopId;
            return ShowTree();
        }

        private int ShowTree()
        {
            this.tvSort.Nodes.Clear();
            AddSorts(this.tvSort.Nodes, 0);
            if (this.ShowDialog() != DialogResult.OK || this.tvSort.SelectedNode == null)
            {
                return 0;
            }
            return ((Sys_sysSort)this.tvSort.SelectedNode.Tag).Id;
        }

        private void AddSorts(TreeNodeCollection nodes, int parentId)
        {
            IList<Sys_sysSort> sorts = _byShop ? this.Presenter.GetSortListNew(_sysId, parentId, _shopId) : this.Presenter.GetSortList(_sysId, parentId);
            if (sorts == null)
            {
                return;
            }
            foreach (Sys_sysSort sort in sorts)
            {
                TreeNode node = new TreeNode(sort.Name);
                node.Tag = sort;
                node.Nodes.Add(new TreeNode());
                nodes.Add(node);
            }
        }

        private void tvSort_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                e.Node.Nodes.Clear();
                AddSorts(e.Node.Nodes, ((Sys_sysSort)e.Node.Tag).Id);
            }
        }
    }

    /// <summary>
    /// 升级订购提示：说明须订购的版本，可去订购
    /// </summary>
    internal class ChargeView : DialogViewBase
    {
        private Label lblInfo;
        private ChargeViewEntity _entity;

        public ChargeView()
        {
            this.Text = "订购";
            this.ClientSize = new Size(400, 160);
            this.lblInfo = AddLabel(string.Empty, 20, 20, 360);
            this.lblInfo.Size = new Size(360, 80);
            AddButton("去订购", 190, 115, delegate
            {
                if (_entity != null)
                {
                    this.Presenter.OnOpenOrderUrl(_entity.ShopId);
                }
                this.Close();
            });
            this.CancelButton = AddCloseButton("关闭", 290, 115, DialogResult.Cancel);
        }

        public IChargePresenter Presenter { get; set; }

        public void ShowUseDialog(ChargeViewEntity chargeViewEntity)
        {
            _entity = chargeViewEntity;
            this.Text = string.IsNullOrEmpty(chargeViewEntity.Title) ? "订购" : chargeViewEntity.Title;
            this.lblInfo.Text = chargeViewEntity.ChargeInfo;
            this.ShowDialog();
        }
    }
}
