/*
 * Keeps local base data in step with a remote API and forwards a series of schema and data upgrade
 * steps to the tool DAO. StartUpdateBaseData runs UpdateBaseData on a background thread, which
 * pulls courier templates and then their labels through the generic UpdateData. UpdateData asks
 * the server only for rows changed since the table's stored last-update time. It copies each
 * returned DTO into an entity by matching property names through reflection, inserts or updates
 * it, and purges rows by the deletion flag. Only then does it store the server's new update time.
 * The remaining public methods are one-call pass-throughs to the DAO.
 */
using System;
using System.Threading;

using Renrafen.ApiClient;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;


namespace jalrero.JdOrderPrint.Service
{
    public class ToolService:IToolService, IServiceBase
    {
        private IToolDao _dao;

        public ToolService(IToolDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 开始在后台线程更新基础数据
        /// </summary>
        public void StartUpdateBaseData()
        {
            // The thread is marked background so it does not keep the process alive on exit. The
            // caller returns at once and learns nothing of success or failure, which is only
            // logged.
            Thread ret = new Thread(UpdateBaseData );
            ret.IsBackground =true ;
            ret.Start();
        }

        /// <summary>
        /// 更新基础数据
        /// </summary>
        private void UpdateBaseData()
        {
            try
            {
                Thread.Sleep(200);
                //更新快递单模版信息
                UpdateData<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate >("sys_shipTemplate");
                // This runs between the two syncs: after template rows are updated and before
                // labels are pulled.
                _dao.UpdateShipTemplateName();
                //更新快递单标签信息
                UpdateData<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Sys_shipTemplateLable >("sys_shipTemplateLable");

            }
            catch (Exception ex)
            {
                // An exception during the template sync skips the label sync as well, and nothing
                // is rethrown to any caller.
                Renrafen.CommonUtil.Log.WriteLog("更新快递单模版信息时出现异常", ex);
            }
            finally 
            {
                Thread.CurrentThread.Abort();
            }
        }


        /// <summary>
        /// 更新基础数据
        /// </summary>
        /// <typeparam name="T1">更新数据请求类型</typeparam>
        /// <typeparam name="T2">更新数据返回结果类型</typeparam>
        /// <typeparam name="T3">DTO类型</typeparam>
        /// <typeparam name="T4">实体类类型</typeparam>
        /// <param name="tableName">表名</param>
        private void UpdateData<T1, T2, T3, T4>(string tableName)
            where T1 : BaseGetUpdateRequest<T2>
            where T2 : BaseGetResponse<T3>
            where T3 : BaseDTO
            where T4 : BaseEntity
        {
            // T1 must have a constructor taking one string, here given an empty string. A request
            // type without such a constructor makes Activator throw.
            T1 updateRequest = (T1)Activator.CreateInstance(typeof(T1), "");
            updateRequest.DomainName = _dao.GetLoginDomainName();
            updateRequest.IsGZip  = true ;
            updateRequest.Sequence = CurrentLoginUser.Sequence;
            // StartTime is the table's stored last sync time, so the request is incremental and
            // asks only for rows changed since then.
            updateRequest.StartTime = _dao.GetLastUpdateTime(tableName);
            T2 response = updateRequest.GetResponse();

            // On an error response the stored time is left unchanged, so the next run asks again
            // from the same StartTime.
            if (response.IsError)
            {
                Renrafen.CommonUtil.Log.WriteLog("更新" + tableName + "数据时出现异常" + response.ErrorMessage);
                return;
            }
            // With nothing new to apply, only the stored time moves forward to the server's
            // LastUpdateTime, so the next request starts from there.
            if (response.NodeList == null || response.NodeList.Count <= 0)
            {
                //更新最后更新时间
                _dao.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));
                return;
            }

            //获取dto属性信息
            System.Reflection.PropertyInfo[] dtoPropertys = typeof(T3).GetProperties();

            //获取实体类属性字典
            System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo> entityPropertyDic = GetPropertyInfoDic(typeof(T4));

            //遍历每个提交上来的节点
            T4 entity = null;
            for (int i = 0; i < response.NodeList .Count; i++)
            {
                // A fresh entity is created for each node, which needs T4 to have a parameterless
                // constructor. Entity properties with no matching DTO property keep whatever that
                // constructor gives them.
                entity = Activator.CreateInstance<T4>();
                CopyProperties(response.NodeList[i], dtoPropertys, entity, entityPropertyDic);
                _dao.InsertOrUpdateEntity<T4>(entity);

            }
            string deleteFieldName = string.Empty;
            // The dictionary keys are already lower case, so the name found is del or isdelete. If
            // the entity has neither, an empty name is passed to DeleteDataWhichHasDel.
            foreach (System.Collections.Generic.KeyValuePair<string, System.Reflection.PropertyInfo> pair in entityPropertyDic)
            {
                if (pair.Key.ToLower() == "del" || pair.Key.ToLower() == "isdelete")
                {
                    deleteFieldName = pair.Key;
                    break;
                }
            }
            // The purge runs after all upserts, and the last-update time is stored only after
            // both. An exception anywhere above therefore leaves the old time in place, and the
            // same changes are fetched again on the next run.
            _dao.DeleteDataWhichHasDel<T4>(deleteFieldName);

