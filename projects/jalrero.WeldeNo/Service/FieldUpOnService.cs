// FieldUpOnService: the service that ServiceRegister maps to IFieldUpOnService; no part holds it, written over FieldUpOnDao (part 115) as the tool's other services hand on to their daos.
using System.Collections.Generic;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.WeldeNo.Service
{
    public class FieldUpOnService : IFieldUpOnService, IServiceBase
    {
        private readonly IFieldUpOnDao _dao;

        public FieldUpOnService(IFieldUpOnDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 得到辅助字段列表
        /// </summary>
        public IList<Bill_fieldUpOn> GetList()
        {
            return _dao.GetList();
        }

        /// <summary>
        /// 保存辅助字段
        /// </summary>
        public void Save(Bill_fieldUpOn field)
        {
            _dao.Save(field);
        }
    }
}
