using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Tests;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.Service;
using Renrafen.ToolBox.Common;
using Xunit;

namespace Renrafen.Tool.ComModule.Upload.Tests
{
    /// <summary>
    /// The upload module as a tool runs it (see ModuleSite): its registers, its upload task job over
    /// the tool database, and the rules of the task rows.
    /// </summary>
    public class UploadTests : IDisposable
    {
        private const string ToolCode = ModuleSite.ToolCode;
        private const int TaskId = 5;
        private readonly ModuleSite _site;
        private readonly Session _session;

        public UploadTests()
        {
            _site = new ModuleSite(typeof(UploadTypeInfo).Assembly);
            _session = _site.Tool;
        }

        public void Dispose()
        {
            _site.Dispose();
        }

        private Sp_uploadTaskDetail AddTask(string name, Sp_uploadTaskDetail.UploadStateEnum state, int taskId = TaskId)
        {
            Sp_item item = _session.Insert(new Sp_item { Taskid = taskId, Del = 0, Sysid = 1, Name = name, Price = 10, Nums = 1 });
            return _session.Insert(new Sp_uploadTaskDetail { Taskid = taskId, Shopid = 3, Shopname = "测试店铺", Sysid = 1, Itemid = item.Id, Itemname = name,
                Uploadtype = (int)UploadTypeEnum.NEW_ITEM_TMALL, Uploadstate = (int)state });
        }

        private IUploadDao UploadDao()
        {
            IUploadDao dao = ObjectGetter.GetDao<IUploadDao>();
            dao.ToolCode = ToolCode;
            return dao;
        }

        private UploadService Service()
        {
            UploadService service = new UploadService(ObjectGetter.GetDao<IUploadDao>());
            service.ToolCode = ToolCode;
            return service;
        }

        /// <summary>
        /// Every dao, service, presenter and view the module's registers name resolves from the container the tool folder
        /// filled, and so does every upload service under the name of its upload type.
        /// </summary>
        [Fact]
        public void TheModuleLoadsAsAToolFolderAndEverythingItsRegistersNameResolves()
        {
            IEnumerable<Type> registered = typeof(IUploadDao).Assembly.GetTypes()
                .Where(t => t.IsInterface && ObjectGetter.Container.IsRegistered(t)).ToList();
            foreach (string layer in new[] { "IDao", "IService", "IPresenter", "IView" })
            {
                Assert.Contains(registered, t => t.Namespace.EndsWith("." + layer));
            }
            Assert.Equal(25 + 3 + 5 + 4, registered.Count());
            foreach (Type type in registered)
            {
                Assert.IsAssignableFrom(type, ObjectGetter.Container.Resolve(type));
            }
            string[] named = Enum.GetNames(typeof(UploadTypeEnum)).Where(n => ObjectGetter.Container.IsRegistered(n, typeof(IUploadBaseService))).ToArray();
            Assert.Equal(20, named.Length);
            foreach (string name in named)
            {
                Assert.NotNull(ObjectGetter.GetServiceByName<IUploadBaseService>(name));
            }
        }

        /// <summary>
        /// The upload job's local steps over the tool database, through the module's upload service
        /// and the dao its register hands out: 全部任务 counts and lists every state of the task, a
        /// state selects its rows, the shop and the name narrow them; the states offered are named
        /// by their numbers.
        /// </summary>
        [Fact]
        public void TheTaskRowsAreListedAndCountedByStateShopAndName()
        {
            AddTask("纯棉T恤", Sp_uploadTaskDetail.UploadStateEnum.WaitUpload);
            AddTask("亚麻衬衫", Sp_uploadTaskDetail.UploadStateEnum.UploadFail);
            AddTask("真丝衬衫", Sp_uploadTaskDetail.UploadStateEnum.UploadFail);
            AddTask("别的任务", Sp_uploadTaskDetail.UploadStateEnum.UploadFail, TaskId + 1);
            UploadService service = Service();

            Assert.Equal(3, service.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.全部任务, TaskId));
            Assert.Equal(2, service.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.UploadFail, TaskId));
            Assert.Equal(3, service.GetUploadResult(0, Sp_uploadTaskDetail.UploadStateEnum.全部任务, string.Empty, TaskId).Count);
            Assert.Equal(new[] { "真丝衬衫" }, service.GetUploadResult(3, Sp_uploadTaskDetail.UploadStateEnum.UploadFail, "真丝", TaskId).Select(d => d.Itemname));
            Assert.Empty(service.GetUploadResult(4, Sp_uploadTaskDetail.UploadStateEnum.UploadFail, string.Empty, TaskId));
            Assert.Equal(new[] { "等待上传", "上传成功", "上传失败", "全部状态" }, service.GetUploadStates().Select(b => b.Name));
        }

        /// <summary>
        /// Restarting puts the failed rows back to waiting with their reason cleared; deleting a
        /// selected row removes it only when it failed.
        /// </summary>
        [Fact]
        public void FailedRowsAreRestartedAndOnlyFailedRowsAreDeleted()
        {
            Sp_uploadTaskDetail failed = AddTask("亚麻衬衫", Sp_uploadTaskDetail.UploadStateEnum.UploadFail);
            Sp_uploadTaskDetail done = AddTask("纯棉T恤", Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess);
            IUploadDao dao = UploadDao();
            dao.UpdateUploadTaskMsg(failed.Id, "类目不存在");
            Assert.Equal("类目不存在", _session.GetEntityByKey<Sp_uploadTaskDetail>(failed.Id).Uploadfailmsg);

            dao.DeleteSelectItem(done.Id);
            dao.DeleteSelectItem(failed.Id);
            Assert.NotNull(_session.GetEntityByKey<Sp_uploadTaskDetail>(done.Id));
            Assert.Null(_session.GetEntityByKey<Sp_uploadTaskDetail>(failed.Id));

            Sp_uploadTaskDetail again = AddTask("真丝衬衫", Sp_uploadTaskDetail.UploadStateEnum.UploadFail);
            dao.UpdateUploadTaskMsg(again.Id, "图片过大");
            dao.RestartTask();
            Sp_uploadTaskDetail restarted = _session.GetEntityByKey<Sp_uploadTaskDetail>(again.Id);
            Assert.Equal((int)Sp_uploadTaskDetail.UploadStateEnum.WaitUpload, restarted.Uploadstate);
            Assert.Equal(string.Empty, restarted.Uploadfailmsg);
            Assert.Equal((int)Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess, _session.GetEntityByKey<Sp_uploadTaskDetail>(done.Id).Uploadstate);
        }

        /// <summary>
        /// A stored upload-type code names the service that uploads it (the name it is registered
        /// under); an unknown code is uploaded as a new Taobao item.
        /// </summary>
        [Theory]
        [InlineData(0, "NEW_ITEM_TAOBAO")]
        [InlineData(5, "DELISTING_PAIPAI")]
        [InlineData(11, "NEW_ITEM_TMALL")]
        [InlineData(13, "MODIFY_ITEM_TAOBAO")]
        [InlineData(99, "NEW_ITEM_TAOBAO")]
        public void AStoredUploadTypeNamesItsService(int code, string serviceName)
        {
            Assert.Equal(serviceName, new UploadTypeInfo().GetUploadTypeEnumByType(code).ToString());
        }
    }
}
