/*
 * Holds a tool code and copies each new value into every DAO that subclasses have registered, so
 * one assignment reaches them all.
 */
namespace Renrafen.Tool.ComModule.Export.Service
{
    using System.Collections;
    using System.Collections.Generic;
    using Renrafen.ToolBox.Common;

    public class CommonBaseService
    {

        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }

        private string _toolCode = null;

        public string ToolCode
        {
            get { return _toolCode; }
            // A DAO registered after this assignment is not updated until ToolCode is set again.
            set { _toolCode = value;
            foreach (ICommonDaoBase dao in _daoList)
            {
                dao.ToolCode = value;
            }
            }
        }

        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();
       
    }
}
