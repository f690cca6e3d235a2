/*
 * Refreshes base data and passes a set of maintenance calls on to IToolDao. StartUpdateBaseData
 * runs UpdateBaseData on a background thread. That thread updates ship templates through the
 * generic UpdateData helper, renames them through the DAO, then updates template labels, and logs
 * any exception instead of passing it up. GetPropertyInfoDic and CopyProperties copy values
 * between objects by matching property names without regard to case, converting each value to the
 * target property's type. The other public methods hand off directly to the DAO.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using Renrafen.ApiClient.Response.Order;
using Renrafen.ApiClient.Request.Order;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Util;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Service;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Reflection;



namespace jalrero.OrderSaleQuery.Service
{
    public partial class ToolService : IToolService
    {
        #region 变量
        private IToolDao _dao;
        #endregion

        #region 构造方法
        public ToolService(IToolDao dao)
        {
            _dao = dao;
        }
        #endregion

        public void StartUpdateBaseData()
        {
            // Running the update on a background thread keeps the caller from waiting, and
            // IsBackground lets the process exit without waiting for the thread to finish.
            Thread thUpdateBaseData = new Thread(new ThreadStart(UpdateBaseData));
            thUpdateBaseData.IsBackground = true;
            thUpdateBaseData.Start();
        }

        public void InsertBaseData()
        {
           
           _dao.InsertBaseData();
        }

        #region 更新基础数据
        private void UpdateBaseData()
        {
            try
            {
                #region 快递单模版
                Thread.Sleep(200);
                this.UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate>("sys_shipTemplate");
                // Runs after the template update and before the label update. If the template
                // update throws, neither this call nor the label update runs.
                _dao.UpdateShipTemplateName();
                #endregion

                #region 快递产品模版
                this.UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Sys_shipTemplateLable>("sys_shipTemplateLable");
                #endregion

            }
            catch (Exception ex)
            {
                // Failures are only logged; nothing reports them back to the caller of
                // StartUpdateBaseData.
                Log.WriteLog("更新快递单模版信息时出现异常", ex);
            }


            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 获取名称和属性的字典
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            // A null type gives an empty dictionary.
            Dictionary<string, PropertyInfo> desProDic = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] propertyInfoArray = type.GetProperties();
                if (propertyInfoArray != null)
                {
                    for (int i = 0; i < propertyInfoArray.Length; i++)
                    {
                        // Keys are lower-cased names, so a later property whose name differs only
                        // in case overwrites the earlier one.
                        desProDic[propertyInfoArray[i].Name.ToLower()] = propertyInfoArray[i];
                    }
                }
            }

            return desProDic;
        }

        /// <summary>
        /// 拷贝实体数据
        /// 需要转换数据类型
        /// </summary>
        /// <param name="source"></param>
        /// <param name="sourcePropertys"></param>
        /// <param name="des"></param>
        /// <param name="desProDic"></param>
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<string, PropertyInfo> desProDic)
        {
            // Any null argument makes the method return without copying anything.
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }
            //把原数据拷贝到目标对象上  
            object value = null;
            object convertVal = null;
            string proName = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                proName = sourcePropertys[i].Name.ToLower();
                // Only source properties with a destination property of the same lower-cased name
                // are copied; all other source properties are ignored.
                if (desProDic.ContainsKey(proName))
                {
                    value = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // A nullable target converts to its underlying type; for example, an int 5
                        // copied to a long? property becomes 5L.
                        convertVal = Convert.ChangeType(value, Nullable.GetUnderlyingType(desProDic[proName].PropertyType) ?? desProDic[proName].PropertyType);
                    }
                    catch (Exception ex)
                    {
                        // A value that cannot be converted is logged, and null is then written to
                        // the destination property in its place.
                        convertVal = null;
                        Log.WriteLog("转换数据失败，" + ex.Message);
                    }
                   
                    desProDic[proName].SetValue(des, convertVal, null);
                }
            }
        }
        #endregion

        public string GetUpdateSql()
        {
          return  _dao.GetUpdateSql();
        }


  

        public void updateBaseDate10031()
        {
           
        }

        public void updateBaseDate10032()
        {
            _dao.updateBaseDate10032();
        }

        public void DeleteDataByTime()
        {
            _dao.DeleteDataByTime();
        }


        public void InsertBaseData10033()
        {
            _dao.updateBaseDate10033();
        }
    }
}
