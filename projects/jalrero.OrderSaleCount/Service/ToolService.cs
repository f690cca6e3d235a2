/*
 * Maintains base data. It refreshes ship templates and their service-code labels on a background
 * thread, runs numbered base-data upgrade steps, and copies properties between objects by
 * case-insensitive name. StartUpdateBaseData launches UpdateBaseData, which updates the templates,
 * then the template names, then the labels, and logs any exception. GetPropertyInfoDic builds the
 * lowercase name lookup that CopyProperties uses for the destination. GetUpdateSql and the upgrade
 * methods with a body forward to the injected data-access object.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleCount.IService;
using Renrafen.ToolBox.Common;
using System.Threading;
using jalrero.OrderSaleCount.IDao;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Reflection;

namespace jalrero.OrderSaleCount.Service
{
    public partial class ToolService : IToolService
    {
        private IToolDao _dao;

        public ToolService(IToolDao dao)
        {
            _dao = dao;
        }

        #region 开始更新基础数据

        /// <summary>
        /// Returns at once; the thread is a background thread, so it does not keep the process
        /// alive on exit.
        /// </summary>
        public void StartUpdateBaseData()
        {
            Thread thr = new Thread(UpdateBaseData);
            thr.IsBackground = true;
            thr.Start();
        }

        public void InsertBaseData()
        {
            _dao.InsertBaseData();
        }

        private void UpdateBaseData()
        {
            try
            {
                System.Threading.Thread.Sleep(200);

                //更新快递单模版
                UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate>("sys_shipTemplate");
                // The three steps run in order inside one try, so an exception in an earlier step
                // skips the later ones; it is logged, not rethrown.
                _dao.UpdateShipTemplateName();
                //更新服务码
                UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Sys_shipTemplateLable>("sys_shipTemplateLable");
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递单模版信息时出现异常", ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// 获取属性信息集成，键为属性名称，并将键值转化成小写
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            // Keys are lowercased property names. If two properties differ only in case, the later
            // one in GetProperties order replaces the earlier. A null type gives an empty
            // dictionary.
            Dictionary<string, PropertyInfo> dic = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] propertyInfos = type.GetProperties();
                if (propertyInfos != null)
                {
                    for (int i = 0; i < propertyInfos.Length; i++)
                    {
                        dic[propertyInfos[i].Name.ToLower()] = propertyInfos[i];
                    }
                }
            }

            return dic;
        }

        /// <summary>
        /// 将对象属性复制到对象属性上
        /// </summary>
        /// <param name="source">源对象</param>
        /// <param name="sourcePropertys">源对象属性集合</param>
        /// <param name="des">目标对象</param>
        /// <param name="desProDic">目标对象属性集合</param>
        private void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<string, PropertyInfo> desProDic)
        {
            // Any null argument makes the copy a no-op.
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return;
            }

            object value = null;
            object convertValue = null;
            string propertyName = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                propertyName = sourcePropertys[i].Name.ToLower();
                // Source properties with no destination property of the same lowercased name are
                // skipped.
                if (desProDic.ContainsKey(propertyName))
                {
                    value = sourcePropertys[i].GetValue(source, null);

                    try
                    {
                        // Nullable destinations convert to their underlying type, so a source long
                        // 7 going into an int? property becomes int 7. A failed conversion is
                        // logged and null is passed to SetValue instead.
                        convertValue = Convert.ChangeType(value, Nullable.GetUnderlyingType(desProDic[propertyName].PropertyType) ?? desProDic[propertyName].PropertyType);
                    }
                    catch (Exception ex)
                    {
                        convertValue = null;
                        Log.WriteLog("转换数据失败，" + ex.Message);
                    }

                    desProDic[propertyName].SetValue(des, convertValue, null);
                }
            }
        }
        #endregion

        public string GetUpdateSql()
        {
            return _dao.GetUpdateSql();
        }

        /// <summary>
        /// 升级基础数据
        /// </summary>
        public void updateBaseDate10031()
        {
        }

        /// <summary>
        /// 升级基础数据
        /// </summary>
        public void updateBaseDate10032()
        {
            // Forwards to the data layer with no logic of its own.
            _dao.updateBaseDate10032();
        }

        /// <summary>
        /// 升级基础数据（修改订单商品表字段）
        /// </summary>
        public void InsertBaseData10033()
        {
            _dao.updateBaseDate10033();
        }

        /// <summary>
        /// 修改物流订单提货单付款时间字段(bill_order.payTime)及商品表(bill_orderProduct.shareTotalPrice)
        /// </summary>
        public void UpdateBillOrderAndBillOrderProduct10034()
        {
            _dao.UpdateBillOrderAndBillOrderProduct10034();
        }

        /// <summary>
        /// 修改物流中心表头列项名称及打印快递标签的列表名称
        /// </summary>
        public void UpdateBillGridColumn10035()
        {
            _dao.UpdateBillGridColumn10035();
        }

        /// <summary>
        /// 更新列名，解决导入时数据错位问题
        /// </summary>
        public void UpdateBillGridColumn10036()
        {
            _dao.UpdateBillGridColumn10036();
        }
    }
}
