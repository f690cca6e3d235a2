/*
 * Refreshes local ship-template base data on a background thread and forwards a set of schema and
 * data update steps to the DAO. StartUpdateBaseData launches UpdateBaseData, which runs the
 * template update, then the template name update, then the label update, in that order, and stops
 * at the first exception. GetPropertyInfoDic and CopyProperties copy values between objects by
 * case-insensitive property name with type conversion.
 */
using System;
using jalrero.MDOrderPrint.IDao;
using jalrero.MDOrderPrint.IService;
using System.Reflection;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ToolBox.Tool;
using Renrafen.ApiClient.Response.Ship;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.MDOrderPrint.Service
{
    public partial class ToolService : IToolService, IServiceBase
    {
        private IToolDao _dao;

        #region 构造函数
        public ToolService(IToolDao dao)
        {
            _dao = dao;
        }
        #endregion

        public void StartUpdateBaseData()
        {
            // A background thread does not keep the process running, and the caller returns at
            // once without waiting for the refresh.
            var thread = new System.Threading.Thread(UpdateBaseData) { IsBackground = true };
            thread.Start();
        }

        public void InsertBaseData()
        {
             _dao.InsertBaseData();
        }

        /// <summary>
        /// 更新基础信息
        /// </summary>
        private void UpdateBaseData()
        {
            try
            {
                System.Threading.Thread.Sleep(200);

                //更新快递单基础数据
                this.UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate>("sys_shipTemplate");

                // Runs between the two UpdateData calls, so an exception in the first call skips
                // both this step and the label update.
                _dao.UpdateShipTemplateName();

                this.UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Sys_shipTemplateLable>("sys_shipTemplateLable");
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版信息时出现异常", ex);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 获取类型中的属性
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            // Keys are lower-cased names, so two properties differing only in case collapse into
            // whichever is read last. A null type gives an empty dictionary.
            Dictionary<string, PropertyInfo> dic = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] propertys = type.GetProperties();
                if (propertys != null)
                {
                    for (int i = 0; i < propertys.Length; i++)
                    {
                        dic[propertys[i].Name.ToLower()] = propertys[i];
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// 复制值
        /// </summary>
        /// <param name="source"></param>
        /// <param name="sourcePropertys"></param>
        /// <param name="des"></param>
        /// <param name="desProDic"></param>
        private void CopyProperties(
            object source, 
            PropertyInfo[] sourcePropertys, 
            object des,
            Dictionary<string, PropertyInfo> desProDic)
        {
            // Any null argument turns the copy into a no-op rather than throwing.
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }
            object value = null;
            object desValue = null;
            string proKey = null;

            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                // Matching ignores case: a source property Name fills a destination property name
                // or NAME. Source properties with no match are skipped.
                proKey = sourcePropertys[i].Name.ToLower();
                if (desProDic.ContainsKey(proKey))
                {
                    value = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // A failed conversion is logged and the destination property keeps its
                        // old value.
                        Type desType = Nullable.GetUnderlyingType(desProDic[proKey].PropertyType) ?? desProDic[proKey].PropertyType;
                        // Nullable destinations convert to their underlying type: a source int 5
                        // going into a long? property becomes 5L, and a source string "12" going
                        // into an int becomes 12. A null source value is written as null without
                        // conversion.
                        desValue = value == null ? null : Convert.ChangeType(value, desType);
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog("转换数据失败，" + e.Message);
                        continue;
                    }
                    desProDic[proKey].SetValue(des, desValue, null);
                }
            }
        }

        /// <summary>
        /// 获取要更新的数据
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSql()
        {
            return _dao.GetUpdateSql();
        }

        public void updateBaseDate10031()
        {
            _dao.updateBaseDate10031();
        }

        public void updateBaseDate10032()
        {
            _dao.updateBaseDate10032();
        }


        public void InsertBaseData10033()
        {
            _dao.updateBaseDate10033();
        }

        /// <summary>
        /// 5.1.0版本修改订单表
        /// </summary>
        public void UpdateSqlofbill_order_index()
        {
            _dao.UpdateSqlofbill_order_index();
        }

        /// <summary>
        /// 修改运单表
        /// </summary>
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
