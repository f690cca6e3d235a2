/*
 * Shows two drop-down lists, one for product type and one for temperature layer, and keeps their
 * chosen codes in the user config. JDProductTypes and JDTEMTypes fill the lists with Name/Value
 * items, each list starting with a blank item. SetView reads the saved codes under keys prefixed
 * with _cpCode and selects them. SaveValue writes the current selections back under the same keys.
 * Call both fill methods before SetView, because SelectedValue can only pick an item once a data
 * source is bound, and set _cpCode before reading or saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings {
    public partial class ucJD : UserControl {
        /// <summary>
        /// Prefix for both config keys, so each code keeps its own pair of settings; when null,
        /// string concatenation treats it as empty and the keys have no prefix.
        /// </summary>
        public string _cpCode{get;set;}
        public ucJD() {
            InitializeComponent();
        }

        /// <summary>
        /// 绑定京东：产品类型
        /// </summary>
        public void JDProductTypes() {//绑定京东：产品类型
            //1特惠送、2特快送、4城际闪送、5同城当日达、6特快次晨、7微小件、8生鲜专送、16生鲜特快、17生鲜特惠、20函速达、21特惠包裹、22医药冷链、24特惠小件
            List<Bean> _JDPrintTypes = new List<Bean>();
            // The blank first item stands for "nothing chosen"; its empty Value is what SaveValue
            // stores in that case.
            Bean _bArray0 = new Bean();
            _bArray0.Name = "";
            _bArray0.Value = "";
            _JDPrintTypes.Add(_bArray0);
            Bean _bArray1 = new Bean();
            _bArray1.Name = "特惠送";
            _bArray1.Value = "1";
            _JDPrintTypes.Add(_bArray1);
            Bean _bArray2 = new Bean();
            _bArray2.Name = "特快送";
            _bArray2.Value = "2";
            _JDPrintTypes.Add(_bArray2);
            Bean _bArray3 = new Bean();
            _bArray3.Name = "城际闪送";
            _bArray3.Value = "4";
            _JDPrintTypes.Add(_bArray3);

            Bean _bArray4 = new Bean();
            _bArray4.Name = "同城当日达";
            _bArray4.Value = "5";
            _JDPrintTypes.Add(_bArray4);
            Bean _bArray5 = new Bean();
            _bArray5.Name = "特快次晨";
            _bArray5.Value = "6";
            _JDPrintTypes.Add(_bArray5);
            Bean _bArray6 = new Bean();
            _bArray6.Name = "微小件";
            _bArray6.Value = "7";
            _JDPrintTypes.Add(_bArray6);
            Bean _bArray7 = new Bean();
            _bArray7.Name = "生鲜专送";
            _bArray7.Value = "8";
            _JDPrintTypes.Add(_bArray7);
            Bean _bArray8 = new Bean();
            _bArray8.Name = "生鲜特快";
            // Codes are not consecutive, so the stored value is the Value string, not the list
            // index; choosing 生鲜特快 saves "16".
            _bArray8.Value = "16";
            _JDPrintTypes.Add(_bArray8);
            Bean _bArray9 = new Bean();
            _bArray9.Name = "生鲜特惠";
            _bArray9.Value = "17";
            _JDPrintTypes.Add(_bArray9);
            Bean _bArray10 = new Bean();
            _bArray10.Name = "函速达";
            _bArray10.Value = "20";
            _JDPrintTypes.Add(_bArray10);

            Bean _bArray11 = new Bean();
            _bArray11.Name = "特惠包裹";
            _bArray11.Value = "21";
            _JDPrintTypes.Add(_bArray11);
            Bean _bArray12 = new Bean();
            _bArray12.Name = "医药冷链";
            _bArray12.Value = "22";
            _JDPrintTypes.Add(_bArray12);
            Bean _bArray13 = new Bean();
            _bArray13.Name = "特惠小件";
            _bArray13.Value = "24";
            _JDPrintTypes.Add(_bArray13);

            // DisplayMember and ValueMember must match the Bean property names "Name" and "Value"
            // exactly, or SelectedValue will not return the code.
            this.cmb_jdProductType.DataSource = _JDPrintTypes;
            this.cmb_jdProductType.DisplayMember = "Name";
            this.cmb_jdProductType.ValueMember = "Value";
        }

        public void JDTEMTypes()
        {
            //2常温、7冷藏、8冷冻、9深冷
            List<Bean> _JDTEMTypes = new List<Bean>();
            Bean _bArray0 = new Bean();
            _bArray0.Name = "";
            _bArray0.Value = "";
            _JDTEMTypes.Add(_bArray0);
            Bean _bArray1 = new Bean();
            _bArray1.Name = "常温";
            _bArray1.Value = "2";
            _JDTEMTypes.Add(_bArray1);
            Bean _bArray2 = new Bean();
            _bArray2.Name = "冷藏";
            _bArray2.Value = "7";
            _JDTEMTypes.Add(_bArray2);
            Bean _bArray3 = new Bean();
            _bArray3.Name = "冷冻";
            _bArray3.Value = "8";
            _JDTEMTypes.Add(_bArray3);
            Bean _bArray4 = new Bean();
            _bArray4.Name = "深冷";
            _bArray4.Value = "9";
            _JDTEMTypes.Add(_bArray4);

            this.cmb_jdTEMType.DataSource = _JDTEMTypes;
            this.cmb_jdTEMType.DisplayMember = "Name";
            this.cmb_jdTEMType.ValueMember = "Value";
        }

        public void SetView() {
            // The empty default means a key that was never saved is read back as "".
            string _jdProductType = ConfigData.GetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceTransPortTypeValue", "");
            string _jdTEMType= ConfigData.GetUserConfig("AppConfig", "TBService", _cpCode + "TEMTypeValue", "");

            // An empty saved code leaves the list on its default item, which is the blank first
            // entry after binding.
            if (!string.IsNullOrEmpty(_jdProductType)) {
                cmb_jdProductType.SelectedValue = _jdProductType;
            }
            if (!string.IsNullOrEmpty(_jdTEMType))
            {
                cmb_jdTEMType.SelectedValue = _jdTEMType;
            }
        }

        public void SaveValue() {
            string _jdProductType =string.Empty;
            string _jdTEMType = string.Empty;

            // Convert.ToString turns a null SelectedValue, as on an unbound list, into "", so the
            // empty check covers both null and the blank item.
            if (!string.IsNullOrEmpty(Convert.ToString(cmb_jdProductType.SelectedValue)))
            {
                _jdProductType = Convert.ToString(cmb_jdProductType.SelectedValue);
            }
            if (!string.IsNullOrEmpty(Convert.ToString(cmb_jdTEMType.SelectedValue)))
            {
                _jdTEMType = Convert.ToString(cmb_jdTEMType.SelectedValue);
            }
            // Both keys are written every time, even when empty, so picking the blank item clears
            // the earlier saved code.
            ConfigData.SetUserConfig("AppConfig", "TBService", _cpCode + "TBServiceTransPortTypeValue", _jdProductType);
            ConfigData.SetUserConfig("AppConfig", "TBService", _cpCode + "TEMTypeValue", _jdTEMType);
        }
    }
}
