/*
 * Lets the user choose which fields of a shipping template get printed, and saves those choices.
 * The template-bound constructor calls InitalView, which copies each stored label's Show flag onto
 * its checkbox. The constructor then ticks the extra options listed in a comma-separated string
 * that is loaded by template Id. Each change handler is attached only after its checkbox is first
 * set, so the shared map fieldName2printState collects just the label states changed after that
 * point, keyed by each checkbox's Tag. On confirm, btnConfirm_Click writes those states and the
 * free-text values back into the label list, builds a new option string, and saves both through
 * dzmdPresenter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Presenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public partial class SetPrintContentView : XtraForm
    {
        public IShipTemplateManagePresenter Presenter;
        /// <summary>
        /// Created with the form. It loads the extra-option string in the constructor, and on
        /// confirm it saves both the template and that string.
        /// </summary>
        public IDzmdSetPrintContentPresenter dzmdPresenter = new DzmdSetPrintContentPresenter();
        /// <summary>
        /// Set only by the entity constructor. The label objects in its list are changed in place
        /// on confirm, so anyone holding the same entity sees the new Show and Remark values.
        /// </summary>
        ShipTemplateEntity shipTemplateEntity;
        /// <summary>
        /// Maps a label Name (held in the checkbox's Tag) to the checked state last recorded for
        /// it. Labels missing from the map keep their stored Show on confirm. Created only by the
        /// entity constructor.
        /// </summary>
        Dictionary<string, bool> fieldName2printState;
        /// <summary>
        /// Builds the bare form and sets its icon; no template is loaded.
        /// </summary>
        public SetPrintContentView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon; //加入图标代码，点击发件设置"打印内容设置"时显示
        }
        /// <summary>
        /// 订单编号Payment
        /// </summary>
        /// <param name="entity"></param>
        public SetPrintContentView(ShipTemplateEntity entity)
        {
            // Order matters. The map must exist before InitalView attaches handlers that write
            // into it. InitalView must also run before the options below are ticked, so that
            // ticking chkPrdNums can reach its handler when its label was loaded.
            InitializeComponent();
            fieldName2printState = new Dictionary<string, bool>();
            shipTemplateEntity = entity;
            InitalView(shipTemplateEntity);

            //读取是否商品信息-订单编号同代收金额一起打印 
            string PrdContent = this.dzmdPresenter.SelectDzmdPrdInfo(shipTemplateEntity.ShipTemplate.Id.ToString());
            if (!string.IsNullOrEmpty(PrdContent))
            {
                char[] chr = { ',' };
                string[] strArr = PrdContent.Split(chr);
                for (int i = 0; i < strArr.Length; i++)
                {
                    if (strArr[i] == "Payment")
                    {
                        this.chkPayment.Checked = true;
                    }
                    else if (strArr[i] == "PPCOD")
                    {
                        this.chkPpcod.Checked = true;
                    }
                    else if (strArr[i] == "Mark")
                    {
                        this.ckbMark.Checked = true;
                    }
                    else if (strArr[i] == "PackageCenterCode")
                    {
                        this.ckbPackageCenterCode.Checked = true;
                    }
                    else if (strArr[i] == "PackageCenterName")
                    {
                        this.ckbPackageCenterName.Checked = true;
                    }
                    else if (strArr[i] == "Nums")
                    {
                        // chkPrdNums is also set from its own label in InitalView. If that label
                        // was hidden and this token is present, the change fires its handler and
                        // records the label as shown in the map.
                        this.chkPrdNums.Checked = true;
                    }
                    else if (strArr[i] == "TotalNums")
                    {
                        this.cbkTotalNum.Checked = true;
                    }
                }
            }
            else
            {
                // With no stored list these two stay cleared; the designer sets no Checked value,
                // so they start unchecked anyway.
                this.chkPayment.Checked = false;
                this.chkPpcod.Checked = false;
            }

            // For this one carrier name, the otherwise hidden chkDelMoney is shown and ticked. No
            // handler is attached to it, so its state only feeds the product-info Show flag on
            // confirm.
            if (shipTemplateEntity.ShipTemplate.Shipcompanyname == "京东快递")
            {
                this.chkDelMoney.Visible = true;
                this.chkDelMoney.Checked = true;
            }

            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon; //加入图标代码，点击发件设置"打印内容设置"时显示
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="shipTemplateEntity"></param>
        public void InitalView(ShipTemplateEntity shipTemplateEntity)
        {
            IList<Sys_shipTemplateLable> listShipTemplateLables = shipTemplateEntity.listTemplayeLabel;
            // A null list leaves every checkbox at its designer state.
            if (listShipTemplateLables != null)
            {
                foreach (Sys_shipTemplateLable item in listShipTemplateLables)
                {
                    switch (item.Name)
                    {
                        case "发货日期":
                            this.chkDataS.Checked = item.Show;
                            chkDataS.Tag = "发货日期";
                            chkDataS.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "发货地址":
                            this.chkAddressS.Checked = item.Show;
                            chkAddressS.Tag = "发货地址";
                            chkAddressS.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "始发城市":
                            this.chkStarS.Checked = item.Show;
                            chkStarS.Tag = "始发城市";
                            chkStarS.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "发货人公司名称":
                            this.chkUnitNameS.Checked = item.Show;
                            chkUnitNameS.Tag = "发货人公司名称";
                            chkUnitNameS.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "发货人手机":
                            this.chkMobileS.Checked = item.Show;
                            chkMobileS.Tag = "发货人手机";
                            chkMobileS.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "发货人":
                            this.ckbNameS.Checked = item.Show;
                            ckbNameS.Tag = "发货人";
                            ckbNameS.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "发货人邮编":
                            this.chkZipCodeS.Checked = item.Show;
                            chkZipCodeS.Tag = "发货人邮编";
                            chkZipCodeS.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "发货人签名":
                            this.chkWriteS.Checked = item.Show;
                            chkWriteS.Tag = "发货人签名";
                            chkWriteS.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "发货人电话":
                            this.chkPhoneS.Checked = item.Show;
                            chkPhoneS.Tag = "发货人电话";
                            chkPhoneS.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "卖家自定义1": this.chkZDY1S.Checked = item.Show;
                            chkZDY1S.Tag = "卖家自定义1";
                            chkZDY1S.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "卖家自定义2":
                            this.chkZDY2S.Checked = item.Show;
                            chkZDY2S.Tag = "卖家自定义2";
                            chkZDY2S.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "卖家自定义3":
                            this.chkZDY3S.Checked = item.Show;
                            chkZDY3S.Tag = "卖家自定义3";
                            chkZDY3S.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "收货人地址":
                            chkAddressR.Checked = item.Show;
                            chkAddressR.Tag = "收货人地址";
                            chkAddressR.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "所在城市":
                            chkCityR.Checked = item.Show;
                            chkCityR.Tag = "所在城市";
                            chkCityR.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "所在省":
                            this.chkProvince.Checked = item.Show;
                            chkProvince.Tag = "所在省";
                            chkProvince.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "所在地区(县)":
                            this.chkCounty.Checked = item.Show;
                            chkCounty.Tag = "所在地区(县)";
                            chkCounty.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "收货人单位名称":
                            this.chkUnitNameR.Checked = item.Show;
                            chkUnitNameR.Tag = "收货人单位名称";
                            chkUnitNameR.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "收货人手机":
                            this.chkMobileR.Checked = item.Show;
                            chkMobileR.Tag = "收货人手机";
                            chkMobileR.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "收货人名称":
                            this.chkNameR.Checked = item.Show;
                            chkNameR.Tag = "收货人名称";
                            chkNameR.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "收货人邮编":
                            this.chkZipCodeR.Checked = item.Show;
                            chkZipCodeR.Tag = "收货人邮编";
                            chkZipCodeR.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "收货人电话":
                            this.chkPhoneR.Checked = item.Show;
                            chkPhoneR.Tag = "收货人电话";
                            chkPhoneR.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "买家账号":
                            this.chkbuyNameR.Checked = item.Show;
                            chkbuyNameR.Tag = "买家账号";
                            chkbuyNameR.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "买家自定义1":
                            this.chkZDY1R.Checked = item.Show;
                            chkZDY1R.Tag = "买家自定义1";
                            chkZDY1R.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "买家自定义2":
                            this.chkZDY2R.Checked = item.Show;
                            chkZDY2R.Tag = "买家自定义2";
                            chkZDY2R.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "买家自定义3":
                            this.chkZDY3R.Checked = item.Show;
                            chkZDY3R.Tag = "买家自定义3";
                            chkZDY3R.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        // The text box is enabled to match the checkbox and shows the label's
                        // Remark. ckPrint_CheckedChanged keeps the two in step afterwards.
                        case "直接打印1":
                            this.chkPrintOne.Checked = item.Show;
                            chkPrintOne.Tag = "直接打印1";
                            this.txtPrintOne.Enabled = this.chkPrintOne.Checked;
                            txtPrintOne.Text = item.Remark;
                            chkPrintOne.CheckedChanged += new EventHandler(ckPrint_CheckedChanged); 
                            break;

                        case "直接打印2":
                            this.chkPrintTwo.Checked = item.Show;
                            chkPrintTwo.Tag = "直接打印2";
                            this.txtPrintTwo.Enabled = this.chkPrintTwo.Checked;
                            txtPrintTwo.Text = item.Remark;
                            chkPrintTwo.CheckedChanged+=new EventHandler(chPrintTwo_CheckedChanged);
                           
                            break;

                        case "直接打印3":
                            this.chkPrintThree.Checked = item.Show;
                            chkPrintThree.Tag = "直接打印3";
                            this.txtPrintThree.Enabled = this.chkPrintThree.Checked;
                            txtPrintThree.Text = item.Remark;
                            chkPrintThree.CheckedChanged += new EventHandler(chPrintThree_CheckedChanged);
                           
                            break;

                        case "数量/总计":
                            this.chkNums.Checked = item.Show;
                            chkNums.Tag = "数量/总计";
                            chkNums.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);

                            break;
                        // The Tag must equal the label Name character for character, here
                        // including the full-width brackets, because confirm looks the map up by
                        // Name.
                        case "销售属性（仅显示值）":
                            this.chkSellProperty.Checked = item.Show;
                            chkSellProperty.Tag = "销售属性（仅显示值）";
                            chkSellProperty.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "商家编码":
                            this.chkPrdCode.Checked = item.Show;
                            chkPrdCode.Tag = "商家编码";
                            chkPrdCode.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "商品简称":
                            this.chkPrdShortName.Checked = item.Show;
                            chkPrdShortName.Tag = "商品简称";
                            chkPrdShortName.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "商品名称":
                            this.chkPrdName.Checked = item.Show;
                            chkPrdName.Tag = "商品名称";
                            chkPrdName.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "卖家留言":
                            this.chkSellerTag.Checked = item.Show;
                            chkSellerTag.Tag = "卖家留言";
                            chkSellerTag.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "买家留言":
                            this.chkBuyerTag.Checked = item.Show;
                            chkBuyerTag.Tag = "买家留言";
                            chkBuyerTag.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "便签": this.chkTag.Checked = item.Show;
                            chkTag.Tag = "便签";
                            chkTag.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;
                        case "订单编号":
                            this.chkOrderCode.Checked = item.Show;
                            chkOrderCode.Tag = "订单编号";
                            chkOrderCode.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);
                            break;

                        case "单品数量":
                            this.chkPrdNums.Checked = item.Show;
                            chkPrdNums.Tag = "单品数量";
                            chkPrdNums.CheckedChanged += new EventHandler(ckbNameS_CheckedChanged);

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // A text box is enabled exactly when its checkbox is ticked. So this rejects a ticked
            // free-text field whose text is empty or only spaces, and shows a message.
            if (this.txtPrintOne.Enabled && string.IsNullOrEmpty(this.txtPrintOne.Text.Trim()))
            {
                MessageBox.Show("请填写直接打印");
               
                return;
            }

            if (this.txtPrintTwo.Enabled && string.IsNullOrEmpty(this.txtPrintTwo.Text.Trim()))
            {
                MessageBox.Show("请填写直接打印");
                
                return;
            }

            if (this.txtPrintThree.Enabled && string.IsNullOrEmpty(this.txtPrintThree.Text.Trim()))
            {
                MessageBox.Show("请填写直接打印");
               
                return;
            }

            // Position of the product-info label, kept for the count check after the loop; it
            // stays 0 if no label has that Name.
            int index = 0;

            // The null check is part of the loop condition, so a null list runs no iterations.
            for (int i = 0; this.shipTemplateEntity.listTemplayeLabel != null && i < this.shipTemplateEntity.listTemplayeLabel.Count;i++ )
            {
                // Only labels whose checkbox state was recorded are overwritten; the others keep
                // the Show they were loaded with.
                if (fieldName2printState.ContainsKey(this.shipTemplateEntity.listTemplayeLabel[i].Name))
                {
                    this.shipTemplateEntity.listTemplayeLabel[i].Show = fieldName2printState[this.shipTemplateEntity.listTemplayeLabel[i].Name];
                }
                // Remark is taken from the trimmed text box whether or not the checkbox is ticked,
                // so the current text is stored even when the box is disabled.
                if (this.shipTemplateEntity.listTemplayeLabel[i].Name == "直接打印1")
                {
                    this.shipTemplateEntity.listTemplayeLabel[i].Remark = this.txtPrintOne.Text.Trim();
                }
                else if (this.shipTemplateEntity.listTemplayeLabel[i].Name == "直接打印2")
                {
                    this.shipTemplateEntity.listTemplayeLabel[i].Remark = this.txtPrintTwo.Text.Trim();
                }
                else if (this.shipTemplateEntity.listTemplayeLabel[i].Name == "直接打印3")
                {
                    this.shipTemplateEntity.listTemplayeLabel[i].Remark = this.txtPrintThree.Text.Trim();
                }

                // The product-info label has no checkbox of its own; it is shown when any of six
                // product checkboxes is ticked. Example: only chkPrdName ticked gives true. All
                // six clear gives false, which the count check below may still turn to true.
                if (this.shipTemplateEntity.listTemplayeLabel[i].Name == "商品信息")
                {
                    index = i;
                    bool a, b, c, d, h, f;
                    a = this.chkNums.Checked;
                    b = this.chkPrdCode.Checked;
                    c = this.chkSellProperty.Checked;
                    d = this.chkPrdShortName.Checked;
                    h = this.chkPrdName.Checked;
                    f = this.chkDelMoney.Checked;

                    this.shipTemplateEntity.listTemplayeLabel[i].Show = a || b || c || d || h || f;

                }
            }
            // The labels are saved with the template once the count options are known. The extra
            // options below are not labels; they are saved separately as a comma list keyed by the template Id.
            //读取是否商品信息-订单编号同代收金额一起打印 
            string PrdContent = "";
            if (chkPayment.Checked)//代收金额
            {
                PrdContent += "Payment,";
            }
            if (chkPpcod.Checked)
            {
                PrdContent += "PPCOD,";
            }
            if (ckbMark.Checked)
            {
                PrdContent += "Mark,";
            }
            if (this.ckbPackageCenterCode.Checked)
            {
                PrdContent += "PackageCenterCode,";
            }
            if (this.ckbPackageCenterName.Checked)
            {
                PrdContent += "PackageCenterName,";
            }
            if (this.cbkTotalNum.Checked)
            {
                PrdContent += "TotalNums,";
            }
            if (this.chkPrdNums.Checked)
            {
                PrdContent += "Nums,";
            }
            // Drops the trailing comma. With Payment and Nums ticked, "Payment,Nums," becomes
            // "Payment,Nums". With nothing ticked the string stays empty, which the constructor
            // reads next time as no options.
            if (PrdContent.Length > 0)
            {
                PrdContent = PrdContent.Substring(0, PrdContent.Length - 1);
            }

            // IndexOf is a substring search, so both "Nums" and "TotalNums" match. Example:
            // "Mark,TotalNums" gives 5, which forces the product-info label shown even with all
            // six product checkboxes clear.
            if (this.shipTemplateEntity.listTemplayeLabel != null && this.shipTemplateEntity.listTemplayeLabel[index].Show == false && PrdContent.IndexOf("Nums") >=0  )
            {
                this.shipTemplateEntity.listTemplayeLabel[index].Show = true;
            }

            // The template and its labels are saved first, then the option string, both under the
            // same template Id.
            this.dzmdPresenter.SaveShipTemplateAndLables(this.shipTemplateEntity);
            this.dzmdPresenter.SaveDzmdPrdInfo(this.shipTemplateEntity.ShipTemplate.Id, PrdContent);
            // OK tells the caller the choices were saved; cancel only closes.
            this.DialogResult = DialogResult.OK;
            this.Close();

        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving. Label objects are not touched before confirm, because changes
            // live only in the map until then.
            this.Close();
        }

        /// <summary>
        /// Shared by every label checkbox; the sender's Tag decides which label's state is
        /// recorded.
        /// </summary>
        private void ckbNameS_CheckedChanged(object sender, EventArgs e)
        {
           
            AddOrUpdateDic(sender as CheckBox);
        }

        /// <summary>
        /// Besides recording the state, this enables or disables the first text box, and confirm's
        /// empty-text check relies on that Enabled flag.
        /// </summary>
        private void ckPrint_CheckedChanged(object sender, EventArgs e)
        {
            this.txtPrintOne.Enabled = this.chkPrintOne.Checked;
           
            AddOrUpdateDic(sender as CheckBox);
        }

        private void chPrintTwo_CheckedChanged(object sender, EventArgs e)
        {
            this.txtPrintTwo.Enabled = this.chkPrintTwo.Checked;
            
            AddOrUpdateDic(sender as CheckBox);
        }

        private void chPrintThree_CheckedChanged(object sender, EventArgs e)
        {
            this.txtPrintThree.Enabled = this.chkPrintThree.Checked;
          
           
            AddOrUpdateDic(sender as CheckBox);
        }


        /// <summary>
        /// Needs chk.Tag to be set; InitalView sets it before attaching any handler that calls
        /// this. A repeat toggle overwrites the entry, so the map holds only the latest state per
        /// label.
        /// </summary>
        void AddOrUpdateDic(CheckBox chk)
        {
            if (fieldName2printState.ContainsKey(chk.Tag.ToString()))
            {
                fieldName2printState[chk.Tag.ToString()]=chk.Checked;
            }
            else
            {
                fieldName2printState.Add(chk.Tag.ToString(), chk.Checked);
            }
        }

     

        /// <summary>
        /// Records the paired checkbox's current state again while the box is enabled. The text
        /// itself is read from the box on confirm, not from the map.
        /// </summary>
        private void txtPrintOne_TextChanged(object sender, EventArgs e)
        {
            if (this.txtPrintOne.Enabled)
            {
                AddOrUpdateDic(chkPrintOne);
            }
        }

        private void txtPrintTwo_TextChanged(object sender, EventArgs e)
        {
            if (this.txtPrintTwo.Enabled)
            {
                AddOrUpdateDic(chkPrintTwo);
            }
        }

        private void txtPrintThree_TextChanged(object sender, EventArgs e)
        {
            if (this.txtPrintThree.Enabled)
            {
                AddOrUpdateDic(chkPrintThree);
            }
        } 
    }
}
