using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.Dao;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Xunit;
using TypeEnum = Renrafen.Tool.ComModule.DbEntity.Sp_transferRecord.TransDetailTypeEnum;

namespace Renrafen.Tool.ComModule.TransDetail.Tests
{
    public class TransDetailTests
    {
        private readonly TransDetailSite _site = new TransDetailSite();

        [Fact]
        public void RegistersResolveEveryPresenterAndTheServiceOfEachTransferType()
        {
            Assert.Equal("ProgressBarPresenter", ObjectGetter.GetPresenter<IProgressBarPresenter>().GetType().Name);
            Assert.Equal("TransDetailPresenter", ObjectGetter.GetPresenter<ITransDetailPresenter>().GetType().Name);
            Assert.Equal("TransTaobaoToTmallPresenter", ObjectGetter.GetPresenter<ITransTaobaoToTmallPresenter>().GetType().Name);
            Assert.Equal("TransDetailService", ObjectGetter.GetService<ITransDetailService>().GetType().Name);
            // a record's type, as the Dao gives it from the two platforms, names the service the presenter takes
            var expected = new Dictionary<TypeEnum, string>
            {
                { TransDetailDao.GetTransDetailType(1, 1), "TransTaobaoToTaobaoService" },
                { TransDetailDao.GetTransDetailType(1, 9), "TransTaobaoToJingdongService" },
                { TransDetailDao.GetTransDetailType(2, 9), "TransPaipaiToJingdongService" },
                { TransDetailDao.GetTransDetailType(7, 7), "TransIxvonexToIxvonexService" },
                { TransDetailDao.GetTransDetailType(1, 7), "TransTaobaoToIxvonexService" },
                { TransDetailDao.GetTransDetailType(2, 1), "TransPaipaiToTaobaoService" },
                { TransDetailDao.GetTransDetailType(9, 1), "TransJingdongToTaobaoService" },
            };
            foreach (var pair in expected)
            {
                Assert.Equal(pair.Value, ObjectGetter.GetServiceByName<ICommonTransDetailService>(pair.Key.ToString()).GetType().Name);
            }
            Assert.Equal(TypeEnum.None, TransDetailDao.GetTransDetailType(9, 7));
            Assert.Equal(TypeEnum.None, TransDetailDao.GetTransDetailType(0, 1));
        }

