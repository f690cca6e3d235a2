/*
 * Base class for services that keeps a list of registered data access objects and copies the
 * service's ToolCode onto each of them whenever ToolCode is set.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.ComModule.UploadItemStep.Service
{
    /// <summary>
    /// 服务基类。
    /// </summary>
    public class CommonBaseService
    {
        private string _toolCode = null;
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        /// <summary>
        /// 注册数据访问对象。
        /// </summary>
        /// <param name="dao"></param>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            // Data access objects must be registered before ToolCode is assigned; one registered
            // later keeps its old code until the next assignment.
            _daoList.Add(dao);
        }

        /// <summary>
        /// 工具编码，设置时同步到所有已注册的数据访问对象。
        /// </summary>
        public string ToolCode
        {
            get
            {
                return _toolCode;
            }
            set
            {
                _toolCode = value;
                foreach (ICommonDaoBase dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }
    }
}
