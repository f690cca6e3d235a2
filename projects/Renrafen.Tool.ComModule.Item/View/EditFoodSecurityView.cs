  /*
   * Copies a food-safety record into this panel's editors and builds a new record back from them.
   * ShowView fills the text boxes and date pickers from a Sp_foodSecurity and removes every "天"
   * from the shelf-life text. It also puts the current time into any date equal to
   * DataConvert.ToDateTime(null). GetViewEntity creates a fresh entity from the controls: it trims
   * text, rounds the shelf life up to a whole number, and orders each date pair so the start is
   * not after the end. The presenter is only stored in a property and is never called here.
   */
  using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.IPresenter;

namespace Renrafen.Tool.ComModule.Item.View
{
    public partial class EditFoodSecurityView : DevExpress.XtraEditors.XtraUserControl, Renrafen.Tool.ComModule.Item.IView.IEditFoodSecurityView, Renrafen.ToolBox.Common.IViewBase
    {
        public EditFoodSecurityView()
        {
            // Must run before any other member touches the controls, because the control fields
            // stay null until it has built them.
            InitializeComponent();
        }

        /// <summary>
        /// Backing field for the presenter property; nothing in this class reads it.
        /// </summary>
        private IEditFoodSecurityPresenter ch;

        public IEditFoodSecurityPresenter EditFoodSecurityPresenter
        {
            get { return ch; }
            set { ch = value; }
        }

        /// <summary>
        /// The argument is ignored; the method only docks this control to fill its parent.
        /// </summary>
        public void LoadView(UserControl foodSecurityView)
        {
            this.Dock = DockStyle.Fill;
        }
        public void ShowView(Renrafen.Tool.ComModule.DbEntity.Sp_foodSecurity foodSecurity)
        {
            this.txtcontact.Text = foodSecurity.Contact;
            this.txtdesigncode.Text = foodSecurity.Designcode;
            this.txtfactory.Text = foodSecurity.Factory;
            this.txtfactorysite.Text = foodSecurity.Factorysite;
            this.txtfoodadditive.Text = foodSecurity.Foodadditive;
            this.txtmix.Text = foodSecurity.Mix;
            this.txtplanstorage.Text = foodSecurity.Planstorage;
            this.txtsupplier.Text = foodSecurity.Supplier;
            this.txthealthproductno.Text = foodSecurity.HealthProductNo;
            // Every "天" is removed, so "30天" becomes "30" and the box holds only the number. Null
            // or empty gives an empty box rather than a null Text.
            if (string.IsNullOrEmpty(foodSecurity.Period))
            {
                this.txtperiod.Text = string.Empty;
            }
            else
            {
                this.txtperiod.Text = foodSecurity.Period.Replace("天", string.Empty);
            }

            if (string.IsNullOrEmpty(foodSecurity.Prdlicenseno))
            {
                this.txtprdlicenseno.Text = string.Empty;
            }
            else
            {
                this.txtprdlicenseno.Text = foodSecurity.Prdlicenseno;
            }

            // Whatever DataConvert.ToDateTime(null) returns is treated as "no date" and shown as
            // the current time. The same rule applies to each of the four dates below.
            if (foodSecurity.Stockdatestart.Equals(DataConvert.ToDateTime(null)))
            {
                this.txtstockdateleft.Value = System.DateTime.Now;
            }
            else
            {
                this.txtstockdateleft.Value = foodSecurity.Stockdatestart;
            }
            if (foodSecurity.Stockdateend.Equals(DataConvert.ToDateTime(null)))
            {
                this.txtstockdateright.Value = System.DateTime.Now;
            }
            else
            {
                this.txtstockdateright.Value = foodSecurity.Stockdateend;
            }

            if (foodSecurity.Productdatestart.Equals(DataConvert.ToDateTime(null)))
            {
                this.txtproductdateleft.Value = System.DateTime.Now;
            }
            else
            {
                this.txtproductdateleft.Value = foodSecurity.Productdatestart;
            }
            if (foodSecurity.Productdateend.Equals(DataConvert.ToDateTime(null)))
            {
                this.txtproductdateright.Value = System.DateTime.Now;
            }
            else
            {
                this.txtproductdateright.Value = foodSecurity.Productdateend;
            }
        }

        public Renrafen.Tool.ComModule.DbEntity.Sp_foodSecurity GetViewEntity()
        {
            Renrafen.Tool.ComModule.DbEntity.Sp_foodSecurity foodSecurity = new Renrafen.Tool.ComModule.DbEntity.Sp_foodSecurity();
            // Text fields are trimmed here, but the shelf-life text is not trimmed before it is
            // converted.
            foodSecurity.Contact = this.txtcontact.Text.Trim();
            foodSecurity.Designcode = this.txtdesigncode.Text.Trim();
            foodSecurity.Factory = this.txtfactory.Text.Trim();
            foodSecurity.Factorysite = this.txtfactorysite.Text.Trim();
            foodSecurity.Foodadditive = this.txtfoodadditive.Text.Trim();
            foodSecurity.Mix = this.txtmix.Text.Trim();
            // Rounds up to a whole number, so "2.3" gives 3 and is stored as "3". No "天" is added
            // back, even though ShowView strips it.
            foodSecurity.Period =System.Math.Ceiling(DataConvert.ToDouble(this.txtperiod.Text)).ToString();
            foodSecurity.Planstorage = this.txtplanstorage.Text.Trim();
            foodSecurity.Supplier = this.txtsupplier.Text.Trim();
            foodSecurity.Prdlicenseno = this.txtprdlicenseno.Text.Trim();
            foodSecurity.HealthProductNo = this.txthealthproductno.Text.Trim();
            // A picker's Value keeps its time of day even though only yyyy-MM-dd is shown, so a
            // date filled from DateTime.Now carries the clock time.
            DateTime productdatestart = this.txtproductdateleft.Value;
            DateTime productdateend = this.txtproductdateright.Value;
            DateTime sockdatestart = this.txtstockdateleft.Value;

            DateTime stockdateend = this.txtstockdateright.Value;
            // If the start is later, the pair is swapped: start 5 Aug and end 3 Aug are stored as
            // 3 Aug to 5 Aug. Equal dates stay as they are.
            if (System.DateTime.Compare(productdatestart, productdateend) <= 0)
            {
                foodSecurity.Productdatestart = productdatestart;
                foodSecurity.Productdateend = productdateend;
            }
            else
            {
                foodSecurity.Productdatestart = productdateend;
                foodSecurity.Productdateend = productdatestart;
            }

            // The stock dates follow the same ordering rule as the production dates above.
            if (System.DateTime.Compare(sockdatestart, stockdateend) <= 0)
            {
                foodSecurity.Stockdatestart = sockdatestart;
                foodSecurity.Stockdateend = stockdateend;
            }
            else
            {
                foodSecurity.Stockdatestart = stockdateend;
                foodSecurity.Stockdateend = sockdatestart;

            }
            return foodSecurity;
        }

    }
}
