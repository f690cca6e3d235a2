/*
 * A DevExpress user control for editing one item's base listing data: name, shop sorts, service
 * flags, price, location, shipping, on-sell schedule, stock-deduction mode, barcode, selling point
 * and photos. The host first calls InitializeView to bind the lookup combos and attach their
 * selection handlers, then LoadBaseInfo to copy a stored Sp_item into the controls;
 * GetBaseInfoViewEntity reads the controls back into a new Sp_item. Selection handlers enable,
 * disable or show dependent fields, and the EditValueChanged handlers turn full-width characters
 * into half-width ones as the user types. Two pieces of state are shared across methods: _shopId,
 * set by SetControls, controls the shop-sort button and the shipping-template controls, and
 * btnSelectShopSort.Tag holds the chosen sort ids. The SelectShopSort and ProvinceChanged events
 * pass work to the host, which supplies data back through SetShopSort and BindingCity.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Controls;
using Renrafen.Tool.ComModule.Item.View.UCL;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System.Drawing;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Item.View
{
    public partial class BaseInfoTaobaoUCL : XtraUserControl
    {
        /// <summary>
        /// event used to select shop sort
        /// </summary>
        public event SelectShopSortEventHandle SelectShopSort;

        /// <summary>
        /// 当用户选择省级联动
        /// </summary>
        public event ProvinceChangedEventHandle ProvinceChanged;

        /// <summary>
        /// Holds 0 until the photo control raises PhotoModified, which sets it to 1. LoadSpItem
        /// replaces it with the stored value, and GetSpItem copies it into Sp_item.Photomodified.
        /// </summary>
        private int photoModified = 0;
        /// <summary>
        /// Set only by SetControls. A value above 0 enables shop-sort selection and lets the
        /// shipping-template combo, help link and refresh button appear.
        /// </summary>
        private int _shopId = 0;
        private String temp = "";

        /// <summary>
        /// The EditValueChanged handlers are wired in InitializeComponent. The KeyPress filters and
        /// the photo-change subscription are attached here, so they also apply only after
        /// InitializeComponent has created the controls.
        /// </summary>
        public BaseInfoTaobaoUCL()
        {
            InitializeComponent();
            this.txtPrice.KeyPress += new KeyPressEventHandler(txtPrice_KeyPress);
            this.txtPriceRise.KeyPress += new KeyPressEventHandler(txtPriceRise_KeyPress);
            this.txtShipEMS.KeyPress += new KeyPressEventHandler(txtShipEMS_KeyPress);
            this.txtShipFast.KeyPress += new KeyPressEventHandler(txtShipFast_KeyPress);
            this.txtShipSlow.KeyPress += new KeyPressEventHandler(txtShipSlow_KeyPress);
            this.txtNums.KeyPress += new KeyPressEventHandler(txtNums_KeyPress);
            this.photoUCL.PhotoModified += new PhotoModifiedEventHandle(photoUCL_PhotoModified);
        }

        /// <summary>
        /// char.IsNumber is true for any Unicode numeric character, including full-width digits.
        /// Full-width digits therefore get through, and GetSpItem converts them later with
        /// TransToHalfChar.
        /// </summary>
        void txtShipSlow_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows digits, backspace, Enter and a single '.'. A '.' typed into an empty box is
            // swallowed, and "0." is placed in the box instead, with the caret at the end.
            if (!char.IsNumber(e.KeyChar))
            {
                if (e.KeyChar != '\b' && e.KeyChar != '\r' && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else if (e.KeyChar == '.')
                {
                    if (this.txtShipSlow.Text.IndexOf(".") != -1)
                    {
                        e.Handled = true;
                    }
                    else if (this.txtShipSlow.Text.Trim() == string.Empty)
                    {
                        e.Handled = true;
                        this.txtShipSlow.Text = "0.";
                        this.txtShipSlow.SelectionStart = this.txtShipSlow.Text.Length;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same key rules as the surface-mail fee box, applied to the express fee box.
        /// </summary>
        void txtShipFast_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar))
            {
                if (e.KeyChar != '\b' && e.KeyChar != '\r' && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else if (e.KeyChar == '.')
                {
                    if (this.txtShipFast.Text.IndexOf(".") != -1)
                    {
                        e.Handled = true;
                    }
                    else if (this.txtShipFast.Text.Trim() == string.Empty)
                    {
                        e.Handled = true;
                        this.txtShipFast.Text = "0.";
                        this.txtShipFast.SelectionStart = this.txtShipFast.Text.Length;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same key rules as the surface-mail fee box, applied to the EMS fee box.
        /// </summary>
        void txtShipEMS_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar))
            {
                if (e.KeyChar != '\b' && e.KeyChar != '\r' && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else if (e.KeyChar == '.')
                {
                    if (this.txtShipEMS.Text.IndexOf(".") != -1)
                    {
                        e.Handled = true;
                    }
                    else if (this.txtShipEMS.Text.Trim() == string.Empty)
                    {
                        e.Handled = true;
                        this.txtShipEMS.Text = "0.";
                        this.txtShipEMS.SelectionStart = this.txtShipEMS.Text.Length;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same key rules as the fee boxes. The designer creates this box disabled, and
        /// only cmbSellType_SelectedIndexChanged enables it.
        /// </summary>
        void txtPriceRise_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar))
            {
                if (e.KeyChar != '\b' && e.KeyChar != '\r' && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else if (e.KeyChar == '.')
                {
                    if (this.txtPriceRise.Text.IndexOf(".") != -1)
                    {
                        e.Handled = true;
                    }
                    else if (this.txtPriceRise.Text.Trim() == string.Empty)
                    {
                        e.Handled = true;
                        this.txtPriceRise.Text = "0.";
                        this.txtPriceRise.SelectionStart = this.txtPriceRise.Text.Length;
                    }
                }
            }
        }

        /// <summary>
        /// Must run before LoadBaseInfo, because LoadSpItem selects combo items by value and needs
        /// the lists already bound. A null list leaves its combo untouched, because the binding
        /// helpers return early. The Items.Count checks below keep SelectedIndex from being set to
        /// 0 on an empty combo. The sell-type handler is attached but no item is preselected, so
        /// the price-rise box stays disabled until a sell type is chosen.
        /// </summary>
        public void InitializeView( ItemTaobaoInitializeInfo initializeInfo)
        {
            // init substock
            this.BindSubStock();

            // init on sell hour
            this.BindingSysEnumItemList(this.cmbHour, initializeInfo.HourList);

            // init on sell min
            this.BindingSysEnumItemList(this.cmbMin, initializeInfo.MinuteList);

            // init neworold
            this.BindingSysEnumItemList(this.cmbNewOrOld, initializeInfo.NewOrOldList);

            // init on sell day
            this.BindingSysEnumItemList(this.cmbOnSellDay, initializeInfo.OnSellList);

            // init sell type
            this.BindingSysEnumItemList(this.cmbSellType, initializeInfo.SellTypeList);

            // init ship way
            this.BindingSysEnumItemList(this.cmbShipWay, initializeInfo.ShipWayList);

            // init province
            this.BindingSysAddressList(this.cmbProvince, initializeInfo.ProvinceList);

            // init ship tpl
            this.BindingSysShopShipList(initializeInfo.SysShopShipList);

            // wire
            this.cmbSellType.SelectedIndexChanged += new EventHandler(cmbSellType_SelectedIndexChanged);

            // Resetting to -1 before subscribing makes the later change to 0 a real index change.
            // The handler therefore runs once and sets the enabled state of the date, hour and
            // minute controls for the first entry.
            this.cmbOnSellDay.SelectedIndex = -1;
            this.cmbOnSellDay.SelectedIndexChanged += new EventHandler(cmbOnSellDay_SelectedIndexChanged);
            if (this.cmbOnSellDay.Items.Count > 0)
            {
                this.cmbOnSellDay.SelectedIndex = 0;
            }


            // Uses the same reset-subscribe-select pattern, so the ship-way handler lays out the
            // fee and template controls for the first entry. It reads _shopId at this moment, so a
            // SetControls call made later has no effect on the layout until the ship way is
            // selected again.
            this.cmbShipWay.SelectedIndex = -1;
            this.cmbShipWay.SelectedIndexChanged += new EventHandler(cmbShipWay_SelectedIndexChanged);
            if (this.cmbShipWay.Items.Count > 0)
            {
                this.cmbShipWay.SelectedIndex = 0;
            }


            // Selecting the first province here raises ProvinceChanged, so the host gets a chance
            // to fill cmbCity through BindingCity before any item is loaded.
            this.cmbProvince.SelectedIndex = -1;
            this.cmbProvince.SelectedIndexChanged += new EventHandler(cmbProvince_SelectedIndexChanged);
            if (this.cmbProvince.Items.Count > 0)
            {
                this.cmbProvince.SelectedIndex = 0;
            }

            // This default date is overwritten by LoadSpItem whenever a stored date is present.
            this.dtOnSellDate.Value = DateTime.Now;
            
        }

        /// <summary>
        /// Binds two fixed stock-deduction choices whose values are the strings "1" and "2".
        /// GetSpItem converts the selected value to an int, and LoadSpItem selects by the string
        /// form of Substock. No choice is preselected.
        /// </summary>
        private void BindSubStock()
        {
            List<Bean> substockList = new List<Bean>();
            substockList.Add(new Bean { Name = "拍下减库存", Value = "1" });
            substockList.Add(new Bean { Name = "付款减库存", Value = "2"});

            this.cmbCuKunCount.DataSource = substockList;
            this.cmbCuKunCount.ValueMember = "Value";
            this.cmbCuKunCount.DisplayMember = "Name";

            this.cmbCuKunCount.SelectedIndex = -1;
        }

        /// <summary>
        /// A null list returns early and keeps the current selection. Example: sorts {Id 3, "A"}
        /// and {Id 7, "B"} build the name ",A,B", which is trimmed to "A,B", and the id list [3,
        /// 7]. An empty list clears the text and stores empty lists in both Tags.
        /// </summary>
        public void SetShopSort(IList<Sys_shopSort> sysShopSortList)
        {
            if (sysShopSortList == null)
            {
                return;
            }

            IList<int> shopSortIdList = new List<int>();
            string shopSortName = string.Empty;
            foreach (Sys_shopSort shopSort in sysShopSortList)
            {
                shopSortIdList.Add(shopSort.Id);
                shopSortName += "," + shopSort.Sortname;
            }

            // fill into name
            this.txtShopSort.Text = shopSortName.Trim(new char[] { ',' });

            // set tag
            this.txtShopSort.Tag = sysShopSortList;
            // This id list is what GetSpItem serializes into Shopsortids and what
            // btnSelectShopSort_Click passes to SelectShopSort subscribers.
            this.btnSelectShopSort.Tag = shopSortIdList;
        }

        /// <summary>
        /// Sp_item and the picture info are read fresh on every call. NewShopSortList comes from
        /// txtShopSort.Tag, which only SetShopSort assigns, so it is null until that method has
        /// run.
        /// </summary>
        public BaseInfoTaobaoViewEntity GetBaseInfoViewEntity()
        {
            BaseInfoTaobaoViewEntity ret = new BaseInfoTaobaoViewEntity();
            ret.Sp_item = this.GetSpItem();
            ret.PictureInfoList = this.photoUCL.GetPictureInfo();

            ret.NewShopSortList = this.txtShopSort.Tag as IList<Sys_shopSort>;

            return ret;
        }

        /// <summary>
        /// Builds a new Sp_item from the current control values. Flags are written either as
        /// "true"/"false" strings or as "1"/"0" codes with display names, and LoadSpItem reads back
        /// the same formats. Combo values are converted with DataConvert, so a combo with no
        /// selection still yields a value rather than an exception.
        /// </summary>
        private Sp_item GetSpItem()
        {
            Sp_item spItem = new Sp_item();
            // name
            spItem.Name = this.txtName.Text;

            // shopsortnames
            spItem.Shopsortnames = this.txtShopSort.Text;

            // Ids are written with a leading and a trailing comma, so [3, 7] becomes ",3,7,". A
            // missing or empty list leaves Shopsortids unassigned.
            if (this.btnSelectShopSort.Tag is IList<int>)
            {
                IList<int> ssList = this.btnSelectShopSort.Tag as IList<int>;
                if (ssList != null && ssList.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (int i in ssList)
                    {
                        sb.Append("," + i);
                    }

                    sb.Append(",");

                    // assign value..
                    spItem.Shopsortids = sb.ToString();
                }
            }
                    

            // isrmd
            spItem.Isrmd = this.chkIsRmd.Checked ? "true" : "false";

            // isticket
            if (this.chkIsTicket.Checked)
            {
                // The code "1" is paired with the display name 有, and "0" below with 无. LoadSpItem
                // checks only the code.
                spItem.Isticket = "1";
                spItem.Ticketname = "有";
            }
            else
            {
                spItem.Isticket = "0";
                spItem.Ticketname = "无";
            }


            // isrepair
            if (this.chkIsRepair.Checked)
            {
                spItem.Isrepair = "1";
                spItem.Repairname = "有";
            }
            else
            {
                spItem.Isrepair = "0";
                spItem.Repairname = "无";
            }

            // neworold
            spItem.Neworold = DataConvert.ToString(this.cmbNewOrOld.SelectedValue);

            // nums
            spItem.Nums = DataConvert.ToInt(this.txtNums.Text);

            // 3C证书
            spItem.Operatetypes = this.txt3CNumber.Text;

            // isreturn
            spItem.Isreturn = this.chkIsReturn.Checked ? "true" : "false";

            // code
            spItem.Code = this.txtStockCode.Text;

            // selltype
            spItem.Selltype = DataConvert.ToString(this.cmbSellType.SelectedValue);
            // The display text is stored alongside the selected code, so both the value and the
            // visible name reach Sp_item.
            spItem.Selltypename = this.cmbSellType.Text;

            // price
            spItem.Price = DataConvert.ToDecimal(this.txtPrice.Text);

            // pricerise
            spItem.Pricerise = DataConvert.ToDecimal(this.txtPriceRise.Text);

            // province/city
            spItem.Province = DataConvert.ToString(this.cmbProvince.SelectedValue);
            // Province and city are each stored as an address code plus the visible text. The
            // codes are what LoadSpItem uses to reselect them.
            spItem.Provincename = this.cmbProvince.Text;
            spItem.City = DataConvert.ToString(this.cmbCity.SelectedValue);
            spItem.Cityname = this.cmbCity.Text;

            //Discount
            spItem.Discount = this.chkDiscount.Checked?"true":"false";

            // The custom-made checkbox is written to the Is3D field, and LoadSpItem reads it back
            // from the same field.
            spItem.Is3D = this.chkCustomMade.Checked ? "true" : "false";

            // shipway
            spItem.Shipway = DataConvert.ToString(this.cmbShipWay.SelectedValue);
            spItem.Shipwayname = this.cmbShipWay.Text;
            // Template mode is decided by comparing the visible text with 运费模板, the same test
            // cmbShipWay_SelectedIndexChanged uses to hide the fee boxes.
            spItem.Useshiptpl = this.cmbShipWay.Text.Equals("运费模板") ? "true" : "false";

            // shiptplid
            spItem.Shiptplid = DataConvert.ToInt(this.cmbShipTpl.SelectedValue); 

            // shipslow
            spItem.Shipslow = DataConvert.ToDecimal(TransToHalfChar(this.txtShipSlow.Text));
            
            // shipfast
            spItem.Shipfast = DataConvert.ToDecimal(TransToHalfChar(this.txtShipFast.Text));

            // shipems
            spItem.Shipems = DataConvert.ToDecimal(TransToHalfChar(this.txtShipEMS.Text));
            
            // onsell
            spItem.Onsell = DataConvert.ToString(this.cmbOnSellDay.SelectedValue);

            // onselldate
            spItem.Onselldate = this.dtOnSellDate.Value;

            // onsellhour
            spItem.Onsellhour = DataConvert.ToString(this.cmbHour.SelectedValue);
            
            // onsellmin
            spItem.Onsellmin = DataConvert.ToString(this.cmbMin.SelectedValue);
            
            // Photomodified
            spItem.Photomodified = this.photoModified;

            // Weight
            spItem.Weight = DataConvert.ToDecimal(this.txtItemWeight.Text.Trim());

            // 减库存方式
            spItem.Substock = DataConvert.ToInt(this.cmbCuKunCount.SelectedValue);

            // An empty size leaves Size unassigned. Otherwise the value gets a "bulk:" prefix
            // unless it already has one, so "0.5" becomes "bulk:0.5". LoadSpItem strips this back
            // to numbers with a regex.
            string size = this.txtItemSize.Text.Trim();
            if(!String.IsNullOrEmpty(size))
            {
                if (size.StartsWith("bulk:"))
                {
                    spItem.Size = size;
                }
                else 
                {
                    spItem.Size = "bulk:" + size;
                }
            }

            spItem.Barcode = this.txtBarCode.Text;
            spItem.SellPoint = this.txtSellPoint.Text;

            return spItem;
        }

        /// <summary>
        /// A null entity is ignored and the controls keep their values. Otherwise item fields load
        /// first, then photos.
        /// </summary>
        public void LoadBaseInfo(BaseInfoTaobaoViewEntity viewEntity)
        {
            if (viewEntity == null)
            {
                return;
            }

            this.LoadSpItem(viewEntity.Sp_item);
            this.photoUCL.FillPhotos(viewEntity.PictureInfoList);
        }

        /// <summary>
        /// Trim is called directly on the string members, so they must be non-null. Setting
        /// SelectedValue on the combos fires their SelectedIndexChanged handlers, so enabled and
        /// visible states follow the loaded data. Setting the province raises ProvinceChanged
        /// before the city is assigned.
        /// </summary>
        private void LoadSpItem(Sp_item spItem)
        {
            if (spItem == null)
            {
                return;
            }
            // name
            this.txtName.Text = spItem.Name;

            // shopsortnames
            this.txtShopSort.Text = spItem.Shopsortnames;

            // Example: ",3,7," splits, with empty entries removed, into [3, 7]. An empty
            // Shopsortids leaves whatever list the button Tag already held.
            if(!String.IsNullOrEmpty(spItem.Shopsortids))
            {
                IList<int> ids = new List<int>();
               
                String[] iStrs = spItem.Shopsortids.Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                foreach(String s in iStrs)
                {
                    ids.Add(DataConvert.ToInt(s));
                }
                this.btnSelectShopSort.Tag = ids;
            }

            // isrmd
            this.chkIsRmd.Checked = spItem.Isrmd.Trim().ToLower().Equals("true") ? true : false;

            // isticket
            if (spItem.Isticket.Trim().Equals("1"))
            {
                this.chkIsTicket.Checked = true;
            }
            else
            {
                this.chkIsTicket.Checked = false;
            }


            // isrepair
            if (spItem.Isrepair.Trim().Equals("1"))
            {
                this.chkIsRepair.Checked = true;
            }
            else
            {
                this.chkIsRepair.Checked = false;
            }

            // neworold
            this.cmbNewOrOld.SelectedValue = spItem.Neworold.Trim(); ;

            // nums
            this.txtNums.Text = spItem.Nums.ToString();

            // The 3C certificate number is kept in the Operatetypes field, matching GetSpItem.
            this.txt3CNumber.Text = spItem.Operatetypes.Trim();

            // isreturn
            this.chkIsReturn.Checked = spItem.Isreturn.Trim().ToLower().Equals("true") ? true : false;

            // code
            this.txtStockCode.Text = spItem.Code;

            // selltype
            this.cmbSellType.SelectedValue = spItem.Selltype.Trim();

            // price
            this.txtPrice.Text = spItem.Price.ToString();

            // pricerise
            this.txtPriceRise.Text = spItem.Pricerise.ToString();

            // province/city
           this.cmbProvince.SelectedValue = spItem.Province.Trim();

           // Succeeds only if cmbCity already contains this code, for example after a
           // ProvinceChanged handler has rebound the cities for the province selected just above.
           this.cmbCity.SelectedValue = spItem.City.Trim();

            //Discount
            this.chkDiscount.Checked = spItem.Discount.Trim().ToLower().Equals("true")?true:false;

            // The comparison is trimmed and case-insensitive, so "True" and " true" both check the
            // box.
            this.chkCustomMade.Checked = spItem.Is3D.Trim().ToLower().Equals("true") ? true:false;

            // shipway
            if(spItem.Shipwayname.Trim().Equals("运费模板"))
            {
                // Template mode is restored by position, selecting the third item, instead of by
                // the stored Shipway value. Selecting it runs the ship-way handler, which hides
                // the fee boxes.
                this.cmbShipWay.SelectedIndex = 2;
            }
            else 
            {
                this.cmbShipWay.SelectedValue = spItem.Shipway.Trim();
            }


            // shiptpl
            this.cmbShipTpl.SelectedValue = spItem.Shiptplid;
            
            // shipslow
            this.txtShipSlow.Text = spItem.Shipslow.ToString();
            // shipfast
            this.txtShipFast.Text = spItem.Shipfast.ToString();

            // shipems
            this.txtShipEMS.Text = spItem.Shipems.ToString();

            // onsell
            this.cmbOnSellDay.SelectedValue = spItem.Onsell.Trim();

            // onselldate
            if (spItem.Onselldate <= DateTime.MinValue)
            {
                this.dtOnSellDate.Value = DateTime.Now;
            }
            else
            {
                this.dtOnSellDate.Value = spItem.Onselldate;
            }

            // onsellhour
            this.cmbHour.SelectedValue = spItem.Onsellhour.Trim();

            // onsellmin
            this.cmbMin.SelectedValue = spItem.Onsellmin.Trim();

            // Photomodified
            this.photoModified = spItem.Photomodified;

            // Weight
            this.txtItemWeight.Text = DataConvert.ToString(spItem.Weight);

            // cubage

            string itemSize = string.Empty;
            // Pulls every decimal number out of Size. Example: "bulk:0.5" yields one match and
            // shows "0.5". "bulk:1.22*2.44*2.44" yields three matches whose product, 1.22 × 2.44 ×
            // 2.44 ≈ 7.263, is shown. No matches clears the box. Regex.Matches throws on a null
            // Size.
            Regex r = new Regex(@"\d+(\.\d+)?",RegexOptions.IgnoreCase);
            MatchCollection mc = r.Matches(spItem.Size);
            if (mc != null && mc.Count > 0)
            {
                if (mc.Count == 1)
                {
                    itemSize = mc[0].Value;
                }
                else if (mc.Count > 1)
                {// 1.22*2.44*2.44
                    double newSize = 1;
                    foreach (Match m in mc)
                    {
                        newSize *= DataConvert.ToDouble(m.Value);
                    }

                    itemSize = DataConvert.ToString(newSize);
                }

            }
            this.txtItemSize.Text = itemSize;

            // 减库存方式
            if (spItem.Substock != 0)
            {
                // A Substock of 0 leaves the selection as it was, since 0 matches neither of the
                // "1" and "2" choices.
                this.cmbCuKunCount.SelectedValue = DataConvert.ToString(spItem.Substock);
                
            }
            //barcode
            this.txtBarCode.Text = spItem.Barcode;
            //sellpoint
            this.txtSellPoint.Text = spItem.SellPoint;
        }

        /// <summary>
        /// Returns the raw text without parsing, so callers get exactly what was typed, after the
        /// half-width conversion.
        /// </summary>
        public string GetPrice()
        {
            return this.txtPrice.Text;
        }

        /// <summary>
        /// Clears every marker first, so only the keys in this dictionary end up red. The message
        /// strings are not used here, and keys that map to no control are skipped.
        /// </summary>
        public void SetControlTip(Dictionary<ValidatorTaobaoEnum, string> dicEnumAndMsg)
        {
            this.SetControlTipClear();
            foreach (KeyValuePair<ValidatorTaobaoEnum, string> pair in dicEnumAndMsg)
            {
                Control ctl = this.GetControl(pair.Key);
                
                if (ctl != null)
                {
                    ctl.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Province and City share one label, and OnSell and OnSellData share another. The three
        /// fee keys return the text boxes themselves, so their typed text turns red. Photo,
        /// shop-sort and new-ship-way keys have no control here and return null.
        /// </summary>
        private Control GetControl(ValidatorTaobaoEnum validatorEnum)
        {
            switch (validatorEnum)
            {
                case ValidatorTaobaoEnum.Name:
                    return this.lblPrdName;
                case ValidatorTaobaoEnum.Neworld:
                    return this.lblNewOrOld;
                case ValidatorTaobaoEnum.Price:
                    return this.lblPrice;
                case ValidatorTaobaoEnum.Province:
                case ValidatorTaobaoEnum.City:
                    return this.lblProvinceAndCity;
                case ValidatorTaobaoEnum.SellType:
                    return this.lblSellType;
                case ValidatorTaobaoEnum.PriceRise:
                    return this.lblPriceRise;
                case ValidatorTaobaoEnum.Nums:
                    return this.lblPrdNums;
                case ValidatorTaobaoEnum.Shipway:
                    return this.lblShipWay;
                case ValidatorTaobaoEnum.ShipSlow:
                    return this.txtShipSlow;
                case ValidatorTaobaoEnum.ShipFast:
                    return this.txtShipFast;
                case ValidatorTaobaoEnum.ShipEms:
                    return this.txtShipEMS;
                case ValidatorTaobaoEnum.ShipTpl:
                    return this.lblShipTpl;
                case ValidatorTaobaoEnum.OnSell:
                case ValidatorTaobaoEnum.OnSellData:
                    return this.lblOnSellDay;

                
                case ValidatorTaobaoEnum.PhotoRequire:
                case ValidatorTaobaoEnum.Photo1Require:
                case ValidatorTaobaoEnum.ShopSortIdRe:
                case ValidatorTaobaoEnum.ShopNameRe:
                case ValidatorTaobaoEnum.NewShipWayRe:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Visits every value of the enum, so any control that GetControl returns is reset to the
        /// default text colour.
        /// </summary>
        public void SetControlTipClear()
        {
            foreach (ValidatorTaobaoEnum validatorEnum in Enum.GetValues(typeof(ValidatorTaobaoEnum)))
            {
                Control ctl = GetControl(validatorEnum);
                
                if (ctl != null)
                {
                    ctl.ForeColor = SystemColors.ControlText;
                }
                
            }
        }

        /// <summary>
        /// A shopId of 0 or less disables shop-sort selection. The ship-way layout is not
        /// recalculated here and changes only on the next ship-way selection.
        /// </summary>
        public void SetControls(int shopId)
        {
            this._shopId = shopId;

            this.btnSelectShopSort.Enabled = shopId > 0 ? true : false;
            
        }

        #region event handler
        /// <summary>
        /// Passes the current id list, which can be null before any sort has been set, to every
        /// SelectShopSort subscriber.
        /// </summary>
        private void btnSelectShopSort_Click(object sender, EventArgs e)
        {
            if (this.SelectShopSort != null)
            {
                this.SelectShopSort(this.btnSelectShopSort.Tag as IList<int>);
            }
        }
        /// <summary>
        /// Only the text 拍卖 enables the price-rise controls. Disabling them keeps the typed value,
        /// and GetSpItem still reads it.
        /// </summary>
        private void cmbSellType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sellType = this.cmbSellType.Text;
            if (sellType == "拍卖")
            {
                this.lblPriceRise.Enabled = true;
                this.txtPriceRise.Enabled = true;
                this.lblPriceRiseYuan.Enabled = true;
            }
            else
            {
                this.lblPriceRise.Enabled = false;
                this.txtPriceRise.Enabled = false;
                this.lblPriceRiseYuan.Enabled = false;
            }
        }

        /// <summary>
        /// In template mode the three fee rows are hidden. With a shop, the template combo, help
        /// link and refresh button are shown. Without a shop, the weight and size row moves up to y
        /// 46/49 to fill the gap. Any other ship way restores the designer positions 74/77, shows
        /// the fee boxes and hides the template controls. A text containing 卖家承担 keeps the fee
        /// boxes visible but disabled.
        /// </summary>
        private void cmbShipWay_SelectedIndexChanged(object sender, EventArgs e)
        {
            string cmbShipWayText = this.cmbShipWay.Text;

            // 运费模板
            if (cmbShipWayText.Equals("运费模板"))
            {
                this.lblShipSlow.Visible = false;
                this.txtShipSlow.Visible = false;
                this.lblShipSlowYuan.Visible = false;
                this.lblShipFast.Visible = false;
                this.txtShipFast.Visible = false;
                this.lblShipFastYuan.Visible = false;
                this.lblShipEMS.Visible = false;
                this.txtShipEMS.Visible = false;
                this.lblShipEMSYuan.Visible = false;

                // 登陆账号下有shopId
                if (this._shopId > 0)
                {
                    // 选择登陆状态下的运费模板
                    this.lblShipTpl.Visible = true;
                    this.cmbShipTpl.Visible = true;

                    this.lblHelp.Visible = true;
                    this.btnRefresh.Visible = true;
                }
                // 没有登陆账号或者没有选择商家编码，就不会显示运费模板
                else
                {
                    this.lblTradeWeight.Top = 49;
                    this.txtItemWeight.Top = 46;
                    this.lblTradeCubage.Top = 49;
                    this.txtItemSize.Top = 46;

                    

                }
                
            }
            else
            {
                this.lblTradeWeight.Top = 77;
                this.txtItemWeight.Top = 74;
                this.lblTradeCubage.Top = 77;
                this.txtItemSize.Top = 74;

                this.lblShipSlow.Visible = true;
                this.txtShipSlow.Visible = true;
                this.lblShipSlowYuan.Visible = true;
                this.lblShipFast.Visible = true;
                this.txtShipFast.Visible = true;
                this.lblShipFastYuan.Visible = true;
                this.lblShipEMS.Visible = true;
                this.txtShipEMS.Visible = true;
                this.lblShipEMSYuan.Visible = true;

                this.lblShipTpl.Visible = false;
                this.cmbShipTpl.Visible = false;

                this.lblHelp.Visible = false;
                this.btnRefresh.Visible = false;


                if (cmbShipWayText.IndexOf("卖家承担") >= 0)
                {
                    this.lblShipSlow.Enabled = false;
                    this.txtShipSlow.Enabled = false;
                    this.lblShipSlowYuan.Enabled = false;
                    this.lblShipFast.Enabled = false;
                    this.txtShipFast.Enabled = false;
                    this.lblShipFastYuan.Enabled = false;
                    this.lblShipEMS.Enabled = false;
                    this.txtShipEMS.Enabled = false;
                    this.lblShipEMSYuan.Enabled = false;
                }

                else
                {
                    this.lblShipSlow.Enabled = true;
                    this.txtShipSlow.Enabled = true;
                    this.lblShipSlowYuan.Enabled = true;
                    this.lblShipFast.Enabled = true;
                    this.txtShipFast.Enabled = true;
                    this.lblShipFastYuan.Enabled = true;
                    this.lblShipEMS.Enabled = true;
                    this.txtShipEMS.Enabled = true;
                    this.lblShipEMSYuan.Enabled = true;
                }
            }



        }

        /// <summary>
        /// Sends the selected province's address code as a string. This also fires during
        /// InitializeView and LoadSpItem, not only on user picks.
        /// </summary>
        private void cmbProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ProvinceChanged != null)
            {
                this.ProvinceChanged(DataConvert.ToString(this.cmbProvince.SelectedValue));
            }
        }

        /// <summary>
        /// Only the entry 设定 lets the user pick a date, hour and minute. Every other entry disables
        /// them, but their values are still read by GetSpItem.
        /// </summary>
        private void cmbOnSellDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            string onSellDay = this.cmbOnSellDay.Text;

            if (onSellDay == "设定")
            {
                this.dtOnSellDate.Enabled = true;
                this.cmbHour.Enabled = true;
                this.cmbMin.Enabled = true;
            }
            else
            {
                // 立即 & 放入仓库
                this.dtOnSellDate.Enabled = false;
                this.cmbHour.Enabled = false;
                this.cmbMin.Enabled = false;
            }
        }

        private void photoUCL_PhotoModified()
        {
            this.photoModified = 1;
        }
        #endregion


        #region private function
        /// <summary>
        /// Each non-empty name is measured in Tahoma 9 on the combo's window, and the widest result
        /// sets DropDownWidth so long names are not cut off. The list is bound even when null, and
        /// no item is preselected afterwards, so a refresh also clears the current choice.
        /// </summary>
        private void BindingSysShopShipList(IList<Sys_shopShip> sysShopShipList)
        {
            if (sysShopShipList != null)
            {
                int maxWidth = 0;

                foreach (Sys_shopShip shopShip in sysShopShipList)
                {
                    if (shopShip != null && !string.IsNullOrEmpty(shopShip.Name))
                    {
                        Graphics g = Graphics.FromHwnd(this.cmbShipTpl.Handle);
                        Font font = new Font("Tahoma", 9);
                        SizeF sizef = g.MeasureString(shopShip.Name.Trim(), font);

                        if (DataConvert.ToInt(sizef.Width) > maxWidth)
                        {
                            maxWidth = DataConvert.ToInt(sizef.Width);
                        }
                    }
                }

                if (maxWidth > 0)
                {
                    this.cmbShipTpl.DropDownWidth = maxWidth;
                }
            }

            
            this.cmbShipTpl.DataSource = sysShopShipList;
            this.cmbShipTpl.DisplayMember = "Name";
            this.cmbShipTpl.ValueMember = "Id";

            this.cmbShipTpl.SelectedIndex = -1;

        }

        /// <summary>
        /// A null list returns without touching the combo. Otherwise the combo shows Address and
        /// yields Addrcode, and no item is preselected.
        /// </summary>
        private void BindingSysAddressList(ComboBox cmbAddress, IList<Sys_sysAddress> addressList)
        {
            if (addressList == null)
            {
                return;
            }

            cmbAddress.DataSource = addressList;
            cmbAddress.DisplayMember = "Address";
            cmbAddress.ValueMember = "Addrcode";
            cmbAddress.SelectedIndex = -1;
        }

        /// <summary>
        /// Shows Enumitemname and yields Value. Resetting to -1 means nothing is selected until the
        /// caller picks an index or value.
        /// </summary>
        private void BindingSysEnumItemList(ComboBox cmbEnum, IList<Sys_sysEnumItem> sysEnumItemList)
        {
            if (sysEnumItemList == null)
            {
                return;
            }

            cmbEnum.DataSource = sysEnumItemList;
            cmbEnum.DisplayMember = "Enumitemname";
            cmbEnum.ValueMember = "Value";

            cmbEnum.SelectedIndex = -1;
        }
        #endregion



        /// <summary>
        /// Rebinds the city combo with the list supplied by the caller and leaves no city selected.
        /// </summary>
        public void BindingCity(IList<Sys_sysAddress> cityList)
        {
            this.BindingSysAddressList(this.cmbCity, cityList);
        }

        /// <summary>
        /// Sets the quantity and locks the box. SetBaseInfoForNumAndPrise or
        /// ChangePriceAndNumsEnabled(true) unlocks it again.
        /// </summary>
        public void FillNums(string nums)
        {
            this.txtNums.Text = nums;
            this.txtNums.Enabled = false;
        }

        public void SetBaseInfoForNumAndPrise()
        {
            this.txtNums.Enabled = true;
            this.txtPrice.Enabled = true;
        }

        /// <summary>
        /// Text outside the range is replaced with minPrice. Example: with a range of 10 to 20,
        /// "25" becomes "10" and "15" is kept.
        /// </summary>
        public void FillPrice(decimal minPrice, decimal maxPrice)
        {
            decimal price = DataConvert.ToDecimal(this.txtPrice.Text);

            if (price > maxPrice || price < minPrice)
            {
                this.txtPrice.Text = minPrice.ToString();
            }
        }

        /// <summary>
        /// Only the quantity box is toggled; the price box is left as it is.
        /// </summary>
        public void ChangePriceAndNumsEnabled(bool enable)
        {
            this.txtNums.Enabled = enable;
        }




        /// <summary>
        /// Accepts digits, backspace and Enter only. With no decimal point allowed, the quantity
        /// stays a whole number for DataConvert.ToInt.
        /// </summary>
        void txtNums_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar))
            {
                if (e.KeyChar != '\b' && e.KeyChar != '\r')
                {
                    e.Handled = true;
                }    
            }
        }

        void txtPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Opens a fixed web page in the default browser. Nothing is read back into the control.
        /// </summary>
        private void lblHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://wuliu.taobao.com/user/logis_tools.htm?mytmenu=wlgj";
            if(!String.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        /// <summary>
        /// Refreshes the shop's cached base data before reading the template list, so the list
        /// reflects that refresh. Rebinding resets the template selection to none.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (this._shopId > 0)
            {
                // 先刷新本地缓存数据
                ToolServer.ShopData.RefreshShopBaseData(this._shopId);

                // 再重新绑定
                IList<Sys_shopShip> ssList = ToolServer.ShopData.GetShopShipsByShopId(this._shopId);
                this.BindingSysShopShipList(ssList);
            }
        }

        /// <summary>
        /// Assigning only when the text differs stops the loop: the assignment fires this handler
        /// again, but the second pass finds nothing to change.
        /// </summary>
        private void txtPrice_EditValueChanged(object sender, EventArgs e)
        {
            string dbcText = this.ToDBC(this.txtPrice.Text);
            if (dbcText != this.txtPrice.Text)
            {
                this.txtPrice.Text = dbcText;
            }
        }
        /// <summary>
        /// Shifts full-width forms 65281–65374 down by 65248 into ASCII 33–126. Example: '１'
        /// (65297) becomes 49, which is '1'. All other characters pass unchanged.
        /// </summary>
        private string ToDBC(String input)
            {
                char[] c = input.ToCharArray();
                for (int i = 0; i < c.Length; i++)
                {
                    if (c[i] == 12288)//全角空格内码转半角  
                    {
                        c[i] = (char)32;
                        continue;
                    }

                    if (c[i] > 65280 && c[i] < 65375)
                        c[i] = (char)(c[i] - 65248);
                }
                return new string(c);
            }

        /// <summary>
        /// The quantity box uses the same convert-if-different pattern as the price box.
        /// </summary>
        private void txtNums_EditValueChanged(object sender, EventArgs e)
        {
            string dbcText = this.ToDBC(this.txtNums.Text);
            if (dbcText != this.txtNums.Text)
            {
                this.txtNums.Text = dbcText;
            }
        }

        /// <summary>
        /// The price-rise box uses the same convert-if-different pattern as the price box.
        /// </summary>
        private void txtPriceRise_EditValueChanged(object sender, EventArgs e)
        {
            string dbcText = this.ToDBC(this.txtPriceRise.Text);
            if (dbcText != this.txtPriceRise.Text)
            {
                this.txtPriceRise.Text = dbcText;
            }
        }

        /// <summary>
        /// Counts bytes in the system default encoding rather than characters, so a character
        /// stored as two bytes in that code page counts 2 toward the 60 shown. This only updates
        /// the counter; the box's own limit is its MaxLength.
        /// </summary>
        private void txtName_EditValueChanged(object sender, EventArgs e)
        {
            this.lbnums.Text = Encoding.Default.GetByteCount(this.txtName.Text.Trim()).ToString() + "/60";
        }

        /// <summary>
        /// The merchant code box uses the same convert-if-different pattern as the price box.
        /// </summary>
        private void txtStockCode_EditValueChanged(object sender, EventArgs e)
        {
            string dbcText = this.ToDBC(this.txtStockCode.Text);
            if (dbcText != this.txtStockCode.Text)
            {
                this.txtStockCode.Text = dbcText;
            }
        }

        /// <summary>
        /// Maps only full-width digits and the full-width point, so "１２．５" becomes "12.5". Other
        /// characters are left for DataConvert.ToDecimal to handle.
        /// </summary>
        private string TransToHalfChar(string str)
        {
            str = str.Replace('０', '0');
            str = str.Replace('１', '1');
            str = str.Replace('２', '2');
            str = str.Replace('３', '3');
            str = str.Replace('４', '4');
            str = str.Replace('５', '5');
            str = str.Replace('６', '6');
            str = str.Replace('７', '7');
            str = str.Replace('８', '8');
            str = str.Replace('９', '9');
            str = str.Replace('．', '.');

            return str;
        }

        /// <summary>
        /// Weight text is normalized as it is typed, and GetSpItem later trims it and converts it
        /// to decimal.
        /// </summary>
        private void txtTradeWeight_EditValueChanged(object sender, EventArgs e)
        {
            string dbcText = this.ToDBC(this.txtItemWeight.Text);
            if (dbcText != this.txtItemWeight.Text)
            {
                this.txtItemWeight.Text = dbcText;
            }
        }

        /// <summary>
        /// Size text is normalized as it is typed, before GetSpItem adds the "bulk:" prefix.
        /// </summary>
        private void txtTradeCubage_EditValueChanged(object sender, EventArgs e)
        {
            string dbcText = this.ToDBC(this.txtItemSize.Text);
            if (dbcText != this.txtItemSize.Text)
            {
                this.txtItemSize.Text = dbcText;
            }
        }
        /// <summary>
        /// Opens a fixed web page in the default browser. The combo beside this button is not
        /// changed.
        /// </summary>
        private void btnShouHouEdit_Click(object sender, EventArgs e)
        {
            string url = "http://upload.taobao.com/auction/publish/listAfterSale.htm";
            if (!String.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        private void btnShouHOuUpdate_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Counts characters after trimming, unlike the name counter, which counts bytes. The limit
        /// of 150 shown matches the box's MaxLength.
        /// </summary>
        private void txtSellPoint_EditValueChanged(object sender, EventArgs e)
        {
            this.lblPointNum.Text = txtSellPoint.Text.Trim().Length.ToString() + "/150"; ;
        }

        /// <summary>
        /// Hiding the field also clears it, so GetSpItem then writes an empty Operatetypes instead
        /// of a value the user can no longer see.
        /// </summary>
        public void Change3CNumberEnabled(bool enable)
        {
            this.lbl3CNumber.Visible = enable;
            this.txt3CNumber.Visible = enable;
            if(!enable)
            {
                this.txt3CNumber.Text = "";
            }
        }
    }
}
