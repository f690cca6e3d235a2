using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;

namespace Renrafen.ToolBox.Dao.ToolServer
{
    /// <summary>
    /// 商品数据DAO：平台类目、类目属性和属性值、属性转换的关键词、尺码组、类目属性页面记录的读取和保存
    /// </summary>
    internal class ProductDataDao : BaseDao, IProductDataDao, IDaoBase
    {
        #region 尺码
        /// <summary>
        /// 根据尺码组类型code查询数据
        /// </summary>
        /// <param name="typeCode">类型的key</param>
        /// <param name="sysId">系统Id</param>
        /// <returns>没有时返回 null</returns>
        public Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId)
        {
            string where = "Code={0} and sysId={1} and coalesce(del,0)=0";
            return Session.GetFristEntityByWhere<Sys_sizeGroupType>(where, new object[] { typeCode, sysId });
        }

        /// <summary>
        /// 根据尺码类型查询尺码组
        /// </summary>
        /// <param name="typeCode">尺码类型编码（尺码组的GroupType）</param>
        /// <param name="sysId">系统Id</param>
        /// <returns></returns>
        public IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId)
        {
            string where = "GroupType={0} and sysId={1} and coalesce(del,0)=0 order by id";
            return Session.GetEntityListByWhere<Sys_sizeGroup>(where, new object[] { typeCode, sysId });
        }

        /// <summary>
        /// 根据尺码类型和尺码组的线上Id查询尺码组
        /// </summary>
        /// <param name="typeCode">尺码类型编码</param>
        /// <param name="groupOnlineID">尺码组的线上Id</param>
        /// <param name="sysId">系统Id</param>
        /// <returns>没有时返回 null</returns>
        public Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId)
        {
            string where = "GroupType={0} and GroupOnlineID={1} and sysId={2} and coalesce(del,0)=0";
            return Session.GetFristEntityByWhere<Sys_sizeGroup>(where, new object[] { typeCode, groupOnlineID, sysId });
        }

        /// <summary>
        /// 获取指定尺码类型的全部尺码（sys_sizeDetail 的全部字段，服务层按 SizeValue、GroupOnlineID 筛选）
        /// </summary>
        /// <param name="typeCode">尺码类型编码</param>
        /// <param name="sysId">系统Id</param>
        /// <returns></returns>
        public DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId)
        {
            string where = "GroupType={0} and sysId={1} and coalesce(del,0)=0 order by id";
            return Session.GetDataTable<Sys_sizeDetail>(where, new object[] { typeCode, sysId });
        }
        #endregion

        #region 类目
        /// <summary>
        /// 根据类目Id获取类目
        /// </summary>
        /// <param name="sortId">类目Id</param>
        /// <returns>没有时返回 null</returns>
        public Sys_sysSort GetSortById(int sortId)
        {
            return Session.GetEntityByKey<Sys_sysSort>(sortId);
        }

        /// <summary>
        /// 根据系统Id和类目关键词获取类目
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="sortKeys">类目关键词（平台的类目编号）</param>
        /// <returns>没有时返回 null</returns>
        public Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys)
        {
            return Session.GetFristEntityByWhere<Sys_sysSort>("sysId={0} and keys={1}", new object[] { sysId, sortKeys });
        }

        /// <summary>
        /// 根据系统Id和父级类目Id获取下一级的类目，根节点的父级类目Id为0
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="parentSortId">父级类目Id</param>
        /// <returns></returns>
        public IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId)
        {
            string where = "sysId={0} and coalesce(parentId,0)={1} and del=0 order by id";
            return Session.GetEntityListByWhere<Sys_sysSort>(where, new object[] { sysId, parentSortId });
        }

        /// <summary>
        /// 按类目对应关系（sys_prdSortRel：同一个产品类目对应各系统的类目）找出指定类目在另一系统中的类目
        /// </summary>
        /// <param name="curSortId">当前类目Id</param>
        /// <param name="otherSysId">目标系统Id</param>
        /// <returns>可能有多个</returns>
        public IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId)
        {
            string where = "sysId={1} and del=0 and id in (select r2.sysSortId from sys_prdSortRel r1"
                + " inner join sys_prdSortRel r2 on r2.prdSortId=r1.prdSortId"
                + " where r1.sysSortId={0} and r1.del=0 and r2.del=0) order by id";
            return Session.GetEntityListByWhere<Sys_sysSort>(where, new object[] { curSortId, otherSysId });
        }
        #endregion

        #region 获取类目属性
        /// <summary>
        /// 获取店铺使用的类目：Key为类目Id，Value为类目关键词
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        public Dictionary<int, string> GetUserSortOfShop(int shopId)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            DataTable dt = Session.GetDataTable("select sortid, sortkey from user_sort where shopid={0}", shopId);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dic[DataConvert.ToInt(dt.Rows[i]["sortid"])] = DataConvert.ToString(dt.Rows[i]["sortkey"]);
            }
            return dic;
        }

        /// <summary>
        /// 根据系统Id获取类目表，fieldNames 为要取的字段（逗号分隔），为空时取全部字段
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="fieldNames">字段名称，如 id,name,keys</param>
        /// <returns></returns>
        public DataTable GetSortDtBySysId(int sysId, string fieldNames)
        {
            string[] fields = null;
            if (!string.IsNullOrEmpty(fieldNames))
            {
                fields = fieldNames.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < fields.Length; i++)
                {
                    fields[i] = fields[i].Trim();
                }
            }
            return Session.GetDataTable<Sys_sysSort>("sysId={0} and del=0 order by id", new object[] { sysId }, fields);
        }

        /// <summary>
        /// 获取另一类目中与指定属性对应的属性（两者经 sys_prdPropertyRel 对应同一个产品属性）
        /// </summary>
        /// <param name="curPropertyId">当前属性Id</param>
        /// <param name="otherSortId">另一类目Id</param>
        /// <returns></returns>
        public DataTable GetRelProperty(int curPropertyId, int otherSortId)
        {
            string sql = "select * from sys_sysProperty where sortId={1} and id in (select r2.sysProId from sys_prdPropertyRel r1"
                + " inner join sys_prdPropertyRel r2 on r2.prdProId=r1.prdProId"
                + " where r1.sysProId={0} and r1.del=0 and r2.del=0) order by id";
            return Session.GetDataTable(sql, curPropertyId, otherSortId);
        }

        /// <summary>
        /// 获取指定类目的属性（包括子属性），hasChildProperty 标出有子属性的属性
        /// </summary>
        /// <param name="sortId">类目Id</param>
        /// <returns></returns>
        public DataTable GetPropertyDtWithHasChildProperty(int sortId)
        {
            string sql = "select p.*, (case when exists (select 1 from sys_sysProperty c where c.sortId=p.sortId and c.parentId=p.id)"
                + " then 1 else 0 end) as hasChildProperty from sys_sysProperty p where p.sortId={0} order by p.id";
            return Session.GetDataTable(sql, sortId);
        }

        /// <summary>
        /// 根据属性Id和属性值（属性值的关键词）获取商品默认属性值
        /// </summary>
        /// <param name="proId">属性Id</param>
        /// <param name="proValue">属性值</param>
        /// <returns>没有时返回 null</returns>
        public Sys_productDefaultValue GetProductDefaultValue(int proId, string proValue)
        {
            string where = "propertyId={0} and propertyValue={1} and del=0";
            return Session.GetFristEntityByWhere<Sys_productDefaultValue>(where, new object[] { proId, proValue });
        }

        /// <summary>
        /// 获取指定类目的全部属性值（sys_sysPropertyValue 的全部字段）
        /// </summary>
        /// <param name="sortId">类目Id</param>
        /// <returns></returns>
        public DataTable GetPropertyValueDtBySortId(int sortId)
        {
            return Session.GetDataTable<Sys_sysPropertyValue>("sortId={0} order by id", sortId);
        }

        /// <summary>
        /// 获取指定类目的全部属性（sys_sysProperty 的全部字段，包括子属性）
        /// </summary>
        /// <param name="sortId">类目Id</param>
        /// <returns></returns>
        public DataTable GetPropertyDtBySortId(int sortId)
        {
            return Session.GetDataTable<Sys_sysProperty>("sortId={0} order by id", sortId);
        }

        /// <summary>
        /// 属性名称的关键词（产品属性）：id, keyName
        /// </summary>
        /// <returns></returns>
        public DataTable GetPropertyKeyNameDt()
        {
            return Session.GetDataTable("select id, name as keyName from sys_prdProperty where del=0 order by id");
        }

        /// <summary>
        /// 产品属性名称与其对应的平台属性名称：proKeyName, childName
        /// </summary>
        /// <returns></returns>
        public DataTable GetPropertyChildNameDt()
        {
            string sql = "select distinct p.name as proKeyName, s.name as childName from sys_prdPropertyRel r"
                + " inner join sys_prdProperty p on p.id=r.prdProId"
                + " inner join sys_sysProperty s on s.id=r.sysProId"
                + " where r.del=0 and p.del=0";
            return Session.GetDataTable(sql);
        }

        /// <summary>
        /// 平台属性值名称与其对应的产品属性值：proValueKeyNameId, valueChildName
        /// </summary>
        /// <returns></returns>
        public DataTable GetPropertyValueChildNameDt()
        {
            string sql = "select distinct r.prdProValueId as proValueKeyNameId, s.name as valueChildName from sys_prdPropertyValueRel r"
                + " inner join sys_sysPropertyValue s on s.id=r.sysProValueId"
                + " where r.del=0";
            return Session.GetDataTable(sql);
        }

        /// <summary>
        /// 产品属性值（属性值的关键词）和所属的产品属性名称：id, proKeyName, valueKeyName
        /// </summary>
        /// <returns></returns>
        public DataTable GetPropertyValueKeyNameDt()
        {
            string sql = "select v.id, p.name as proKeyName, v.name as valueKeyName from sys_prdPropertyValue v"
                + " inner join sys_prdProperty p on p.id=v.prdProId"
                + " where v.del=0 and p.del=0 order by v.id";
            return Session.GetDataTable(sql);
        }

        /// <summary>
        /// 用户属性名称对应关系：proName1, proName2
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserPropertyNameRelDt()
        {
            return Session.GetDataTable<Sys_userPropertyNameRel>("del=0 order by id", new object[0], new string[] { "proName1", "proName2" });
        }

        /// <summary>
        /// 根据属性Id获取属性
        /// </summary>
        /// <param name="propertyId">属性Id</param>
        /// <returns>没有时返回 null</returns>
        public Sys_sysProperty GetPropertyById(int propertyId)
        {
            return Session.GetEntityByKey<Sys_sysProperty>(propertyId);
        }

        /// <summary>
        /// 根据属性值Id获取属性值
        /// </summary>
        /// <param name="propertyValueId">属性值Id</param>
        /// <returns>没有时返回 null</returns>
        public Sys_sysPropertyValue GetPropertyValueById(int propertyValueId)
        {
            return Session.GetEntityByKey<Sys_sysPropertyValue>(propertyValueId);
        }

        /// <summary>
        /// 根据属性Id和属性值的关键词获取属性值
        /// </summary>
        /// <param name="propertyId">属性Id</param>
        /// <param name="propertyValue">属性值的关键词</param>
        /// <returns>没有时返回 null</returns>
        public Sys_sysPropertyValue GetPropertyValueByPropertyIdAndValue(int propertyId, string propertyValue)
        {
            return Session.GetFristEntityByWhere<Sys_sysPropertyValue>("propertyId={0} and value={1}", new object[] { propertyId, propertyValue });
        }

        /// <summary>
        /// 根据类目和属性值的关键词得到属性Id
        /// </summary>
        /// <param name="sortId">类目Id</param>
        /// <param name="value">属性值的关键词</param>
        /// <returns>没有时返回 0</returns>
        public int GetPropertyIdByProValue(string sortId, string value)
        {
            Sys_sysPropertyValue proValue = Session.GetFristEntityByWhere<Sys_sysPropertyValue>("sortId={0} and value={1}",
                new object[] { DataConvert.ToInt(sortId), value });
            if (proValue == null)
            {
                return 0;
            }
            return proValue.Propertyid;
        }

        /// <summary>
        /// 根据类目、属性的关键词和属性值的关键词得到属性Id(当查不到父属性时)
        /// </summary>
        /// <param name="sortId">类目Id</param>
        /// <param name="value">属性值的关键词</param>
        /// <param name="keys">属性的关键词</param>
        /// <returns>没有时返回 0</returns>
        public int GetPropertyIdByProKeys(string sortId, string value, string keys)
        {
            string where = "sortId={0} and keys={2} and id in (select propertyId from sys_sysPropertyValue where sortId={0} and value={1})";
            Sys_sysProperty property = Session.GetFristEntityByWhere<Sys_sysProperty>(where,
                new object[] { DataConvert.ToInt(sortId), value, keys });
            if (property == null)
            {
                return 0;
            }
            return property.Id;
        }

        /// <summary>
        /// 根据父级属性值、属性的关键词和属性值的关键词得到属性Id
        /// </summary>
        /// <param name="sortId">类目Id</param>
        /// <param name="value">属性值的关键词</param>
        /// <param name="keys">属性的关键词</param>
        /// <param name="parentPropertValue">父级属性值</param>
        /// <returns>没有时返回 0</returns>
        public int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue)
        {
            string where = "sortId={0} and keys={2} and parentPropertyValue={3}"
                + " and id in (select propertyId from sys_sysPropertyValue where sortId={0} and value={1})";
            Sys_sysProperty property = Session.GetFristEntityByWhere<Sys_sysProperty>(where,
                new object[] { DataConvert.ToInt(sortId), value, keys, parentPropertValue });
            if (property == null)
            {
                return 0;
            }
            return property.Id;
        }

        /// <summary>
        /// 把全部类目属性页面的更新状态置为未更新
        /// </summary>
        public void InitialPropertyHtmlUpdateState()
        {
            Session.ExecuteNonQuery("update sys_sortHtml set updateState={0}", 0);
        }

        /// <summary>
        /// 获取类目属性页面的记录
        /// </summary>
        /// <param name="sortId">类目Id</param>
        /// <param name="propertyType">属性类型：0 基本属性，其它 销售属性</param>
        /// <returns>没有时返回 null</returns>
        public Sys_sortHtml GetSortHtml(int sortId, int propertyType)
        {
            return GetSortHtml(this.Session, sortId, propertyType);
        }

        /// <summary>
        /// 记录类目属性页面今天已更新（没有记录时新增）
        /// </summary>
        /// <param name="sortId">类目Id</param>
        /// <param name="propertyType">属性类型：0 基本属性，其它 销售属性</param>
        public void InsertOrUpdateSortHtml(int sortId, int propertyType)
        {
            Session session = this.Session;
            Sys_sortHtml sortHtml = GetSortHtml(session, sortId, propertyType);
            if (sortHtml == null)
            {
                sortHtml = new Sys_sortHtml();
                sortHtml.EntityCustom["sortId"] = sortId;
                sortHtml.EntityCustom["propertyType"] = propertyType;
                sortHtml.Updatestate = 1;
                sortHtml.Modifytime = DateTime.Now;
                session.Insert(sortHtml);
                return;
            }
            sortHtml.Updatestate = 1;
            sortHtml.Modifytime = DateTime.Now;
            session.UpdateByKey(sortHtml);
        }

        /// <summary>
        /// 类目属性页面的服务地址：系统配置 AppConfig/Url/PropertyService，没有时为用户服务地址下的 NetShop/SortPropertyHtml
        /// </summary>
        /// <returns></returns>
        public string GetPropertyServiceUrl()
        {
            return this.GetSysConfig("AppConfig", "Url", "PropertyService", this.UserServiceDomainName + "NetShop/SortPropertyHtml");
        }

        /// <summary>
        /// 根据属性Id和属性值获取客户自定义属性
        /// </summary>
        /// <param name="propertyId">属性Id</param>
        /// <param name="propertyValue">属性值</param>
        /// <returns>没有时返回 null</returns>
        public Sys_customProperty GetCustomProperty(int propertyId, string propertyValue)
        {
            string where = "propertyId={0} and propertyValue={1} and del=0";
            return Session.GetFristEntityByWhere<Sys_customProperty>(where, new object[] { propertyId, propertyValue });
        }

        /// <summary>
        /// 获取指定系统的全部类目，同时经 parentSortList 返回其中有下级类目的类目
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="parentSortList">有下级类目的类目</param>
        /// <returns></returns>
        public IList<Sys_sysSort> GetSysSortListBySysId(int sysId, out IList<Sys_sysSort> parentSortList)
        {
            IList<Sys_sysSort> sortList = Session.GetEntityListByWhere<Sys_sysSort>("sysId={0} and del=0 order by id", sysId);

            Dictionary<int, int> parentIdDic = new Dictionary<int, int>();
            for (int i = 0; i < sortList.Count; i++)
            {
                parentIdDic[sortList[i].Parentid] = sortList[i].Parentid;
            }

            parentSortList = new List<Sys_sysSort>();
            for (int i = 0; i < sortList.Count; i++)
            {
                if (parentIdDic.ContainsKey(sortList[i].Id))
                {
                    parentSortList.Add(sortList[i]);
                }
            }
            return sortList;
        }

        /// <summary>
        /// 根据父级类目的路径（父级的路径>>父级的名称）获取其下一级类目
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="parentPath">下一级类目的路径</param>
        /// <returns></returns>
        public IList<Sys_sysSort> GetChildSysSortListByParentPath(int sysId, string parentPath)
        {
            return Session.GetEntityListByWhere<Sys_sysSort>("sysId={0} and path={1} and del=0 order by id", sysId, parentPath);
        }

        /// <summary>
        /// 保存用户属性名称对应关系：已有的（Id或两个名称相同）更新，没有的新增并取得Id
        /// </summary>
        /// <param name="properyNameRelList">属性名称对应关系</param>
        public void SaveUserPropertyNameRel(IList<Sys_userPropertyNameRel> properyNameRelList)
        {
            if (properyNameRelList == null || properyNameRelList.Count <= 0)
            {
                return;
            }
            Session session = this.Session;
            try
            {
                session.BeginTransaction();
                Sys_userPropertyNameRel nameRel = null;
                Sys_userPropertyNameRel oldNameRel = null;
                for (int i = 0; i < properyNameRelList.Count; i++)
                {
                    nameRel = properyNameRelList[i];
                    if (nameRel == null)
                    {
                        continue;
                    }
                    if (nameRel.Id <= 0)
                    {
                        oldNameRel = session.GetFristEntityByWhere<Sys_userPropertyNameRel>("proName1={0} and proName2={1}",
                            new object[] { nameRel.Proname1, nameRel.Proname2 });
                        if (oldNameRel == null)
                        {
                            session.Insert(nameRel);
                            continue;
                        }
                        nameRel.Id = oldNameRel.Id;
                    }
                    session.UpdateByKey(nameRel);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog("保存用户属性名称对应关系时出现异常", ex);
                throw;
            }
        }

        /// <summary>
        /// 一对源类目和目标类目在用户类目对应关系中记录的上传次数（sys_userSortRel 中该对类目的记录数）
        /// </summary>
        /// <param name="ordiSortId">源类目Id（非标类目）</param>
        /// <param name="desSortId">目标类目Id</param>
        /// <returns></returns>
        public int GetMaxUploadNumFromUserSortRel(int ordiSortId, int desSortId)
        {
            return Session.GetCount<Sys_userSortRel>("userSortId={0} and sysSortId={1} and del=0", ordiSortId, desSortId);
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 用指定的会话获取类目属性页面的记录
        /// </summary>
        private Sys_sortHtml GetSortHtml(Session session, int sortId, int propertyType)
        {
            return session.GetFristEntityByWhere<Sys_sortHtml>("sortId={0} and propertyType={1}", new object[] { sortId, propertyType });
        }
        #endregion
    }
}