        /// <summary>
        /// A Taobao item moved to another shop and category: the presenter runs the record's service, which
        /// saves a new item in the target shop with the target category, its properties mapped onto the
        /// target category's properties and values, its shop category matched by name; the record keeps
        /// the new item and the task is marked done.
        /// </summary>
        [Fact]
        public void TransferCopiesTheItemIntoTheTargetCategoryWithItsPropertiesMapped()
        {
            var shell = TransDetailSite.Shell;
            Sys_shop from = shell.Insert(new Sys_shop { Sysid = 1, Name = "源店", Username = "from" });
            Sys_shop to = shell.Insert(new Sys_shop { Sysid = 1, Name = "目标店", Username = "to" });
            Sys_sysSort dress = shell.Insert(new Sys_sysSort { Sysid = 1, Keys = "50010850", Name = "连衣裙", Levels = 1 });
            Sys_sysSort skirt = shell.Insert(new Sys_sysSort { Sysid = 1, Keys = "1623", Name = "半身裙", Levels = 1 });
            foreach (Sys_sysSort sort in new[] { dress, skirt })
            {
                shell.Insert(new Sys_downloadPropertyInfo { Sortid = sort.Id, Sorttype = 0, Downloadstate = 1, Updatestate = 1, Latestupdatetime = DateTime.Now, Modifytime = DateTime.Now });
            }
            Sys_sysProperty fromPro = shell.Insert(new Sys_sysProperty { Sysid = 1, Sortid = dress.Id, Name = "材质", Keys = "20021", Levels = 1, Valuetype = 0, Parentid = 0, Issellpro = false });
            Sys_sysProperty toPro = shell.Insert(new Sys_sysProperty { Sysid = 1, Sortid = skirt.Id, Name = "材质", Keys = "20021", Levels = 1, Valuetype = 0, Parentid = 0, Issellpro = false });
            shell.Insert(new Sys_sysPropertyValue { Sysid = 1, Sortid = dress.Id, Propertyid = fromPro.Id, Name = "棉", Value = "20021:3267" });
            shell.Insert(new Sys_sysPropertyValue { Sysid = 1, Sortid = skirt.Id, Propertyid = toPro.Id, Name = "丝绸", Value = "20021:105" });
            shell.Insert(new Sys_sysPropertyValue { Sysid = 1, Sortid = skirt.Id, Propertyid = toPro.Id, Name = "棉", Value = "20021:3268" });
            Sys_shopSort fromShopSort = shell.Insert(new Sys_shopSort { Shopid = from.Id, Sortname = "夏季新品" });
            Sys_shopSort toShopSort = shell.Insert(new Sys_shopSort { Shopid = to.Id, Sortname = "夏季新品" });

            var tool = _site.Tool;
            Sp_task task = tool.Insert(new Sp_task { Shopid = to.Id });
            Sp_item item = tool.Insert(new Sp_item { Taskid = task.Id, Shopid = from.Id, Sysid = 1, Name = "纯棉连衣裙", Code = "A1", Price = 99m, Nums = 5, Syssortid = dress.Id, Del = 0 });
            tool.Insert(new Sp_itemContent { Itemid = item.Id, Content = "<p>纯棉</p>" });
            tool.Insert(new Sp_sysSort { Itemid = item.Id, Syssortid = dress.Id, Shopid = from.Id, Sysid = 1 });
            tool.Insert(new Sp_property { Itemid = item.Id, Propertyid = fromPro.Id, Name = "棉", Value = "20021:3267", Issellpro = 0, Shopid = from.Id, Sysid = 1 });
            tool.Insert(new Sp_shopSort { Itemid = item.Id, Shopid = from.Id, Shopsortid = fromShopSort.Id, Shopsort = "夏季新品" });
            Sp_transferRecord record = tool.Insert(new Sp_transferRecord { Sourceitemid = item.Id, Sourceitemname = item.Name, Sourcesortid = dress.Id, Sourcesortname = "连衣裙", Targetshopid = to.Id, Targetsysid = 1, Targetsortid = skirt.Id, Targetsortname = "半身裙" });

            ITransDetailPresenter presenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
            presenter.ToolCode = TransDetailSite.ToolCode;
            int ended = -1;
            presenter.AutoTransEnd += (total, done) => ended = done;
            presenter.Start(task.Id);
            Assert.True(TransDetailSite.WaitFor(() => ended >= 0));
            Assert.Equal(1, ended);

            record = tool.GetFristEntityByWhere<Sp_transferRecord>("id={0}", record.Id);
            Assert.True(record.Targetitemid > 0);
            Sp_item copy = tool.GetFristEntityByWhere<Sp_item>("id={0}", record.Targetitemid);
            Assert.Equal(to.Id, copy.Shopid);
            Assert.Equal("纯棉连衣裙", copy.Name);
            Assert.Equal(skirt.Id, tool.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", copy.Id).Syssortid);
            Sp_property mapped = tool.GetEntityListByWhere<Sp_property>("itemId={0}", copy.Id).Single();
            Assert.Equal(toPro.Id, mapped.Propertyid);
            Assert.Equal("20021:3268", mapped.Value);
            Assert.Equal(toShopSort.Id, tool.GetFristEntityByWhere<Sp_shopSort>("itemId={0}", copy.Id).Shopsortid);
            Assert.Equal("<p>纯棉</p>", tool.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", copy.Id).Content);
            Assert.Equal(1, tool.GetEntityByKey<Sp_task>(task.Id).Datatype);
            // the source item stays as it was
            Assert.Equal(fromPro.Id, tool.GetEntityListByWhere<Sp_property>("itemId={0}", item.Id).Single().Propertyid);
        }

        /// <summary>
        /// All items are valid once every record has a transferred item whose check found nothing.
        /// </summary>
        [Fact]
        public void AllItemsValidOnlyWhenEveryTransferredItemPassedItsCheck()
        {
            ITransDetailService service = ObjectGetter.GetService<ITransDetailService>();
            service.ToolCode = TransDetailSite.ToolCode;
            Assert.True(service.AllItemsValid());
            Sp_transferRecord record = _site.Tool.Insert(new Sp_transferRecord { Sourceitemid = 1, Targetitemid = 0 });
            Assert.False(service.AllItemsValid());
            record.Targetitemid = 7;
            _site.Tool.UpdateByKey(record);
            Assert.True(service.AllItemsValid());
            service.SaveCheckResult(7, "标题过长");
            Assert.False(service.AllItemsValid());
            service.SaveCheckResult(7, string.Empty);
            Assert.True(service.AllItemsValid());
        }
    }
}
