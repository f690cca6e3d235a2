/*
 * Runs database setup and upgrade steps and refreshes base data. Most public methods forward to
 * the IToolDao method of the same name. StartUpdateBaseData starts a background thread that
 * refreshes the ship templates, then their names, then the template labels, and logs any failure.
 * GetPropertyInfoDic and CopyProperties copy values between objects by property name, ignoring
 * case and converting types.
 */
using System;
using System.Reflection;
using System.Threading;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common;
using Renrafen.ApiClient.DbEntity;
using Renrafen.ApiClient.Request.Ship;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.Service
{
    public partial class ToolService : IToolService
    {

        private readonly IToolDao _dao;
        public ToolService(IToolDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 基础数据更新
        /// </summary>
        public void StartUpdateBaseData()
        {
            // The refresh runs on a background thread, so the caller returns at once and the
            // thread does not keep the process alive.
            Thread thread = new Thread(UpdateBaseData)
            {
                IsBackground = true
            };
            thread.Start();
        }

        /// <summary>
        /// Like the other update and insert methods below, this forwards to the DAO method of the
        /// same name with no logic of its own.
        /// </summary>
        public void updateBaseDate10110()
        {
            _dao.updateBaseDate10110();
        }

        public void updateBaseDate10000()
        {
            _dao.updateBaseDate10000();
        }

        /// <summary>
        /// 初始化数据表的数据
        /// </summary>
        public void InsertBaseData()
        {
            _dao.InsertBaseData();
        }

        #region 基础数据更新

        /// <summary>
        /// 基础数据更新
        /// </summary>
        private void UpdateBaseData()
        {
            try
            {
                System.Threading.Thread.Sleep(200);
                // Templates are refreshed before UpdateShipTemplateName and labels after it. An
                // exception at any step is logged and skips the steps after it.
                UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate>("sys_shipTemplate");
                _dao.UpdateShipTemplateName();
                UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Sys_shipTemplateLable>("sys_shipTemplateLable");
            }
            catch (Exception exc)
            {
                Log.WriteLog("更新快递单模版信息时出现异常", exc);
            }
            finally
            {
                // The thread ends by aborting itself after the refresh, whether the refresh
                // succeeded or failed.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 获取PropertyInfo字典
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            Dictionary<string, PropertyInfo> dic = new Dictionary<string, PropertyInfo>();
            // A null type gives an empty dictionary.
            if (type != null)
            {
                PropertyInfo[] propertyInfo = type.GetProperties();
                if (propertyInfo != null)
                {
                    for (int i = 0; i < propertyInfo.Length; i++)
                    {
                        // Keys are lower-cased names. Properties that differ only in case share a
                        // key, and the later one in GetProperties order wins.
                        dic[propertyInfo[i].Name.ToLower()] = propertyInfo[i];
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// 复制属性值
        /// </summary>
        /// <param name="source"></param>
        /// <param name="sourcePropertys"></param>
        /// <param name="des"></param>
        /// <param name="desProDic"></param>
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<string, PropertyInfo> desProDic)
        {
            // Any null argument makes the copy do nothing.
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
                return;
            object sourceValue = null;
            object convertedValue = null;
            string key = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                key = sourcePropertys[i].Name.ToLower();
                // Source properties with no destination property of the same name, ignoring case,
                // are skipped.
                if (desProDic.ContainsKey(key))
                {
                    sourceValue = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // Nullable destination types are converted to their underlying type, so a
                        // source string 12 copied to an int? property becomes the int 12.
                        convertedValue = Convert.ChangeType(sourceValue, Nullable.GetUnderlyingType(desProDic[key].PropertyType) ?? desProDic[key].PropertyType);
                    }
                    catch (Exception exc)
                    {
                        // A value that cannot be converted is logged and the destination gets null
                        // instead, so one bad field does not stop the rest of the copy.
                        convertedValue = null;
                        Log.WriteLog("转换数据失败，" + exc.Message);
                    }
                    desProDic[key].SetValue(des, convertedValue, null);
                }
            }
        }
        #endregion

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

        public void UpdateSqlofbill_order_index()
        {
            _dao.UpdateSqlofbill_order_index();
        }

        public void UpdateSqlofLogisticsNoCount()
        {
            _dao.UpdateSqlofLogisticsNoCount();
        }

        public void InsertColumnPrintCount()
        {
            _dao.InsertColumnPrintCount();
        }

        public void InsertPrintCount()
        {
            _dao.InsertPrintCount();
        }
        /// <summary>
        /// 订单表增加是否有留言字段
        /// </summary>
        public void InsertOrderFiled()
        {
            // Adds to the order table a field that records whether the order has a buyer message.
            _dao.InsertOrderFiled();
        }

        /// <summary>
        /// 插入导出功能的默认数据
        /// </summary>
        public void InsertBaseDateForExportField()
        {
            // Inserts the default rows the export feature relies on, such as the field list that
            // ExportOrderService reads.
            _dao.InsertBaseDateForExportField();
        }
    }
}
