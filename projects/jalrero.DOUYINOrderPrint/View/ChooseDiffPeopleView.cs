/*
 * Shows one grid row per shop id and lets the user pick a sender address for each row from a combo
 * column, then saves the picks as shop defaults. BindView builds one table of every sender from
 * Presenter.GetPeopleByShopId, fills dic with id-to-text pairs, adds the shop rows and hands each
 * row to BindpeopleInfo, which sets the combo's source and its first selection. btnOk_Click checks
 * every row, then writes one Sys_ShopDefault per row, taking the text from dic. Presenter must be
 * assigned before BindView or any button is used, and ManagePresenter before btnAdd is clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.DOUYINOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using jalrero.DOUYINOrderPrint.IPresenter;
using System.Data;

namespace jalrero.DOUYINOrderPrint.View
{
    /// <summary>
    /// 订单列表页 选择发货人地址
    /// </summary>
    public partial class ChooseDiffPeopleView : XtraForm
    {
        /// <summary>
        /// Supplies sender data, shop defaults and saving; BindView and every button except cancel
        /// call it without a null check.
        /// </summary>
        public IChooseDiffPeoplePresenter Presenter;
        ///<summary>
        ///构造函数
        ///</summary>
        public ChooseDiffPeopleView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
        }
        /// <summary>
        /// 店铺与发货人对应关系字典
        /// </summary>
        private Dictionary<int, string> dic = new Dictionary<int, string>();

        /// <summary>
        /// 初始化发货人DATATABLE
        /// </summary>
        /// <returns></returns>
        private DataTable GetPeopleInfoDT()
        {
            // The id column is Int32 so that combo values, which use it as ValueMember, compare as
            // integers with the saved deliveryAddressId.
            DataTable dt = new DataTable();
            dt.Columns.Add("id", Type.GetType("System.Int32"));
            dt.Columns.Add("peopleInfo");
            return dt;
        }

        /// <summary>
        /// Numbers only visible rows from 1, so visible, hidden, visible rows get "1", an unchanged
        /// value, and "2".
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int tIndex = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (!dgvGrid.Rows[i].Visible) continue;
                    dgvGrid.Rows[i].Cells["sort"].Value = tIndex.ToString();
                    tIndex++;
                }
            }
        }

        #region --绑定数据---

        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindView(IList<Bill_deliveryAddress> billDeliveryAddressesList, IList<int> shopIdList)
        {
            this.dic.Clear();
            this.dgvShowInfo.Rows.Clear();
            // dic and the grid are cleared before this check, so an empty shop list leaves both
            // empty.
            if (shopIdList == null || shopIdList.Count < 1)
            {
                return;
            }
            // One table serves as the option list for every row, so all combos show the same
            // senders.
            DataTable dtPeopleInfo = this.GetPeopleInfoDT(); //存储所有发货人信息
            DataTable dt2 = Presenter.GetPeopleByShopId(); //获取所有发货人信息
            for (int a = 0; a < dt2.Rows.Count; a++)
            {
                string strAddress = "";
                // Builds text such as "contact,province,city,district,mobile"; the mobile part is
                // the only one not trimmed.
                strAddress = dt2.Rows[a]["contact"].ToString().Trim() + "," +
                             dt2.Rows[a]["province"].ToString().Trim() + "," +
                             dt2.Rows[a]["city"].ToString().Trim() + "," +
                             dt2.Rows[a]["district"].ToString().Trim() + "," +
                             dt2.Rows[a]["mobile"].ToString();
                Sys_shop tShop = ToolServer.ShopData.GetShopById(Convert.ToInt32(dt2.Rows[a]["shopid"]));
                if (tShop != null && !string.IsNullOrEmpty(tShop.Name))
                {
                    strAddress += ",来源网店：" + tShop.Name;
                }
                else
                {
                    strAddress += ",来源网店：本地发货人";
                }
                DataRow tr = dtPeopleInfo.Rows.Add();
                tr["id"] = DataConvert.ToInt(dt2.Rows[a]["id"].ToString());
                tr["peopleInfo"] = strAddress;
                // A repeated id keeps its first text in dic, though the table still gets a row for
                // each copy.
                if (!this.dic.ContainsKey(DataConvert.ToInt(dt2.Rows[a]["id"])))
                {
                    this.dic.Add(DataConvert.ToInt(dt2.Rows[a]["id"]), strAddress);
                }
            }
            foreach (int shopId in shopIdList)
            {
                var shop = ToolServer.ShopData.GetShopById(shopId);
                // A positive id with no shop is dropped; an id of zero or less still gets a row,
                // shown as the local sender.
                if (shopId > 0 && shop == null)
                {
                    continue;
                }
                int index = dgvShowInfo.Rows.Add();
                var tRow = dgvShowInfo.Rows[index];
                // The hidden id cell keeps the raw shopId, while shopId is set to 0 for local rows
                // and is the value that gets saved.
                tRow.Cells["id"].Value = shopId;
                tRow.Cells["sort"].Value = "";
                if (shopId > 0)
                {
                    //初始化下拉收货人
                    tRow.Cells["sys"].Value = ToolServer.GetSysImg(shop.Sysid);
                    tRow.Cells["sysId"].Value = shop.Sysid;
                    tRow.Cells["shopId"].Value = shop.Id;
                    tRow.Cells["shop"].Value = shop.Name;
                }
                else
                {
                    tRow.Cells["sys"].Value = ToolServer.GetSysImg(0);
                    tRow.Cells["sysId"].Value = 1;
                    tRow.Cells["shopId"].Value = 0;
                    tRow.Cells["shop"].Value = "本地发货人";
                }
                // Each row's default is looked up on its own and decides the first combo
                // selection.
                DataTable dtpeople = Presenter.GetShopDefaultByShopId(shopId);
                BindpeopleInfo(dtPeopleInfo, tRow, dtpeople);
            }
            SortGridRowHeaderIndex(dgvShowInfo);
        }


        /// <summary>
        /// 绑定已有发货人
        /// </summary>
        public void BindpeopleInfo(DataTable CmboxDT, DataGridViewRow row, DataTable ShopDefaultDT)
        {
            // DisplayMember and ValueMember must match the column names made in GetPeopleInfoDT.
            DataGridViewComboBoxCell DataComboBoxCell = (DataGridViewComboBoxCell) row.Cells["peopleInfo"];
            DataComboBoxCell.DataSource = CmboxDT;
            DataComboBoxCell.DisplayMember = "peopleInfo";
            DataComboBoxCell.ValueMember = "id";
            // Selection rules: a positive default found in the list is selected; a positive
            // default not in the list leaves the cell empty; a default of zero or less is copied
            // as is; with no default row, the first sender is chosen; with no senders, nothing is
            // set.
            if (ShopDefaultDT.Rows.Count > 0)
            {
                if (DataConvert.ToInt(ShopDefaultDT.Rows[0]["deliveryAddressId"]) > 0)
                {
                    foreach (DataRow item in CmboxDT.Rows)
                    {
                        // Compared as strings, so 5 and "5" match no matter how each column is
                        // typed.
                        if (item["id"].ToString() ==
                            ShopDefaultDT.Rows[0]["deliveryAddressId"].ToString())
                        {
                            DataComboBoxCell.Value = DataConvert.ToInt(ShopDefaultDT.Rows[0]["deliveryAddressId"]);
                            return;
                        }
                    }
                }
                else
                {
                    DataComboBoxCell.Value = ShopDefaultDT.Rows[0]["deliveryAddressId"];
                }
            }
            else
            {
                if (CmboxDT.Rows.Count > 0)
                {
                    DataComboBoxCell.Value = CmboxDT.Rows[0]["id"];
                }
            }
        }

        #endregion

        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        public IManageDeleveryPresenter ManagePresenter { get; set; }

        private void DisposeAddAddressView(AddAddressView view)
        {
            // The shared presenter is detached before disposal so the closed dialog no longer
            // refers to it.
            view.Presenter = null;
            view.Dispose();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Opens the add dialog wired to ManagePresenter; both presenters refresh only when it
            // returns OK.
            var view = new AddAddressView(0, "", 1, 0);
            view.Presenter = ManagePresenter;
            var tRes = view.ShowDialog();
            if (tRes == DialogResult.OK)
            {
                Presenter.Refresh();
                ManagePresenter.Refresh();
            }
            DisposeAddAddressView(view);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // This first pass checks every row before any save, so one empty combo stops the save
            // with no partial writes.
            for (int i = 0; i < dgvShowInfo.Rows.Count; i++)
            {
                if (DataConvert.ToInt(((DataGridViewComboBoxCell) dgvShowInfo.Rows[i].Cells["peopleInfo"]).Value) == 0)
                {
                    XtraMessageBox.Show("没有选择发货人！", "操作提示");
                    return;
                }
            }
            for (int i = 0; i < dgvShowInfo.Rows.Count; i++)
            {
                var tShopDefault = new Sys_ShopDefault();
                // Modifytime is stamped per row, so rows saved in one click can get slightly
                // different times.
                tShopDefault.Modifytime = DateTime.Now;
                tShopDefault.Shopid = DataConvert.ToInt(dgvShowInfo.Rows[i].Cells["shopId"].Value);
                tShopDefault.Shopname = DataConvert.ToString(dgvShowInfo.Rows[i].Cells["shop"].Value);
                tShopDefault.deliveryAddressId =
                    DataConvert.ToInt(((DataGridViewComboBoxCell) dgvShowInfo.Rows[i].Cells["peopleInfo"]).Value);
                // An unselected combo converts to 0; every row is checked above before any row
                // is saved, so the form stays open for correction.
                if (tShopDefault.deliveryAddressId == 0)
                {
                    XtraMessageBox.Show("没有选择发货人！", "操作提示");
                    return;
                }
                // The combo value comes from the same rows that filled dic, so for a well-formed
                // table the key is present.
                tShopDefault.Peopleinfo = dic[tShopDefault.deliveryAddressId];
                Presenter.UpdateShopDefault(tShopDefault);
            }
            // The form closes only after every row has been passed to UpdateShopDefault.
            Close();
        }

        private void btnManage_Click(object sender, EventArgs e)
        {
            // Opens the sender management view, then refreshes through the presenter so that edits
            // made there can be reloaded.
            Presenter.ShowManageDelevery();
            Presenter.Refresh();
        }
    }
}
