using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Import.IPresenter;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;
using ExportSys = Renrafen.Tool.ComModule.Export.ViewEntity.SysEnum;

namespace Renrafen.Tool.ComModule.ItemSmall.Tests
{
    public class ItemModuleTests
    {
        private readonly ItemSite _site = new ItemSite();

        private Sp_item AddItem(int taskId, int shopId, string name, string code, int sysSortId, string content)
        {
            Sp_item item = new Sp_item();
            item.Taskid = taskId;
            item.Shopid = shopId;
            item.Sysid = 1;
            item.Name = name;
            item.Code = code;
            item.Price = 12.5m;
            item.Nums = 3;
            item.Syssortid = sysSortId;
            item.Del = 0;
            item = _site.Tool.Insert(item);
            Sp_itemContent itemContent = new Sp_itemContent();
            itemContent.Itemid = item.Id;
            itemContent.Content = content;
            _site.Tool.Insert(itemContent);
            return item;
        }

        [Fact]
        public void EachModulesRegistersResolveItsPresentersAndServices()
        {
            Assert.Equal("DownloadPresenter", ItemSite.Get("GetPresenter", "Renrafen.Tool.ComModule.Download.IPresenter.IDownloadPresenter").GetType().Name);
            Assert.Equal("ExportPackageService", ItemSite.Get("GetService", "Renrafen.Tool.ComModule.Export.IService.IExportPackageService").GetType().Name);
            Assert.Equal("ImportPackagePresenter", ItemSite.Get("GetPresenter", "Renrafen.Tool.ComModule.Import.IPresenter.IImportPackagePresenter").GetType().Name);
            Assert.Equal("PicMovePresenter", ItemSite.Get("GetPresenter", "Renrafen.Tool.ComModule.PicMove.IPresenter.IPicMovePresenter").GetType().Name);
            Assert.Equal("PicMoveView", ItemSite.Get("GetView", "Renrafen.Tool.ComModule.PicMove.IView.IPicMoveView").GetType().Name);
            // the platforms' picture services, by the name of their space
            Assert.Equal(new[] { "PaipaiPicMoveService", "JingDongPicMoveService", "IxvonexPicMoveService" },
                new[] { PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace, PicMoveViewEntity.PicSpaceTypeEnum.PicMove_JingDongSpace, PicMoveViewEntity.PicSpaceTypeEnum.PicMove_AlibbSpace }
                .Select(t => ObjectGetter.GetServiceByName<Renrafen.Tool.ComModule.PicMove.IService.IPicMoveBaseService>(t.ToString()).GetType().Name).ToArray());
            Assert.Equal("TransSortPresenter", ItemSite.Get("GetPresenter", "Renrafen.Tool.ComModule.TransSort.IPresenter.ITransSortPresenter").GetType().Name);
            Assert.Equal("TransSortResultPresenter", ItemSite.Get("GetPresenter", "Renrafen.Tool.ComModule.TransSort.IPresenter.ITransSortResultPresenter").GetType().Name);
            Assert.Equal("ProgressBarPresenter", ItemSite.Get("GetPresenter", "Renrafen.Tool.ComModule.TransSort.IPresenter.IProgressBarPresenter").GetType().Name);
            Assert.Equal("SetSortService", ItemSite.Get("GetService", "Renrafen.Tool.ComModule.TransSort.IService.ISetSortService").GetType().Name);
        }

