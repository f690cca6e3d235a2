/*
 * A dialog that picks a shipping company for a batch of orders and can fill in their waybill
 * numbers. BindShipTemplate loads the companies into the combo box, and any selection goes through
 * cmbShipTemplate_SelectedIndexChanged, which fills CurrentShipTemplate and shows or hides the
 * rule radios for that company. On confirm, btnEdit_Click checks the start number, saves user
 * config, and calls AutoCreateLogisticNo. That method groups the orders by order code and passes
 * them to CreateNewLogisticNo, which writes stepped numbers into the orders and stores a
 * Bill_logisticsNo record through the presenter. Callers read ShipCompanyId, dicOrderCodeAndOrder
 * and errorMsg once DialogResult is OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.PDDOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.View
{
    public partial class BatchEditShipInfoView : DevExpress.XtraEditors.XtraForm 
    {
        /// <summary>
        /// Set from CurrentShipTemplate only in btnEdit_Click, so it holds a value only after the
        /// user confirms.
        /// </summary>
        public int ShipCompanyId;
        /// <summary>
        /// Used for the company list, user config and saving results, so it must be assigned before
        /// BindShipTemplate is called or the dialog is confirmed.
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter{get;set;}

        /// <summary>
        /// Created lazily by CreateNewLogisticNo and then reused, so every run overwrites the same
        /// object before it is saved.
        /// </summary>
        private Bill_logisticsNo bill_logisticsNo;

        /// <summary>
        /// Stays null until a combo selection or the caller sets it, and btnEdit_Click and
        /// chkAuto_CheckedChanged both dereference it. The selection handler sets only the name and
        /// company id, so Id and ShipTemplateName keep whatever a caller-supplied object already
        /// had.
        /// </summary>
        public Sys_shipTemplate CurrentShipTemplate {get;set;}

        /// <summary>
        /// Empty when the parameterless constructor is used, in which case AutoCreateLogisticNo
        /// reports that there are no orders.
        /// </summary>
        IList<Bill_order> listOrder = new List<Bill_order>();
        /// <summary>
        /// Replaced on confirm only when auto-generation is checked, and it becomes null if there
        /// were no orders.
        /// </summary>
        public Dictionary<string, IList<Bill_order>> dicOrderCodeAndOrder = new Dictionary<string,IList<Bill_order>>();

        /// <summary>
        /// Receives the failure text from AutoCreateLogisticNo, and stays empty when every number
        /// was generated.
        /// </summary>
        public string errorMsg = string.Empty;

        /// <summary>
        /// Working map that is cleared at the start of each AutoCreateLogisticNo call and then
        /// reassigned to the same instance that CreateNewLogisticNo returns.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders = new Dictionary<string, IList<Bill_order>>();

        public BatchEditShipInfoView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// The list reference is kept and Bill_order is a class, so the numbers and company
        /// assigned later change the caller's order objects directly.
        /// </summary>
        public BatchEditShipInfoView(IList<Bill_order> listOrder)
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            this.listOrder = listOrder;
        }

        //获取自动生成运单号类型
        public int AutoType
        {
            // Maps the combo text to a mode: "only when missing" gives 2 and "always new" gives 1.
            // Any other text, including no selection, also gives 1. Mode 2 makes
            // AutoCreateLogisticNo skip orders that already have a waybill number.
            get 
            {
                if (cmbAutoType.Text == "没有运单号时，自动生成运单号") 
                {
                    return 2;
                }
                else if (cmbAutoType.Text == "总是为订单生成新的运单号") 
                {
                    return 1;
                }
                return 1;
            }
        }

        public void BindShipTemplate()
        {
            // Rows whose company name contains 安能 are dropped unless GetShowValue returns true.
            DataTable tb = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
            IList<DataRow> delList = new List<DataRow>();
            if (!GetShowValue())
            {
                foreach (DataRow dr in tb.Rows)
                {
                    if (dr["shipCompanyName"].ToString().Contains("安能"))
                    {
                        delList.Add(dr);
                    }
                }
            }

            // Rows are removed after the loop because removing them inside the foreach would
            // change the collection being enumerated.
            if (delList != null && delList.Count > 0)
            {
                for (int i = 0; i < delList.Count; i++)
                {
                    tb.Rows.Remove(delList[i]);
                }
            }

            this.cmbShipTemplate.DisplayMember = "Shipcompanyname";
            this.cmbShipTemplate.ValueMember = "Shipcompanyid";
            this.cmbShipTemplate.DataSource = tb;

            // Restores the company saved by the last confirm, and a value of 0 or a missing value
            // leaves nothing selected. Changing the selection here runs
            // cmbShipTemplate_SelectedIndexChanged, which rebuilds CurrentShipTemplate.
            int ShipTemplateId = DataConvert.ToInt(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", "0"));
            if (ShipTemplateId <= 0)
            {

                this.cmbShipTemplate.SelectedIndex = -1;
            }
            else
            {
                this.cmbShipTemplate.SelectedValue = ShipTemplateId;
            }
        }


        /// <summary>
        /// Returns true when any of the five configured values exactly matches the Sszgusername of
        /// a shop loaded for source value 26.
        /// </summary>
        public bool GetShowValue()
        {
            string pdd_anCusValue1 = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "pdd_anCusValue1", "");
            string pdd_anCusValue2 = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "pdd_anCusValue2", "");
            string pdd_anCusValue3 = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "pdd_anCusValue3", "");
            string pdd_anCusValue4 = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "pdd_anCusValue4", "");
            string pdd_anCusValue5 = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "pdd_anCusValue5", "");
            // The joined string always has four commas, so the empty check below always passes.
            // For example, "a" plus four empty values gives "a,,,,", which splits into "a" and
            // four empty tags, and an empty tag matches a shop whose Sszgusername is empty.
            string FilterTags = pdd_anCusValue1 + "," + pdd_anCusValue2 + "," + pdd_anCusValue3 + "," + pdd_anCusValue4 + "," + pdd_anCusValue5;
            int[] selectedSourceValues = new int[]{26};
            IList<Renrafen.ToolBox.DbEntity.Sys_shop> listSys_shop = ToolServer.ShopData.GetShopsBySys(selectedSourceValues);
            bool isShowTag = false;
            if (!string.IsNullOrEmpty(FilterTags))
            {
                string[] tags = FilterTags.Split(',');
                if (tags.Length > 0)
                {
                    foreach (string tagItem in tags)
                    {
                        foreach (Renrafen.ToolBox.DbEntity.Sys_shop shopItem in listSys_shop)
                        {
                            if (tagItem == shopItem.Sszgusername)
                            {
                                isShowTag = true;
                                // The break leaves only the inner loop, but once isShowTag is true
                                // nothing sets it back to false.
                                break;
                            }
                        }
                    }
                }
            }

            return isShowTag;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            string startNo = txtLogisticNo.Text.Trim();
            // A start number is required only when auto-generation is on.
            if (chkAuto.Checked && string.IsNullOrEmpty(startNo)) 
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入起始运单号", "操作提示");
                return;
            }

            //验证运单号
            if (!string.IsNullOrEmpty(startNo) && chkAuto.Checked) 
            {
                // A start number that fails the company check only produces a warning, and the
                // user may go on. rdoDefault.Checked passes the chosen rule mode to the check.
                if (!LogisticNoTool.CheckLogisticsNo(CurrentShipTemplate.Shipcompanyid, txtLogisticNo.Text.Trim(), this.rdoDefault.Checked))
                {
                   if (MessageBox.Show("起始运单号不符合快递公司规则，您是否要继续打印快递单", "提示", MessageBoxButtons.YesNo) == DialogResult.No) 
                   {
                       return;
                   }
                }
            }
            int type = AutoType;
            this.ShipCompanyId = CurrentShipTemplate.Shipcompanyid;
            bool isUnite = chkUnite.Checked;
            // The company and the merge flag are saved before generation, so they persist even if
            // generation later reports errors.
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", this.ShipCompanyId.ToString());
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "UniteLogisticNo", isUnite.ToString());


            if (chkAuto.Checked)
            {
                // Passing false for saving means the orders are changed only in memory, and the
                // stored current number stays the start number the user typed.
                dicOrderCodeAndOrder = AutoCreateLogisticNo(this.listOrder, isUnite, false, out errorMsg);
            }

            // OK is returned even when errorMsg lists failed orders, so callers have to check
            // errorMsg themselves.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region 自动生成运单号
        /// <summary>
        /// Closes without setting a result, which a modal form reports as Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmbShipTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            string startRule = this.cmbRule.Text;
            if (this.CurrentShipTemplate == null)
            {
                // A template object is created only when none exists; otherwise the existing one
                // is updated in place.
                this.CurrentShipTemplate = new Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate();
            }
            this.CurrentShipTemplate.Shipcompanyname = this.cmbShipTemplate.Text;
            this.CurrentShipTemplate.Shipcompanyid = DataConvert.ToInt(this.cmbShipTemplate.SelectedValue);
            // Company rules: the exact name 邮政国内小包 hides the radios and forces sequential
            // increment. Other EMS or 邮政 names, 宅急送 and 顺丰 show both radios, preset from that
            // company's isDefault user setting, which defaults to true. Every other company hides
            // them and forces increment.
            if (chkAuto.Checked)
            {
                // The postal check runs first, so a name that contains 邮政 together with another
                // keyword follows the postal branch.
                if (this.CurrentShipTemplate.Shipcompanyname.ToLower().Contains("ems") || this.CurrentShipTemplate.Shipcompanyname.Contains("邮政"))
                {
                    if (this.CurrentShipTemplate.Shipcompanyname == "邮政国内小包")
                    {
                        this.lblAdd.Visible = true;
                        this.cmbRule.Visible = true;
                        this.rdoAdd.Checked = true;
                        this.rdoDefault.Checked = false;
                        this.rdoAdd.Visible = false;
                        this.rdoDefault.Visible = false;
                    }
                    else
                    {
                        Boolean isdefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-邮政包裹", "isDefault", "true"));
                        this.lblAdd.Visible = true;
                        this.cmbRule.Visible = true;
                        this.rdoAdd.Checked = !isdefault;
                        this.rdoDefault.Checked = isdefault;
                        this.rdoAdd.Visible = true;
                        this.rdoDefault.Visible = true;
                    }
                }
                else if (this.CurrentShipTemplate.Shipcompanyname.Contains("宅急送"))
                {
                    Boolean isdefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-宅急送", "isDefault", "true"));
                    this.lblAdd.Visible = true;
                    this.cmbRule.Visible = true;
                    this.rdoAdd.Checked = !isdefault;
                    this.rdoDefault.Checked = isdefault;
                    this.rdoAdd.Visible = true;
                    this.rdoDefault.Visible = true;
                }
                else if (this.CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
                {
                    Boolean isdefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-顺丰速运", "isDefault", "true"));
                    this.lblAdd.Visible = true;
                    this.cmbRule.Visible = true;
                    this.rdoAdd.Checked = !isdefault;
                    this.rdoDefault.Checked = isdefault;
                    this.rdoAdd.Visible = true;
                    this.rdoDefault.Visible = true;
                }
                else
                {
                    this.lblAdd.Visible = true;
                    this.cmbRule.Visible = true;
                    this.rdoAdd.Checked = true;
                    this.rdoDefault.Checked = false;
                    this.rdoAdd.Visible = false;
                    this.rdoDefault.Visible = false;
                }
            }
            grpLogisticNo.Enabled = true;
            // If chkAuto was unchecked, this assignment fires chkAuto_CheckedChanged, which
            // applies the same company rules that the block above skipped.
            chkAuto.Checked = true;
        }

        //自动生成运单号执行方法
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo,out string errors)
        {
            // Returns null with an error message when there are no orders; otherwise it returns
            // the orders to be numbered, keyed by order code.
            errors = string.Empty;
            dicDeliverPrintNoAndOrders.Clear();
            if (listOrder == null || listOrder.Count == 0) 
            {
                errors = "没有要生成运单号的订单";
                return null;
            }
            string startNo = this.txtLogisticNo.Text.Trim();
            string addNum = this.cmbRule.Text;
            // cmbRule has no initial selection, so its text can be empty; the step then falls back
            // to "1".
            if (string.IsNullOrEmpty(addNum))
            {
                addNum = "1";
            }

            string key = string.Empty;
            // Orders sharing an order code overwrite each other, so only the last one with that
            // code is numbered.
            foreach (Bill_order order in listOrder)
            {
                if (AutoType == 2 && !string.IsNullOrEmpty(order.Logisticsno))
                {
                    continue;
                }
                key = order.Ordercode;
                dicDeliverPrintNoAndOrders[key] = new List<Bill_order>() { order };
            }

            // Returns the same dictionary it was given, now with numbers assigned.
            dicDeliverPrintNoAndOrders = CreateNewLogisticNo(dicDeliverPrintNoAndOrders, needSaveLogisticNo, this.CurrentShipTemplate.Shipcompanyname, startNo, addNum, ref errors);
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", this.CurrentShipTemplate.Shipcompanyid.ToString());
            // Saves the raw combo text, which can be empty even though the step used here fell
            // back to "1".
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "AddRude", this.cmbRule.Text);
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// Orders with Logisticstype 1 are skipped. The first group numbered gets the start number
        /// as entered, and each later group gets GetLogistNums applied to the last number that
        /// succeeded. Starting from S with three groups gives S, then next(S), then next(next(S)).
        /// </summary>
        private Dictionary<string, IList<Bill_order>> CreateNewLogisticNo(Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders, bool needSaveLogisticNo, string shipCompanyName, string startLogisticNo, string addNum, ref string errors)
        {
            string orginStartLogisticNo = startLogisticNo;
            string curLogitsticNo = startLogisticNo;
            int i = 0;
            bool isTrue = true;

            if (chkAuto.Checked)
            {
                foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                {
                    IList<Bill_order> listOrder = dicDeliverPrintNoAndOrders[key];

                    //Logisticstype为1的订单不生成运单号
                    if (listOrder[0].Logisticstype != 1)
                    {

                        // i counts only the groups actually numbered, so skipped orders do not use
                        // up a number.
                        if (i > 0)
                        {
                            isTrue = LogisticNoTool.GetLogistNums(shipCompanyName, startLogisticNo, addNum, out curLogitsticNo, this.rdoDefault.Checked);
                            // Saves the current radio choice under the company name each time a
                            // number is stepped.
                            ToolServer.ConfigData.SetUserConfig("company", shipCompanyName, "isDefault", this.rdoDefault.Checked.ToString());
                        }
                        if (isTrue)
                        {
                            startLogisticNo = curLogitsticNo;

                            //更新到界面数据上
                            foreach (Bill_order order in listOrder)
                            {
                                order.Logisticsno = curLogitsticNo;
                                order.Logisticscompany = this.CurrentShipTemplate.Shipcompanyname;
                                order.Logisticscompanyid = this.CurrentShipTemplate.Shipcompanyid;
                            }
                            if (!chkAuto.Checked)
                            {
                                break;
                            }

                        }
                        else
                        {
                            // On failure, startLogisticNo does not advance, so the next group
                            // steps again from the same base. Failed order codes are collected
                            // here with a trailing ，.
                            foreach (Bill_order order in listOrder)
                            {
                                errors = errors + order.Ordercode + "，";
                            }
                        }

                        i++;


                        // Reset so that one failure does not carry over to the next group.
                        isTrue = true;
                    }
                }
            }
            else
            {
                // With auto-generation off, only the company is stamped onto the orders and their
                // numbers are left untouched.
                foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                {
                    IList<Bill_order> listOrder = dicDeliverPrintNoAndOrders[key];
                    foreach (Bill_order order in listOrder)
                    {
                        order.Logisticscompany = this.CurrentShipTemplate.Shipcompanyname;
                        order.Logisticscompanyid = this.CurrentShipTemplate.Shipcompanyid;
                    }
                }
            }
            if (bill_logisticsNo == null)
            {
                bill_logisticsNo = new Bill_logisticsNo();
            }
            // Id and ShipTemplateName come from CurrentShipTemplate, and the selection handler
            // does not set them.
            bill_logisticsNo.Logisticstmpid = this.CurrentShipTemplate.Id;
            bill_logisticsNo.Logisticstmpname = this.CurrentShipTemplate.ShipTemplateName;
            bill_logisticsNo.Modifytime = DateTime.Now;
            bill_logisticsNo.Autoadd = DataConvert.ToInt(addNum);

            // When saving, every grouped order is sent to the presenter. The stored current number
            // is then the one after the last assigned number, so the next batch can continue from
            // it, or the last assigned number itself if stepping fails.
            if (needSaveLogisticNo)
            {
                IList<Bill_order> listOrder = new List<Bill_order>();
                foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                {
                    foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                    {
                        listOrder.Add(order);
                    }
                }
                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listOrder);

                if (chkAuto.Checked)
                {
                    string newStartLogisticNo = string.Empty;
                    bool isLogisNoRight = LogisticNoTool.GetLogistNums(CurrentShipTemplate.Shipcompanyname, startLogisticNo, this.cmbRule.Text, out newStartLogisticNo, this.rdoDefault.Checked);
                    ToolServer.ConfigData.SetUserConfig("company", shipCompanyName, "isDefault", this.rdoDefault.Checked.ToString());
                    if (isLogisNoRight)
                    {
                        this.bill_logisticsNo.Curlogisticsno = newStartLogisticNo;
                    }
                    else
                    {
                        this.bill_logisticsNo.Curlogisticsno = startLogisticNo;  
                    }
                }
                else
                {
                    this.bill_logisticsNo.Curlogisticsno = orginStartLogisticNo;
                }
            }
            else
            {
                // Without saving, the record keeps the start number that was typed, so the next
                // run starts from the same number.
                this.bill_logisticsNo.Curlogisticsno = orginStartLogisticNo;
            }
            // The record is saved whether or not any number failed.
            ShipTmpAndLogisticNoPresenter.SaveShipTmpLogisticNo(this.bill_logisticsNo);
            if (errors.Length > 0) 
            {
                // For example, failed codes "A，B，" become "订单号:A，B运单号生成失败".
                errors = "订单号:" + errors.TrimEnd('，') + "运单号生成失败";
            }
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// The designer sets Checked before it attaches this handler, so the handler does not run
        /// during InitializeComponent. When it does run with the box checked, it shows the number
        /// inputs and reapplies the same company rules as the selection handler, which requires
        /// CurrentShipTemplate to be set.
        /// </summary>
        private void chkAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkAuto.Checked)
            {
                this.lblLogisticNo.Visible = true;
                this.lblPic.Visible = true;
                this.txtLogisticNo.Visible = true;
                this.lblAdd.Visible = true;
                this.cmbRule.Visible = true;
                this.cmbAutoType.Visible = true;

                if (this.CurrentShipTemplate.Shipcompanyname.ToLower().Contains("ems") || this.CurrentShipTemplate.Shipcompanyname.Contains("邮政"))
                {
                    if (this.CurrentShipTemplate.Shipcompanyname == "邮政国内小包")
                    {
                        this.lblAdd.Visible = true;
                        this.cmbRule.Visible = true;
                        this.rdoAdd.Checked = true;
                        this.rdoDefault.Checked = false;
                        this.rdoAdd.Visible = false;
                        this.rdoDefault.Visible = false;
                    }
                    else
                    {
                        Boolean isdefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-邮政包裹", "isDefault", "true"));
                        this.lblAdd.Visible = true;
                        this.cmbRule.Visible = true;
                        this.rdoAdd.Checked = !isdefault;
                        this.rdoDefault.Checked = isdefault;
                        this.rdoAdd.Visible = true;
                        this.rdoDefault.Visible = true;
                    }
                }
                else if (this.CurrentShipTemplate.Shipcompanyname.Contains("宅急送"))
                {
                    Boolean isdefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-宅急送", "isDefault", "true"));
                    this.lblAdd.Visible = true;
                    this.cmbRule.Visible = true;
                    this.rdoAdd.Checked = !isdefault;
                    this.rdoDefault.Checked = isdefault;
                    this.rdoAdd.Visible = true;
                    this.rdoDefault.Visible = true;
                }
                else if (this.CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
                {
                    Boolean isdefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-顺丰速运", "isDefault", "true"));
                    this.lblAdd.Visible = true;
                    this.cmbRule.Visible = true;
                    this.rdoAdd.Checked = !isdefault;
                    this.rdoDefault.Checked = isdefault;
                    this.rdoAdd.Visible = true;
                    this.rdoDefault.Visible = true;
                }
                else
                {
                    this.lblAdd.Visible = true;
                    this.cmbRule.Visible = true;
                    this.rdoAdd.Checked = true;
                    this.rdoDefault.Checked = false;
                    this.rdoAdd.Visible = false;
                    this.rdoDefault.Visible = false;
                }
            }
            else
            {
                // Unchecking hides every number input, including the rule radios.
                this.lblLogisticNo.Visible = false;
                this.lblPic.Visible = false;
                this.txtLogisticNo.Visible = false;
                this.lblAdd.Visible = false;
                this.rdoAdd.Visible = false;
                this.rdoDefault.Visible = false;
                this.cmbRule.Visible = false;
                this.cmbAutoType.Visible = false;
            }
        }
        #endregion
    }
}
