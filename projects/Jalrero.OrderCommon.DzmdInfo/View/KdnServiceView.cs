/*
 * Lets the user pick a shipping company and edit that company's branch service settings in its own
 * panel. The designer stacks every company's settings control at the same spot under the combo
 * box, so only one may be visible at a time. InitalShipCompany fills the combo box from the
 * presenter and then calls SetView. SetView hides every panel, turns the selected item into a
 * company code and shows and loads the matching panel. btnOK_Click maps the selection to a code
 * the same way and calls SaveValue on that same panel.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.DzmdInfo.View.BranchServiceSettings;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public partial class KdnServiceView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Must be assigned before either InitalShipCompany overload runs, since both call
        /// Presenter.GetShipCompanyIds.
        /// </summary>
        public IKdnServiceSetPresenter Presenter;

        public KdnServiceView()
        {
            // The icon comes from a shared toolbox setting and is applied before the designer
            // builds the controls.
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        #region 快递公司

        /// <summary>
        /// Binds the company list, showing each Bean's Name and using its Value as the selected
        /// value.
        /// </summary>
        public void InitalShipCompany()
        {
            List<Bean> shipCompanyIds = Presenter.GetShipCompanyIds();
            cmbShipCompany.DisplayMember = "Name";
            cmbShipCompany.ValueMember = "Value";
            cmbShipCompany.DataSource = shipCompanyIds;
            // The handler is attached only after DataSource is set, so binding the list does not
            // trigger SetView; the explicit SetView call below does the first load instead.
            cmbShipCompany.SelectedIndexChanged += new EventHandler(cmbShipCompany_SelectedIndexChanged);
            this.SetView();
        }
        /// <summary>
        /// Same as the overload without a parameter, but preselects the company whose Value equals
        /// Companyid before the first view is built.
        /// </summary>
        public void InitalShipCompany(string Companyid)
        {
            List<Bean> shipCompanyIds = Presenter.GetShipCompanyIds();
            cmbShipCompany.DisplayMember = "Name";
            cmbShipCompany.ValueMember = "Value";
            cmbShipCompany.DataSource = shipCompanyIds;
            // SelectedValue is set while no handler is attached, so the preselection raises no
            // SetView of its own; the single SetView call at the end builds the view for it.
            cmbShipCompany.SelectedValue = Companyid;
            cmbShipCompany.SelectedIndexChanged += new EventHandler(cmbShipCompany_SelectedIndexChanged);
            this.SetView();
        }
        /// <summary>
        /// Rebuilds the settings panel each time the user picks a different company.
        /// </summary>
        private void cmbShipCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetView();
        }

        #endregion
        /// <summary>
        /// Hides each direct child that is a UserControl whose Name contains "uc". Every
        /// designer-created settings panel is named that way, while the combo box and label are not
        /// UserControls and stay visible.
        /// </summary>
        public void SetVisible()
        {
            foreach (var item in this.Controls)
            {
                if (item is UserControl)
                {
                    if (((UserControl)item).Name.Contains("uc"))
                    {

                        ((UserControl)item).Visible = false;

                    }
                }
            }

           

        }
        /// <summary>
        /// Needs a selected item in cmbShipCompany, because SelectedValue.ToString() is called on
        /// it. If no branch matches the code, every panel stays hidden after SetVisible.
        /// </summary>
        public void SetView()
        {

          
            // Hiding everything first means that at most one panel is visible after this method
            // runs, even though all panels share the location (0, 35).
            SetVisible();
            // The selected Value is converted to an int and passed to LogisticsCompanyGetter to
            // get the code string that the branches below compare against.
            string cpcode = LogisticsCompanyGetter.GetLogisticsCompany(DataConvert.ToInt(cmbShipCompany.SelectedValue.ToString()));
            // The display text overrides the code looked up above. When the shown name equals this
            // literal, the DEBANGWULIU panel is used whatever the lookup returned.
            if (cmbShipCompany.Text=="德邦物流")
            {
                cpcode = "DEBANGWULIU";
            }
            // Every branch follows the same order: show the panel, pass it the code, fill its
            // option lists with its Inital methods, then call its SetView.
            if (cpcode == "SF")
            {
                ucSF1.Visible = true;
                this.ucSF1._cpCode = cpcode;
                ucSF1.InitalPayType();
                ucSF1.InitalDeclaredCurrency();
                ucSF1.InitalShipType();

                ucSF1.SetView();
            }
            else if (cpcode == "SURE")
            {
                ucSURE1.Visible = true;
                this.ucSURE1._cpCode = cpcode;
                ucSURE1.InitalDeliveryType();
                ucSURE1.InitalPaymentType();
                ucSURE1.InitalTransPortType();
                ucSURE1.InitaleliveryReceipt();
               
                this.ucSURE1.SetView();
            }
            else if (cpcode == "YDKY")
            {
                ucYDKY1.Visible = true;
                this.ucYDKY1._cpCode = cpcode;
                ucYDKY1.InitalYDDeliveryType();
                ucYDKY1.InitalYDPaymentType();
                ucYDKY1.InitalYDProductType();
                ucYDKY1.InitalYDHWType();
                ucYDKY1.InitalYDBUSINESSType();
                ucYDKY1.InitalYDCARGOType();
                this.ucYDKY1.SetView();
            }
            else if (cpcode == "DBKY")
            {
                ucDBKY1.Visible = true;
                this.ucDBKY1._cpCode = cpcode;
                ucDBKY1.InitalDBDeliveryType();
                ucDBKY1.InitalDBPaymentType();
                ucDBKY1.InitalDBTransPortType();
                ucDBKY1.InitalDBDeliveryReceipt();
                ucDBKY1.InitalDBRefundType();
                this.ucDBKY1.SetView();
            }
            else if (cpcode == "ANKY")
            {
                ucANKY1.Visible = true;
                this.ucANKY1._cpCode = cpcode;
                ucANKY1.InitalANSendType();
                ucANKY1.InitalANProductType();
                ucANKY1.InitalANPaymentType();
                this.ucANKY1.SetView();
            }
            else if (cpcode == "ZTO")
            {

                ucZTO1.Visible = true;
                this.ucZTO1._cpCode = cpcode;
               
                // This panel has no option lists to fill before SetView.
                this.ucZTO1.SetView();
            }
            else if (cpcode == "ZTKY")
            {
                ucZTKY1.Visible = true;
                this.ucZTKY1._cpCode = cpcode;
                ucZTKY1.InitalZTKYDeliveryType();
                ucZTKY1.InitalZTKYPaymentType();
                ucZTKY1.InitalZTKYTransportType();
                ucZTKY1.InitalZTKYRefundType();
                ucZTKY1.InitalZTKYDeliveryReceipt();
                this.ucZTKY1.SetView();
            }
            else if (cpcode == "BESTQJT")
            {
                // The code BESTQJT opens the panel named ucBSKY1.
                ucBSKY1.Visible = true;
                this.ucBSKY1._cpCode = cpcode;
                ucBSKY1.InitalBSSendType();
                ucBSKY1.InitalBSZZService();
                ucBSKY1.InitalBSTransPortType();
                ucBSKY1.InitalBSReceipt();
                ucBSKY1.InitalBSRefundType();
               
                this.ucBSKY1.SetView();
            }
            else if (cpcode == "JD")
            {
                ucJD1.Visible = true;
                this.ucJD1._cpCode = cpcode;
                ucJD1.JDProductTypes();
                ucJD1.JDTEMTypes();
               
                this.ucJD1.SetView();
            }
            else if (cpcode == "SFKY")
            {
                ucSFKY1.Visible = true;
                this.ucSFKY1._cpCode = cpcode;
                ucSFKY1.SFKYTimeDelivery();
                this.ucSFKY1.SetView();
            }
            else if (cpcode == "YMDD")
            {
                ucYMDD1.Visible = true;
                this.ucYMDD1._cpCode = cpcode;
                ucYMDD1.InitalYMDDendType();
                ucYMDD1.InitalYMDDPayType();
                ucYMDD1.InitalYMDDTime();
                this.ucYMDD1.SetView();
            }
            else if (cpcode == "SXJD")
            {
                ucSXJD1.Visible = true;
                this.ucSXJD1._cpCode = cpcode;
                ucSXJD1.InitalSXJDReceiveType();
                ucSXJD1.InitalSXJDDeliveryType();
                ucSXJD1.InitalSXJDPaymentType();
                ucSXJD1.InitalSXJDSignType();
                this.ucSXJD1.SetView();
            }
            else if (cpcode == "HOAU")
            {
                // The code HOAU opens the panel named ucTDHY1.
                ucTDHY1.Visible = true;
                this.ucTDHY1._cpCode = cpcode;
                ucTDHY1.Initaldeliveryreceipt();
                ucTDHY1.Initaltransporttype();
                ucTDHY1.InitalpayType();
                ucTDHY1.Initaldeliverytype();
               
             
                this.ucTDHY1.SetView();
            }
            else if (cpcode == "ZTIEKY")
            {
                ucZTIEKY1.Visible = true;
                this.ucZTIEKY1._cpCode = cpcode;
                this.ucZTIEKY1.Initalztieekypaisong();
                this.ucZTIEKY1.SetView();
            }
            else if (cpcode == "DEBANGWULIU")
            {
                ucDEBANGWULIU1.Visible = true;
                this.ucDEBANGWULIU1._cpCode = cpcode;
                this.ucDEBANGWULIU1.InitalTRANSPORTTYPE();
                this.ucDEBANGWULIU1.SetView();
            }
            else if (cpcode == "CN7000001028572")
            {
                this.ucSuTeng1.Visible = true;
                this.ucSuTeng1._cpCode = cpcode;
                this.ucSuTeng1.InitalSuTengSignType();
                this.ucSuTeng1.SetView();
            }
            

        }

        /// <summary>
        /// Saves only the panel that matches the current selection, repeating SetView's code lookup
        /// and override. Any company added to SetView also needs a branch here, or its changes will
        /// not be saved.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Also needs a selected item in cmbShipCompany, because SelectedValue.ToString() is
            // called on it.
            string cpcode = LogisticsCompanyGetter.GetLogisticsCompany(DataConvert.ToInt(cmbShipCompany.SelectedValue.ToString()));
            // Repeats the display-name override from SetView so that the save goes to the same
            // panel that was shown.
            if (cmbShipCompany.Text == "德邦物流")
            {
                cpcode = "DEBANGWULIU";
            }
            if (cpcode == "SF")
            {
                this.ucSF1.SaveValue();
            }
            else if (cpcode == "SURE")
            {
                this.ucSURE1.SaveValue();
            }
            else if (cpcode == "YDKY")
            {
                this.ucYDKY1.SaveValue();
            }
            else if (cpcode == "DBKY")
            {
                this.ucDBKY1.SaveValue();
            }
            else if (cpcode == "ANKY")
            {
                this.ucANKY1.SaveValue();
            }
            else if (cpcode == "ZTKY")
            {
                this.ucZTKY1.SaveValue();
            }
            else if (cpcode == "ZTO")
            {
                this.ucZTO1.SaveValue();
            }
            else if (cpcode == "BESTQJT")
            {
                this.ucBSKY1.SaveValue();
            }
            else if (cpcode == "JD")
            {
                this.ucJD1.SaveValue();
            }
            else if (cpcode == "SFKY")
            {
                this.ucSFKY1.SaveValue();
            }
            else if (cpcode == "YMDD")
            {
                this.ucYMDD1.SaveValue();
            }
            else if (cpcode == "SXJD")
            {
                this.ucSXJD1.SaveValue();
            }
            else if (cpcode == "HOAU")
            {
                this.ucTDHY1.SaveValue();
            }
            else if (cpcode == "ZTIEKY")
            {
                this.ucZTIEKY1.SaveValue();
            }
            else if (cpcode == "DEBANGWULIU")
            {
                this.ucDEBANGWULIU1.SaveValue();
            }
            else if (cpcode == "CN7000001028572")
            {
                this.ucSuTeng1.SaveValue();
            }

            // This message is shown after the branch chain whether or not a branch matched and
            // called SaveValue.
            XtraMessageBox.Show("网点服务保存成功!","提示");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing the form runs no SaveValue, so any changes not saved with btnOK are lost.
            this.Close();
        }

       
    }
}
