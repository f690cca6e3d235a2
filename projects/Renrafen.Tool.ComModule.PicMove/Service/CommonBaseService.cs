/*
 * Base for services that keeps a list of data-access objects registered by subclasses and copies
 * the tool code to each of them whenever ToolCode is set.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox;

namespace Renrafen.Tool.ComModule.PicMove.Service
{
    public class CommonBaseService
    {
        /// <summary>
        /// A DAO added after ToolCode was set keeps its own value until ToolCode is assigned again.
        /// </summary>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }

        private string _toolCode = null;

        public string ToolCode
        {
            get
            {
                return _toolCode;
            }
            set
            {
                _toolCode = value;
                foreach (ICommonDaoBase daoBase in _daoList)
                {
                    daoBase.ToolCode = value;
                }

            }
        }

        /// <summary>
        /// Initialised at declaration, so the list already exists when a derived constructor calls
        /// RegisterDao.
        /// </summary>
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

    }
}
