using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IGRControl = grproLib.IGRControl;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Jalrero.OrderCommon.LogisticsTmp.Tests
{
    /// <summary>
    /// 快递单模板管理 as an order tool's menu opens it: the module's presenter from the registers, its view, and the
    /// dialogs its buttons open answered by a user (a timer that finds each window and does what the user does there).
    /// </summary>
    [Collection("order-common db")]
    public class ShipTemplateManagerTests : ModuleSite, IDisposable
    {
        private static readonly string ReportDir = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\";
        private readonly ShipTemplateManageView _view;
        private readonly Queue<Func<Form, bool>> _user = new Queue<Func<Form, bool>>();
        private readonly Timer _timer = new Timer { Interval = 50 };

        public ShipTemplateManagerTests()
        {
            RemoveSavedLayouts();
            _view = ((ShipTemplateManagePresenter)ObjectGetter.GetPresenter<IShipTemplateManagePresenter>()).View;
            // On screen, as the menu shows it, so that choosing a template in the tree loads it.
            _view.Show();
            _timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form != _view && form.Visible && _user.Count > 0 && _user.Peek()(form))
                    {
                        _user.Dequeue();
                    }
                }
            };
            _timer.Start();
        }

        public new void Dispose()
        {
            _timer.Stop();
            _view.Dispose();
            RemoveSavedLayouts();
            base.Dispose();
        }

        /// <summary>Each template starts from the layouts of a first start: the default one and the shipped system e-waybill one.</summary>
        private static void RemoveSavedLayouts()
        {
            foreach (string file in Directory.GetFiles(ReportDir, "*.grf").Where(f => Path.GetFileName(f) != "快递单.grf" && Path.GetFileName(f) != "系统-电子面单-韵达快递.grf"))
            {
                File.Delete(file);
            }
        }

        private static IShipTemplateService Service
        {
            get { return ObjectGetter.GetService<IShipTemplateService>(); }
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        private TreeView Tree
        {
            get { return Field<TreeView>(_view, "tvTemplate"); }
        }

        /// <summary>The user answers the next message box with the given button.</summary>
        private void Answer(DialogResult answer)
        {
            _user.Enqueue(form =>
            {
                if (!(form.GetType().Name == "MessageBoxForm"))
                {
                    return false;
                }
                form.DialogResult = answer;
                return true;
            });
        }

        /// <summary>The user fills the template dialog (新建 / 修改模板属性) and presses 确定.</summary>
        private void InTemplateDialog(Action<AddShipTemplateView> fill)
        {
            _user.Enqueue(form =>
            {
                AddShipTemplateView dialog = form as AddShipTemplateView;
                if (dialog == null)
                {
                    return false;
                }
                fill(dialog);
                Click(dialog, "btnOK_Click");
                return true;
            });
        }

        [Fact]
        public void TheManagerListsTheShownTemplatesAndOpensOnTheOneAPrintDialogNames()
        {
            _view.InitalView("圆通速递", false);

            Assert.Equal(new[] { "圆通速递", "顺丰速运" }, Tree.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n).ToArray());
            Assert.Equal("圆通速递", Tree.SelectedNode.Text);
            Assert.Equal("2300*1270", Field<Label>(_view, "lblSize").Text);
            // The designer holds the template's shown print items, placed as its layout file places them.
            Dictionary<string, IGRControl> items = Field<Dictionary<string, IGRControl>>(_view, "name2LabelControl");
            string[] shown = Service.GetShipTemplateEntity("圆通速递").listTemplayeLabel.Where(l => l.Show).Select(l => l.Name).OrderBy(n => n).ToArray();
            Assert.Equal(shown, items.Keys.OrderBy(n => n).ToArray());
            Assert.Equal(110, items["收货人名称"].Left);
        }

        /// <summary>
        /// A print dialog's 快递单模板管理 on a system e-waybill template: the manager opens on it with the layout the build ships for it,
        /// its shown print items (from the vendor's base data) laid on that layout's band.
        /// </summary>
        [Fact]
        public void TheManagerOpensOnASystemEwaybillTemplateWithItsShippedLayout()
        {
            ShipTemplateEntity ewaybill = new ShipTemplateEntity();
            ewaybill.ShipTemplate = new Sys_shipTemplate { ShipTemplateName = "系统-电子面单-韵达快递", Shipcompanyid = 12, Shipcompanyname = "系统-韵达快递", IsDzmd = true, Issystemtemplate = true, Width = 104, Height = 190, Show = true };
            ewaybill.listTemplayeLabel = new List<Sys_shipTemplateLable>
            {
                new Sys_shipTemplateLable { Name = "收货人手机", Show = true, Fontname = "宋体", Fontheight = 10, Fontcolorrgb = "0,0,0", Location = "100,250", Labelsize = "600,60" }
            };
            Service.SaveShipTemplateAndLables(ewaybill);

            _view.InitalView("系统-电子面单-韵达快递", false);

            Assert.Equal("系统-电子面单-韵达快递", Tree.SelectedNode.Text);
            IGRControl mobile = Field<AxgrdesLib.AxGRDesigner>(_view, "axGRDesigner1").Report.DetailGrid.Groups[0].Header.Controls.Single(c => c.Name == "收货人手机");
            Assert.Equal(10, mobile.Left);
        }

        [Fact]
        public void ANewTemplateTakesTheCourierAndPrintItemsOfTheOneItStartsFromAndIsSavedAtOnce()
        {
            _view.InitalView();
            InTemplateDialog(dialog =>
            {
                Field<TextBox>(dialog, "txtName").Text = "圆通-窄版";
                ComboBox from = Field<ComboBox>(dialog, "cmbBase");
                from.SelectedIndex = from.Items.IndexOf("圆通速递");
                Field<NumericUpDown>(dialog, "numWidth").Value = 100;
            });

            Click(_view, "btnNew_Click");

            ShipTemplateEntity saved = Service.GetShipTemplateEntity("圆通-窄版");
            Assert.Equal(3, saved.ShipTemplate.Shipcompanyid);
            Assert.Equal(1000, saved.ShipTemplate.Width);
            Assert.Equal(1270, saved.ShipTemplate.Height);
            Assert.False(saved.ShipTemplate.Isbase);
            Assert.Equal(Service.GetShipTemplateEntity("圆通速递").listTemplayeLabel.Count, saved.listTemplayeLabel.Count);
            Assert.Equal("圆通-窄版", Tree.SelectedNode.Text);
            Assert.True(File.Exists(ReportDir + "圆通-窄版.grf"));
        }

        [Fact]
        public void ChangedPropertiesAndDesignedItemsAreSavedWithTheLayout()
        {
            _view.InitalView("顺丰速运", false);
            InTemplateDialog(dialog =>
            {
                Field<NumericUpDown>(dialog, "numHeight").Value = 90;
                Field<NumericUpDown>(dialog, "numTop").Value = 5;
            });
            Click(_view, "btnUpdate_Click");
            IGRControl receiver = Field<Dictionary<string, IGRControl>>(_view, "name2LabelControl")["收货人名称"];
            receiver.Left = 50;
            receiver.Font.Bold = true;
            Answer(DialogResult.OK);

            Click(_view, "btnSave_Click");

            // The base template is saved as its copy, which now stands under its name.
            ShipTemplateEntity saved = Service.GetShipTemplateEntity("顺丰速运");
            Assert.Equal(1, saved.ShipTemplate.Prototypeid);
            Assert.Equal(900, saved.ShipTemplate.Height);
            Assert.Equal(50, saved.ShipTemplate.TopOffSet);
            Sys_shipTemplateLable item = saved.listTemplayeLabel.Single(l => l.Name == "收货人名称");
            Assert.StartsWith("500,", item.Location);
            Assert.True(item.Fontbold);
            Assert.True(File.Exists(ReportDir + "顺丰速运.grf"));
        }

        [Fact]
        public void DeleteRemovesTheChosenTemplateAndItsNode()
        {
            ShipTemplateEntity own = new ShipTemplateEntity();
            own.ShipTemplate = new Sys_shipTemplate { ShipTemplateName = "圆通-自用", Shipcompanyid = 3, Shipcompanyname = "圆通速递", Width = 2300, Height = 1270, Show = true };
            own.listTemplayeLabel = new List<Sys_shipTemplateLable>();
            Service.SaveShipTemplateAndLables(own);
            _view.InitalView("圆通-自用", false);
            Answer(DialogResult.Yes);

            Click(_view, "btnDel_Click");

            Assert.Null(Service.GetTemplateByName("圆通-自用"));
            Assert.DoesNotContain("圆通-自用", Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void TheUsualTemplatesChosenAreTheOnesListed()
        {
            _view.InitalView();
            _user.Enqueue(form =>
            {
                SelectShipTemplateView dialog = form as SelectShipTemplateView;
                if (dialog == null)
                {
                    return false;
                }
                CheckedListBox list = (CheckedListBox)dialog.Controls["lstTemplate"];
                list.SetItemChecked(list.Items.IndexOf("顺丰速运"), false);
                ((Button)dialog.Controls["btnOK"]).PerformClick();
                return true;
            });

            Click(_view, "btnSetUsesTmp_Click");

            Assert.Equal(new[] { "圆通速递" }, Tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            Assert.False(Service.GetShipTemplateById(1).Show);
        }

        [Fact]
        public void ChangingTheFontWithNoItemChosenShowsTheToolsMessageAndChangesNothing()
        {
            _view.InitalView();
            Answer(DialogResult.OK);

            Click(_view, "btnModifyFont_Click");

            Assert.Empty(_user);
            Assert.False(Field<AxgrdesLib.AxGRDesigner>(_view, "axGRDesigner1").Dirty);
        }
    }
}
