using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.ToTaoBaoDataPackage.IService;
using jalrero.ToTaoBaoDataPackage.Presenter;
using jalrero.ToTaoBaoDataPackage.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tests;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;
using Historydata = jalrero.ToTaoBaoDataPackage.DbEntity.Historydata;

namespace jalrero.ToTaoBaoDataPackage.Tests
{
    /// <summary>
    /// The item step (选择商品, SelectCreateDescItemPresenter.Start as the shop step hands on to it) with the search of part 045's view: 查询 by
    /// name or code, 排除已生成 (the items made into a package before) and 清除生成历史, on the shop's items on sale of the tool's database.
    /// </summary>
    public class ItemStepSearchTests
    {
        /// <summary>
        /// The tool started as the job tests start it, a task for the shop's items on sale, two of them, one made before; the item step shown
        /// in a window of its own (the tool's main window holds it in the program) and handed to user; closed after.
        /// </summary>
        private static void UseItemStep(Action<SelectCreateDescItemView, Session> user)
        {
            using (MarketSite market = new MarketSite())
            {
                Sys_shop shop = (Sys_shop)typeof(PackageJobTests).GetMethod("StartShellWithTool", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                CommonData.Task = ObjectGetter.GetService<ISPTaskService>().AddTask(shop, 1, 0);
                Session session = new Session(DbTypeEnum.Sqlite, CommonData.ConnString);
                session.Insert(new Shop_item { Shopid = shop.Id, Sysid = 1, Onlinekey = "801", Name = "纯棉T恤", Code = "T1", State = 1 });
                session.Insert(new Shop_item { Shopid = shop.Id, Sysid = 1, Onlinekey = "803", Name = "牛仔裤", Code = "J2", State = 1 });
                session.Insert(new Historydata { Shopid = shop.Id, Onlinekey = "801", Createtime = DateTime.Now });
                SelectCreateDescItemPresenter presenter = (SelectCreateDescItemPresenter)ObjectGetter.GetPresenter<ISelectCreateDescItemPresenter>();
                presenter.Start();
                using (Form window = new Form { ClientSize = presenter.View.Size })
                {
                    window.Controls.Add(presenter.View);
                    window.Show();
                    user(presenter.View, session);
                }
            }
        }

        private static string[] Listed(SelectCreateDescItemView view)
        {
            DataGridView grid = (DataGridView)typeof(SelectCreateDescItemView).GetField("_dgvListingItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["onlineKeyListing"].Value).ToArray();
        }

        private static T Field<T>(SelectCreateDescItemView view, string name)
        {
            return (T)typeof(SelectCreateDescItemView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
        }

        /// <summary>
        /// 排除已生成 clicked lists only the item not made before; 查询 with a name lists the items of that name.
        /// </summary>
        [Fact]
        public void ExcludeMade_ListsOnlyTheItemsNotMadeBefore_AndSearchFindsByName()
        {
            string[] excluded = null, found = null;
            UseItemStep((view, session) =>
            {
                CheckBox exclude = Field<CheckBox>(view, "ckExcludeHistoryData");
                // (the box starts as the last search left it, a setting kept for the user)
                exclude.Checked = false;
                typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(exclude, new object[] { EventArgs.Empty });
                excluded = Listed(view);
                exclude.Checked = false;
                Field<TextBox>(view, "tbName").Text = "纯棉";
                view.Controls.OfType<Button>().Single(b => b.Text == "查询").PerformClick();
                found = Listed(view);
            });

            Assert.Equal(new[] { "803" }, excluded);
            Assert.Equal(new[] { "801" }, found);
        }

        /// <summary>
        /// 清除生成历史, confirmed: the shop's record of the items made before is gone, so 排除已生成 lists them again.
        /// </summary>
        [Fact]
        public void ClearHistory_Confirmed_ForgetsTheItemsMadeBefore()
        {
            int left = -1;
            string[] listed = null;
            UseItemStep((view, session) =>
            {
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (box != null)
                    {
                        answer.Stop();
                        box.DialogResult = DialogResult.OK;
                    }
                };
                answer.Start();
                try
                {
                    LinkLabel clear = view.Controls.OfType<LinkLabel>().Single(l => l.Text == "清除生成历史");
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(clear, new object[] { new LinkLabelLinkClickedEventArgs(clear.Links[0]) });
                }
                finally
                {
                    answer.Stop();
                }
                left = session.GetEntityListByWhere<Historydata>("shopid={0}", CommonData.Task.Shopid).Count;
                Field<CheckBox>(view, "ckExcludeHistoryData").Checked = true;
                view.Controls.OfType<Button>().Single(b => b.Text == "查询").PerformClick();
                listed = Listed(view);
            });

            Assert.Equal(0, left);
            Assert.Equal(new[] { "801", "803" }, listed);
        }
    }
}
