/*
 * Maintains local base data. Most public methods forward a named update to the injected tool
 * data-access object, while StartUpdateBaseData refreshes shipping templates and their labels on a
 * background thread. That thread runs UpdateData for the template table, updates template names
 * through the data-access object, then runs UpdateData for the label table, logging any exception.
 * GetPropertyInfoDic and CopyProperties copy values between objects by matching property names
 * regardless of case.
 */
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.Biz.Biz;
using Renrafen.ApiClient.Response.Order;
using Renrafen.ApiClient.Request.Ship;
using System.Reflection;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ApiClient.Response.Ship;
using System.Threading;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.CCJOrderPrint.Service
{
    public partial class ToolService : IToolService, IServiceBase
    {
        private IToolDao _dao;
        public ToolService(IToolDao dao)
        {
            _dao = dao;
        }
        public void StartUpdateBaseData()
        {
            // The caller returns at once, and IsBackground keeps this thread from holding the
            // process open after the foreground threads end.
            Thread thread = new Thread(new ThreadStart(UpdateBaseData));
            thread.IsBackground = true;
            thread.Start();
        }

        public void InsertBaseData()
        {
           

                _dao.InsertBaseData();
              
        }

        private void UpdateBaseData()
        {
            try
            {
                Thread.Sleep(200);  //睡眠200ms，为打开主界面争取时间   
                #region 快递单模块和模块子项
                this.UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate>("sys_shipTemplate");
                // The name update runs after the template refresh and before the label refresh,
                // and an exception in any step skips the steps after it.
                _dao.UpdateShipTemplateName();
                this.UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Sys_shipTemplateLable>("sys_shipTemplateLable");
                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failed refresh leaves the local
                // tables as far as the last completed step got.
                Log.WriteLog("更新快递单模版信息时出现异常", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }
        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(System.Type type)
        {
            Dictionary<string, PropertyInfo> dic = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] pis = type.GetProperties();
                if (pis != null)
                {
                    for (int i = 0; i < pis.Length; i++)
                    {
                        // Keys are lower-cased names, so properties that differ only in case
                        // collapse to the last one in GetProperties order.
                        dic[pis[i].Name.ToLower()] = pis[i];
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Copies every source property whose lower-cased name matches a destination property.
        /// Values are converted with Convert.ChangeType to the destination type, or to its
        /// underlying type when that type is nullable. For example, the string "12" copied into an
        /// int? becomes 12, and a null copied into an int? stays null. A null argument makes the
        /// call do nothing.
        /// </summary>
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<string, PropertyInfo> desProDic)
        {
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }
            object val = null;
            object val2 = null;
            string name = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                name = sourcePropertys[i].Name.ToLower();

                if (desProDic.ContainsKey(name))
                {
                    val = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        System.Type nullableType = Nullable.GetUnderlyingType(desProDic[name].PropertyType);
                        val2 = (nullableType != null && val == null) ? null : Convert.ChangeType(val, nullableType ?? desProDic[name].PropertyType);
                    }
                    catch (Exception ex)
                    {
                        val2 = null;
                        Log.WriteLog("转换数据失败，" + ex.Message);
                    }
                    desProDic[name].SetValue(des, val2, null);
                }
            }
        }
        /// <summary>
        /// 获取转东从表的增量更新sql语句
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSql()
        {
            return _dao.GetUpdateSql();
        }
        /// <summary>
        /// 为工具箱别名增加区分各个类型的参数
        /// </summary>
        public void updateBaseDate10031()
        {
            _dao.updateBaseDate10031();
        }
        /// <summary>
        /// 更新菜大象升级标识
        /// </summary>
        public void updateBaseDate10032()
        {
            _dao.updateBaseDate10032();
        }

       
        public void InsertBaseData10033()
        {
            _dao.updateBaseDate10033();
        }

        public void UpdateSqlofLogisticsNoCount()
        {
            _dao.UpdateSqlofLogisticsNoCount();
        }

        public void InsertOrderFiled()
        {
            _dao.InsertOrderFiled();
        }
    }
}