            //更新最后更新时间
            _dao.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));
        }

        /// <summary>
        /// 获取类里面所有属性翔实，属性名为key
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private System.Collections.Generic.Dictionary<string,  System.Reflection.PropertyInfo>  GetPropertyInfoDic(Type type)
        {
            System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo> result = new System.Collections.Generic.Dictionary<string,  System.Reflection.PropertyInfo>();
            if (type == null)
            {
                return result;
            }

            System.Reflection.PropertyInfo[] propertys = type.GetProperties();
            if (propertys != null)
            {
                for (int i = 0; i < propertys.Length; i++)
                {
                    // If two properties differ only in letter case, whichever comes later in the
                    // GetProperties array replaces the earlier one under the shared lower-cased
                    // key.
                    result[propertys[i].Name.ToLower()] = propertys[i];
                }
            }
            return result;
        }

        /// <summary>
        /// 从同名同数据类型的实体类型拷贝数据
        /// </summary>
        /// <param name="source"></param>
        /// <param name="sourcePropertys"></param>
        /// <param name="des"></param>
        /// <param name="desProDic"></param>
        private void CopyProperties(object source, System.Reflection.PropertyInfo []   sourcePropertys , object des,System.Collections .Generic .Dictionary <string,System.Reflection.PropertyInfo > desProDic)
        {
            // Any null argument turns the copy into a no-op and leaves des untouched.
            if (source == null || des == null || sourcePropertys == null || desProDic == null)
            {
                return ;
            }
            object value = null;
            object desValue = null;
            string name = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                name = sourcePropertys[i].Name.ToLower();
                // Matching ignores case, because the DTO name is lower-cased to look up the entity
                // key. For example, a DTO property ShipName with the string "12" lands in an
                // entity property shipname of type int? as the int 12.
                if (desProDic.ContainsKey(name))
                {
                    value = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        // Nullable targets are converted to their underlying type; if the
                        // conversion fails the property is then set to null and the error logged.
                        desValue = Convert.ChangeType(value, Nullable.GetUnderlyingType(desProDic[name].PropertyType) ?? desProDic[name].PropertyType);
                    }
                    catch (Exception ex)
                    {
                        desValue = null;
                        Log.WriteLog("转换数据失败，" + ex.Message);
                    }
                   
                    desProDic[name].SetValue(des, desValue, null);
                }
            }
        }


        /// <summary>
        /// 添加 Sys_shipCompanyId 地址库            
        /// </summary>
        public void updateBaseDate10009()
        {
            _dao.updateBaseDate10009();
        }
        /// <summary>
        /// 创建 Sys_shipcompId 列
        /// </summary>
        public void updateBaseDate10010()
        {
            _dao.updateBaseDate10010();
        }

        /// <summary>
        /// 添加 IsJingpinshangjia 地址库            
        /// </summary>
        public void InsertBaseData10033()
        {
            // This calls the DAO's updateBaseDate10033, although the method here is named
            // InsertBaseData10033.
            _dao.updateBaseDate10033();
        }

        /// <summary>
        /// 为单据表添加ID唯一索引
        /// </summary>
        public void UpdateSqlofbill_order_index()
        {
            _dao.UpdateSqlofbill_order_index();
        }

        /// <summary>
        /// 添加税率字段
        /// </summary>
        public void updateBaseDate10064()
        {
            _dao.updateBaseDate10064();
        }

        /// <summary>
        /// 刷新税种类型
        /// </summary>
        public void updateBaseDate10065()
        {
            _dao.updateBaseDate10065();
        }

        /// <summary>
        /// 修改订单位置索引
        /// </summary>
        public void UpdateSqlofLogisticsNoCount()
        {
            _dao.UpdateSqlofLogisticsNoCount();
        }

        /// <summary>
        /// 发货单特殊格式
        /// </summary>
        public void InsertInVoiceFiled()
        {
            _dao.InsertInVoiceFiled();
        }

        /// <summary>
        /// 打印格式模板
        /// </summary>
        public void InsertShowInvoiceFiled()
        {
            _dao.InsertShowInvoiceFiled();
        }
        //* 累计打印次数 */

        public void InsertColumnPrintCount()
        {
            _dao.InsertColumnPrintCount();
        }
        // /* 添加参照表的累计打印次数*/
        public void InsertPrintCount()
        {
            _dao.InsertPrintCount();
        }
        /* 添加商家编码 */
        public void InsertOrderFiled()
        {
            _dao.InsertOrderFiled();
        }
        /// <summary>
        /// 订单备份功能
        /// </summary>
        public void CopyBillOrder()
        {
            _dao.CopyBillOrder();
        }

        /// <summary>
        /// 惠发京配
        /// </summary>
        public void InsertIsJPS()
        {
            _dao.InsertIsJPS();
        }
        /// <summary>
        /// 修改长度
        /// </summary>
        public void UpdateLength()
        {
            _dao.UpdateLength();
        }
        /// <summary>
        /// 地区筛选
        /// </summary>
        public void CreateDistrictScreening()
        {
            _dao.CreateDistrictScreening();
        }

        public void InsertBillOrderColumn()
        {
            _dao.InsertBillOrderColumn();
        }

        /// <summary>
        /// 发货单远程地区设置
        /// </summary>
        public void CreateRemoteArea()
        {
            _dao.CreateRemoteArea();
        }

        /// <summary>
        /// 增加发货单带赠品简称
        /// </summary>
        public void CreateSkuShortName()
        {
            _dao.CreateSkuShortName();
        }


        /// <summary>
        /// 修改bill_transaction 表发货单中 带重量
        /// </summary>
        public void InsertColumnWeight()
        {
            _dao.InsertColumnWeight();
        }

        public void UpdateTableColumnType()
        {
            _dao.UpdateTableColumnType();
        }

    }
}
