/*
 * Lets the user pick, for each shop in a given list, which delivery address to store as that
 * shop's default. BindView builds one shared DataTable of address choices from
 * Presenter.GetPeopleByShopId, fills dic with each address's display text, adds one grid row per
 * shop id and preselects the shop's stored default through BindpeopleInfo. btnOk_Click refuses to
 * save while any row has no choice, then writes one Sys_ShopDefault per row through
 * Presenter.UpdateShopDefault, taking the saved text from dic. Presenter must be assigned before
 * BindView, and BindView must fill dic before OK is used.
 */
using DevExpress.XtraEditors;
using jalrero.Common;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace jalrero.OrderSaleCount.View
{
    /// <summary>
    /// 选择不同的发货人页面
    /// </summary>
    public partial class ChooseDiffPeopleView : XtraForm
    {
        /// <summary>
        /// 选择不同的发货人点击提交的时候，访问服务类
        /// </summary>
        public IChooseDiffPeoplePresenter Presenter;

        /// <summary>
        /// 构造方法
        /// </summary>
        public ChooseDiffPeopleView()
        {

            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        /// <summary>
        /// 获取发货人信息DataTable
        /// </summary>
        /// <returns></returns>
        private DataTable GetPeopleInfoDT()
        {
            // Column "id" is Int32 and "peopleInfo" takes the default string type; the combo cells
            // use them as value and display members.
            DataTable dt = new DataTable
            {
                Columns = {
                    {"id",Type.GetType("System.Int32")},
                    "peopleInfo"
                }
            };
            return dt;
        }

        /// <summary>
        /// Maps an address id to its display text; BindView adds entries and never removes them,
        /// and btnOk_Click reads the chosen id from it.
        /// </summary>
        private Dictionary<int, string> dic = new Dictionary<int, string>();

        /// <summary>
        /// 更新表格左上角的行Header的序号
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int index = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    // Hidden rows get no number, so visible rows stay numbered 1, 2, 3… without
                    // gaps; the numbers are stored as strings.
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = index.ToString();
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// 绑定View的数据 
        /// </summary>
        public void BindView(IList<Bill_deliveryAddress> billDeliveryAddressesList, IList<int> shopIdList)
        {
            // The grid is cleared first, so calling BindView again does not duplicate shops and
            // a null or empty list leaves it empty.
            dgvShowInfo.Rows.Clear();
            // Returns before any presenter call when there are no shops.
            if (shopIdList == null || shopIdList.Count < 1)
            {
                return;
            }
            DataTable CmboxDT = GetPeopleInfoDT();//发货人下拉列表数据
            DataTable dt = Presenter.GetPeopleByShopId();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string peopleInfo = "";
                // Builds text such as "contact,province,city,district,mobile,来源网店：shop name";
                // every field except mobile is trimmed.
                peopleInfo = dt.Rows[i]["contact"].ToString().Trim() + "," + dt.Rows[i]["province"].ToString().Trim() + "," + dt.Rows[i]["city"].ToString().Trim() + "," + dt.Rows[i]["district"].ToString().Trim() + "," + dt.Rows[i]["mobile"].ToString();
                // An address whose shop is unknown or unnamed is labelled as a local sender
                // instead of with a shop name.
                Sys_shop shop = ToolServer.ShopData.GetShopById(Convert.ToInt32(dt.Rows[i]["shopid"]));
                if (shop != null && !string.IsNullOrEmpty(shop.Name))
                {
                    peopleInfo = peopleInfo + ",来源网店：" + shop.Name;
                }
                else
                {
                    peopleInfo += ",来源网店：本地发货人";
                }
                // All address rows go into one table, which BindpeopleInfo then sets as the data
                // source of every shop row's combo cell.
                DataRow row = CmboxDT.Rows.Add();
                row["id"] = DataConvert.ToInt(dt.Rows[i]["id"].ToString());
                row["peopleInfo"] = peopleInfo;
                // Only the first text seen for an id is kept, so a duplicate id in the result does
                // not throw.
                if (!dic.ContainsKey(DataConvert.ToInt(dt.Rows[i]["id"])))
                {
                    dic.Add(DataConvert.ToInt(dt.Rows[i]["id"]), peopleInfo);
                }
            }
            foreach (int id in shopIdList)
            {
                //绑定发货人选择列表
                Sys_shop shop = ToolServer.ShopData.GetShopById(id);
                // The shop id goes into the hidden "id" cell and the "shopId" cell. btnOk_Click saves
                // the "shopId" and "shop" cells, which are set just below.
                int index = dgvShowInfo.Rows.Add();
                DataGridViewRow row = dgvShowInfo.Rows[index];
                row.Cells["id"].Value = id;
                row.Cells["sort"].Value = "";
                row.Cells["sysId"].Value = 1;
                row.Cells["shopId"].Value = id;
                row.Cells["shop"].Value = (shop != null && !string.IsNullOrEmpty(shop.Name)) ? shop.Name : "本地发货人";
                // The shop's stored default, if any, decides which address the row starts with.
                DataTable ShopDefaultDT = Presenter.GetShopDefaultByShopId(id);
                BindpeopleInfo(CmboxDT, row, ShopDefaultDT);
            }
            // Runs after all rows are added, filling the sort cells left blank above.
            SortGridRowHeaderIndex(dgvShowInfo);
        }

        /// <summary>
        /// 绑定发货人信息
        /// </summary>
        /// <param name="CmboxDT"></param>
        /// <param name="row"></param>
        /// <param name="ShopDefaultDT"></param>
        public void BindpeopleInfo(DataTable CmboxDT, DataGridViewRow row, DataTable ShopDefaultDT)
        {
            // Picks the starting value in three cases: a positive stored id is selected only if
            // CmboxDT has a row with that id (compared as text), otherwise the cell stays unset; a
            // zero or negative stored id is copied as is; with no stored default the first address
            // is chosen. E.g. stored 7 with ids 3, 7, 9 selects 7, while stored 5 leaves it unset.
            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)row.Cells["peopleInfo"];
            cell.DataSource = CmboxDT;
            cell.DisplayMember = "peopleInfo";
            cell.ValueMember = "id";
            if (ShopDefaultDT.Rows.Count > 0)
            {
                if (DataConvert.ToInt(ShopDefaultDT.Rows[0]["deliveryAddressId"]) > 0)
                {
                    foreach (DataRow row2 in CmboxDT.Rows)
                    {
                        if (row2["id"].ToString() == ShopDefaultDT.Rows[0]["deliveryAddressId"].ToString())
                        {
                            cell.Value = DataConvert.ToInt(ShopDefaultDT.Rows[0]["deliveryAddressId"]);
                            break;
                        }
                    }
                }
                else
                {
                    cell.Value = ShopDefaultDT.Rows[0]["deliveryAddressId"];
                    return;
                }
            }
            else
            {
                if (CmboxDT.Rows.Count > 0)
                {
                    cell.Value = CmboxDT.Rows[0]["id"];
                }
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// 添加发货人的时候，调用子窗体
        /// </summary>
        public IManageDeleveryPresenter ManagePresenter { get; set; }

        /// <summary>
        /// 销毁发货逻辑处理对象
        /// </summary>
        /// <param name="view"></param>
        private void DisposeAddAddressView(AddAddressView view)
        {
            // Clears the view's presenter before disposing it, so the disposed view no longer
            // refers to it.
            view.Presenter = null;
            view.Dispose();
        }

        /// <summary>
        /// 下载发货人信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            // With no shops the download is refused with a message; otherwise the presenter
            // downloads addresses for those shops and then refreshes.
            IList<BeanWithImg> sysshopList = Presenter.GetSysShop();
            if (sysshopList == null || sysshopList.Count < 1)
            {
                XtraMessageBox.Show("当前没有网店数据,请先添加网店!", "操作提示");
                return;
            }
            Presenter.OnDownloadDelevery(sysshopList);
            Presenter.Refresh();
        }

        /// <summary>
        /// 点击确定的时候，读取表格数据，保存到本地数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvShowInfo.Rows.Count; i++)
            {
                if (DataConvert.ToInt(((DataGridViewComboBoxCell)dgvShowInfo.Rows[i].Cells["peopleInfo"]).Value) == 0)
                {
                    XtraMessageBox.Show("没有选择发货人！", "操作提示");
                    return;
                }
            }
            for (int i = 0; i < dgvShowInfo.Rows.Count; i++)
            {
                // Each row becomes a new Sys_ShopDefault stamped with the current time, keyed by
                // the hidden shopId cell and labelled with the shop cell.
                Sys_ShopDefault ShopDefaultInfo = new Sys_ShopDefault();
                ShopDefaultInfo.Modifytime = DateTime.Now;
                ShopDefaultInfo.Shopid = DataConvert.ToInt(dgvShowInfo.Rows[i].Cells["shopId"].Value);
                ShopDefaultInfo.Shopname = DataConvert.ToString(dgvShowInfo.Rows[i].Cells["shop"].Value);
                ShopDefaultInfo.deliveryAddressId = DataConvert.ToInt(((DataGridViewComboBoxCell)dgvShowInfo.Rows[i].Cells["peopleInfo"]).Value);
                // A zero id is refused above before any row is saved, so the form stays open.
                if (ShopDefaultInfo.deliveryAddressId == 0)
                {
                    XtraMessageBox.Show("没有选择发货人！", "操作提示");
                    break;
                }
                // The saved text is looked up in dic by the chosen id, so it matches the text
                // BindView built for that address.
                ShopDefaultInfo.Peopleinfo = dic[ShopDefaultInfo.deliveryAddressId];
                Presenter.UpdateShopDefault(ShopDefaultInfo);
            }
            this.Close();
        }

        /// <summary>
        /// 管理按钮
        /// </summary>
        private void btnManage_Click(object sender, EventArgs e)
        {
            // Refresh is requested only after the management call returns.
            Presenter.ShowManageDelevery();
            Presenter.Refresh();
        }
    }
}
