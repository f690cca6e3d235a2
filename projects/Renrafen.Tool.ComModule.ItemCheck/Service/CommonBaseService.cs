/*
 * Base for services: it keeps the DAOs a subclass registers and copies the tool code into each of
 * them whenever ToolCode is assigned, so a service and its DAOs address the same tool database.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ItemCheck.Service
{
    /// <summary>
    /// 通用Service
    /// </summary>
    public class CommonBaseService
    {
        /// <summary>
        /// Dao List
        /// </summary>
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

        /// <summary>
        /// ToolCode
        /// </summary>
        private string _toolCode = null;

        /// <summary>
        /// 工具标识ToolCode
        /// </summary>
        public string ToolCode
        {
            get
            {
                return _toolCode; 
            }
            // The setter pushes the value to every DAO registered so far, null included. A null or
            // empty value makes their Session getters throw until a non-empty code is assigned.
            set
            {
                _toolCode = value;
                //传递ToolCode
                foreach (ICommonDaoBase dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }

        /// <summary>
        /// Adding a DAO does not copy the current ToolCode into it. Register DAOs before assigning
        /// ToolCode, as TmallProductConvertService does in its constructor, or they only get the
        /// code at the next assignment.
        /// </summary>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }

           
        /// <summary>
        /// 检查商品属性
        /// </summary>
        /// <param name="item"></param>
        /// <param name="result"></param>
        public void CheckBasePorerty(ComModule.DbEntity.Sp_item item, string result)
        {
            //1.获取ItemCat,获取类目属性列表
            IList<ToolBox.DbEntity.Sys_sysProperty> list = new List<ToolBox.DbEntity.Sys_sysProperty>();

            //2.组建属性树
            Queue<ToolBox.DbEntity.Sys_sysProperty> queueData = 
                new Queue<ToolBox.DbEntity.Sys_sysProperty>();

            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    queueData.Enqueue(list[i]);
                }
            }

            //3.队列处理
            ToolBox.DbEntity.Sys_sysProperty property = null;
            IList<ToolBox.DbEntity.Sys_sysProperty> childList = null;
            
            while (queueData.Count > 0)
            {
                property = queueData.Dequeue();
                //判断当前属性是否是child节点
                if (IsChildProperty(property, null))
                {
                    //获取child节点
                    childList = GetChildProperty(property, null);
                    if (childList != null)
                    {
                        for (int i = 0; i < childList.Count; i++)
                        {
                            queueData.Enqueue(childList[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// IsChildProperty
        /// </summary>
        /// <returns></returns>
        private bool IsChildProperty(ToolBox.DbEntity.Sys_sysProperty currentProperty, string propertyValue)
        {
            return true;
        }


        /// <summary>
        /// GetChildProperty
        /// </summary>
        /// <returns></returns>
        private IList<ToolBox.DbEntity.Sys_sysProperty> GetChildProperty(ToolBox.DbEntity.Sys_sysProperty currentProperty, string propertyValue)
        {
           return new List<ToolBox.DbEntity.Sys_sysProperty>();
        }
    }
}