        /// <summary>
        /// Export writes the chosen items as a 淘宝助理4 package (UTF-16, tab separated, cells quoted),
        /// and Import reads that file back into a new task's items with their description, category and properties.
        /// </summary>
        [Fact]
        public void ExportedTaobaoPackageIsImportedBackIntoTheItemTables()
        {
            Sys_sysSort sort = ItemSite.AddSort(1, "50010850", "连衣裙");
            Sp_item dress = AddItem(1, 1, "红色\"长\"裙", "A1", sort.Id, "<p>好看</p>");
            AddItem(1, 1, "不导出", "B2", 0, "");
            Sp_sysSort itemSort = new Sp_sysSort { Itemid = dress.Id, Syssortid = sort.Id };
            _site.Tool.Insert(itemSort);
            _site.Tool.Insert(new Sp_property { Itemid = dress.Id, Sysid = 1, Propertyid = 20509, Propertykeys = "20509:28314" });
            _site.Tool.Insert(new Sp_sellProperty { Itemid = dress.Id, Sysid = 1, Price = 12.5m, Nums = 3, Code = "A1-S", Sellproinfos = "1627207:28326;20509:28314" });

            IExportPackageService export = ObjectGetter.GetService<IExportPackageService>();
            export.ToolCode = ItemSite.ToolCode;
            int[] result = null;
            export.ExportCompleted += (success, failure) => result = new[] { success, failure };
            string file = Path.Combine(_site.Dir, "out.csv");
            export.StartExport(ExportSys.Taobao, new List<int> { dress.Id }, file, Path.Combine(_site.Dir, "photo"));
            Assert.True(ItemSite.WaitFor(() => result != null));
            Assert.Equal(new[] { 1, 0 }, result);

            string[] lines = File.ReadAllLines(file, Encoding.Unicode);
            Assert.Equal(2, lines.Length);
            string[] header = lines[0].Split('\t');
            string[] row = lines[1].Split('\t');
            Assert.Equal(50, row.Length);
            // 淘宝 (sysId 1) cells are written as they are
            Assert.Equal("宝贝名称", header[0]);
            Assert.Equal("红色\"长\"裙", row[0]);
            Assert.Equal("50010850", row[Array.IndexOf(header, "宝贝类目")]);
            Assert.Equal("20509:28314", row[Array.IndexOf(header, "宝贝属性")]);
            Assert.Equal("12.5:3:A1-S:1627207:28326;20509:28314;", row[Array.IndexOf(header, "销售属性组合")]);

            Sp_task task = _site.Tool.Insert(new Sp_task { Shopid = 1 });
            _site.Tool.Insert(new Sp_childTask { Taskid = task.Id, Fromfile = file, Frompicfolder = Path.Combine(_site.Dir, "photo"), Fromsysid = 1, Toshopid = 1, Tosysid = 1 });
            IImportPackagePresenter import = ObjectGetter.GetPresenter<IImportPackagePresenter>();
            import.ToolCode = ItemSite.ToolCode;
            int finished = 0;
            import.ImportPackageFinished += id => finished = id;
            Assert.NotNull(import.DisplayView);
            import.Start(task.Id);
            Assert.True(ItemSite.WaitFor(() => finished != 0));
            Assert.Equal(task.Id, finished);

            Sp_item imported = _site.Tool.GetFristEntityByWhere<Sp_item>("taskId={0}", task.Id);
            Assert.Equal("红色\"长\"裙", imported.Name);
            Assert.Equal("A1", imported.Code);
            Assert.Equal(12.5m, imported.Price);
            Assert.Equal(3, imported.Nums);
            Assert.Equal(sort.Id, imported.Syssortid);
            Assert.Equal("<p>好看</p>", _site.Tool.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", imported.Id).Content);
            Assert.Equal(sort.Id, _site.Tool.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", imported.Id).Syssortid);
            Assert.Equal("20509:28314", _site.Tool.GetFristEntityByWhere<Sp_property>("itemId={0}", imported.Id).Propertykeys);
            Sp_sellProperty sku = _site.Tool.GetFristEntityByWhere<Sp_sellProperty>("itemId={0}", imported.Id);
            Assert.Equal("A1-S", sku.Code);
            Assert.Equal("1627207:28326;20509:28314", sku.Sellproinfos);
        }

        /// <summary>
        /// The category transfer of a task: a new task for the target shop, one transfer record per item,
        /// a category found for the item whose category converts to exactly one, the other left to choose.
        /// </summary>
        [Fact]
        public void TransferMapsTheItemsCategoriesAndLeavesTheUnmatchedToChoose()
        {
            Sys_shop shop = ItemSite.AddShop(1, "target");
            Sys_sysSort sort = ItemSite.AddSort(1, "162104", "T恤");
            Sp_task task = _site.Tool.Insert(new Sp_task { Shopid = shop.Id });
            _site.Tool.Insert(new Sp_childTask { Taskid = task.Id, Toshopid = shop.Id, Tosysid = 1, Fromsysid = 1 });
            Sp_item shirt = AddItem(task.Id, shop.Id, "白T恤", "C1", sort.Id, "");
            Sp_item other = AddItem(task.Id, shop.Id, "没有类目", "C2", 999999, "");

            ITransSortPresenter presenter = ObjectGetter.GetPresenter<ITransSortPresenter>();
            presenter.ToolCode = ItemSite.ToolCode;
            int newTaskId = 0;
            presenter.TransSortEnded += id => newTaskId = id;
            Assert.NotNull(presenter.TransSortView);
            presenter.Start(task.Id);
            Assert.True(ItemSite.WaitFor(() => newTaskId != 0));

            Assert.NotEqual(task.Id, newTaskId);
            Assert.Equal(newTaskId, _site.Tool.GetFristEntityByWhere<Sp_childTask>("1=1").Taskid);
            Assert.Equal(shop.Id, _site.Tool.GetEntityByKey<Sp_task>(newTaskId).Shopid);
            Sp_transferRecord mapped = _site.Tool.GetFristEntityByWhere<Sp_transferRecord>("sourceItemId={0}", shirt.Id);
            Assert.Equal(sort.Id, mapped.Targetsortid);
            Assert.Equal("T恤", mapped.Targetsortname);
            Assert.Equal(0, _site.Tool.GetFristEntityByWhere<Sp_transferRecord>("sourceItemId={0}", other.Id).Targetsortid);
            Assert.False(presenter.AllAssignedSort());
            Assert.Equal(2, presenter.GetTransItemRsCount());
        }

        /// <summary>
        /// The picture move counts, from the items' descriptions in the tool database, the pictures that
        /// the chosen space takes: not those already on that platform's picture hosts.
        /// </summary>
        [Fact]
        public void PicMoveCountsTheDescriptionPicturesTheSpaceTakes()
        {
            Sys_shop shop = ItemSite.AddShop(2, "paipaishop");
            Sp_item a = AddItem(1, shop.Id, "a", "P1", 0, "<img src=\"http://img.example.com/1.jpg\"><img src=\"http://img10.360buyimg.com/2.jpg\">");
            Sp_item b = AddItem(1, shop.Id, "b", "P2", 0, "<img src=\"http://img.example.com/3.jpg\">");

            IPicMovePresenter presenter = ObjectGetter.GetPresenter<IPicMovePresenter>();
            presenter.ToolCode = ItemSite.ToolCode;
            IList<int> ids = new List<int> { a.Id, b.Id };
            Assert.Equal(2, presenter.GetItemsPics(ids, PicMoveViewEntity.PicSpaceTypeEnum.PicMove_PaipaiSpace));
            Assert.Equal(3, presenter.GetItemsPics(ids, PicMoveViewEntity.PicSpaceTypeEnum.PicMove_AlibbSpace));
        }

        /// <summary>
        /// The download's local step: the shop's items waiting for their detail, those already downloaded left out.
        /// </summary>
        [Fact]
        public void DownloadReadsTheShopsItemsWaitingForTheirDetail()
        {
            Sys_shop shop = ItemSite.AddShop(7, "alishop");
            _site.Tool.Insert(new Sp_waitDownloadItem { Shopid = shop.Id, Sysid = 7, Onlinekey = "1001", Downloadstate = 0 });
            _site.Tool.Insert(new Sp_waitDownloadItem { Shopid = shop.Id, Sysid = 7, Onlinekey = "1002", Downloadstate = 2 });
            _site.Tool.Insert(new Sp_waitDownloadItem { Shopid = shop.Id + 1, Sysid = 7, Onlinekey = "2001", Downloadstate = 0 });

            object dao = ItemSite.Get("GetDao", "Renrafen.Tool.ComModule.Download.IDao.IDownloadDetailIxvonexDao");
            ((ICommonDaoBase)dao).ToolCode = ItemSite.ToolCode;
            var items = (IList<Sp_waitDownloadItem>)dao.GetType().GetMethod("GetSpWaitDownloadItemList").Invoke(dao, new object[] { shop });
            Assert.Equal(new[] { "1001", "1002" }, items.Select(i => i.Onlinekey).OrderBy(k => k).ToArray());
        }

        [Fact]
        public void DescriptionPicturesKeepTheirSourceAndFailedOnesAreRemoved()
        {
            Assert.Equal("http://a.example.com/1.jpg", DownloadContentPic.GetSourceUrlDic("<img src=\"FILE:///d/1.jpg\" oSrc=\"http://a.example.com/1.jpg\">").Keys.Single());
            Assert.Equal("x.jpg", DownloadContentPic.GetSourceUrlDic("<img src=x.jpg>").Values.Single());
            Assert.Empty(DownloadContentPic.GetSourceUrlDic("<img alt=\"none\">"));
            Assert.Equal("<p></p><img src=\"b.jpg\">", DownloadContentPic.RemoveUselessPictures("<p><img src=\"" + DownloadContentPic._baohuSrcUrl + "\"></p><img src=\"b.jpg\"><img>"));
        }
    }
}
