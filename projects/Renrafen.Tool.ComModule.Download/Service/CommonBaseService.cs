/*
 * Service base mirroring the presenter base one level down: each ToolCode assigned to the service
 * is copied onto every DAO registered so far.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Download.Service
{
    public class CommonBaseService
    {
        private string _toolCode = null;

        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        /// <summary>
        /// Register DAOs in the constructor, before any ToolCode assignment, so the code reaches
        /// them.
        /// </summary>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }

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
