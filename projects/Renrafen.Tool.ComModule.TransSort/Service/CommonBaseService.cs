// Renrafen.Tool.ComModule.TransSort.Service.CommonBaseService: the module's service base (missing from its part), as the other item modules have it.
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransSort.Service
{
    public class CommonBaseService
    {
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();
        private string _toolCode = null;

        /// <summary>
        /// 登记Dao，设置ToolCode时一并设置
        /// </summary>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }

        public string ToolCode
        {
            get { return _toolCode; }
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
