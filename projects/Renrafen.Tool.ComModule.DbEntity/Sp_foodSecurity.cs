// Renrafen.Tool.ComModule.DbEntity.Sp_foodSecurity: entity of table sp_foodSecurity of an item tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 食品商品的食品安全信息
    /// </summary>
    public partial class Sp_foodSecurity : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sp_foodSecurity()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sp_foodSecurity");
        }
        #endregion

        #region 重载:基类的抽象方法
        public override EntityCustom EntityCustom { get { return entityCus; } }
        #endregion

        #region 属性(字段)
        /// <summary>
        /// 属性:Id(获取/设置)
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 属性:Itemid(获取/设置)
        /// </summary>
        public int Itemid
        {
            get { return DataConvert.ToInt(entityCus["itemid"]); }
            set { entityCus["itemid"] = value; }
        }

        /// <summary>
        /// 属性:Factory(获取/设置)
        /// </summary>
        public string Factory
        {
            get { return DataConvert.ToString(entityCus["factory"]); }
            set { entityCus["factory"] = value; }
        }

        /// <summary>
        /// 属性:Factorysite(获取/设置)
        /// </summary>
        public string Factorysite
        {
            get { return DataConvert.ToString(entityCus["factorysite"]); }
            set { entityCus["factorysite"] = value; }
        }

        /// <summary>
        /// 属性:Contact(获取/设置)
        /// </summary>
        public string Contact
        {
            get { return DataConvert.ToString(entityCus["contact"]); }
            set { entityCus["contact"] = value; }
        }

        /// <summary>
        /// 属性:Mix(获取/设置)
        /// </summary>
        public string Mix
        {
            get { return DataConvert.ToString(entityCus["mix"]); }
            set { entityCus["mix"] = value; }
        }

        /// <summary>
        /// 属性:Supplier(获取/设置)
        /// </summary>
        public string Supplier
        {
            get { return DataConvert.ToString(entityCus["supplier"]); }
            set { entityCus["supplier"] = value; }
        }

        /// <summary>
        /// 属性:Foodadditive(获取/设置)
        /// </summary>
        public string Foodadditive
        {
            get { return DataConvert.ToString(entityCus["foodadditive"]); }
            set { entityCus["foodadditive"] = value; }
        }

        /// <summary>
        /// 属性:Period(获取/设置)
        /// </summary>
        public string Period
        {
            get { return DataConvert.ToString(entityCus["period"]); }
            set { entityCus["period"] = value; }
        }

        /// <summary>
        /// 属性:Productdatestart(获取/设置)
        /// </summary>
        public DateTime Productdatestart
        {
            get { return DataConvert.ToDateTime(entityCus["productdatestart"]); }
            set { entityCus["productdatestart"] = value; }
        }

        /// <summary>
        /// 属性:Productdateend(获取/设置)
        /// </summary>
        public DateTime Productdateend
        {
            get { return DataConvert.ToDateTime(entityCus["productdateend"]); }
            set { entityCus["productdateend"] = value; }
        }

        /// <summary>
        /// 属性:Stockdatestart(获取/设置)
        /// </summary>
        public DateTime Stockdatestart
        {
            get { return DataConvert.ToDateTime(entityCus["stockdatestart"]); }
            set { entityCus["stockdatestart"] = value; }
        }

        /// <summary>
        /// 属性:Stockdateend(获取/设置)
        /// </summary>
        public DateTime Stockdateend
        {
            get { return DataConvert.ToDateTime(entityCus["stockdateend"]); }
            set { entityCus["stockdateend"] = value; }
        }

        /// <summary>
        /// 属性:Designcode(获取/设置)
        /// </summary>
        public string Designcode
        {
            get { return DataConvert.ToString(entityCus["designcode"]); }
            set { entityCus["designcode"] = value; }
        }

        /// <summary>
        /// 属性:Planstorage(获取/设置)
        /// </summary>
        public string Planstorage
        {
            get { return DataConvert.ToString(entityCus["planstorage"]); }
            set { entityCus["planstorage"] = value; }
        }

        /// <summary>
        /// 属性:Prdlicenseno(获取/设置)
        /// </summary>
        public string Prdlicenseno
        {
            get { return DataConvert.ToString(entityCus["prdlicenseno"]); }
            set { entityCus["prdlicenseno"] = value; }
        }

        /// <summary>
        /// 属性:HealthProductNo(获取/设置)
        /// </summary>
        public string HealthProductNo
        {
            get { return DataConvert.ToString(entityCus["healthproductno"]); }
            set { entityCus["healthproductno"] = value; }
        }
        #endregion

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sp_foodSecurity> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_foodSecurity> list = new List<Sp_foodSecurity>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Sp_foodSecurity temp_entity = new Sp_foodSecurity();
                foreach (DataColumn temp_column in dt.Columns)
                {
                    temp_entity.EntityCustom.SetValue(temp_column.ColumnName, dt.Rows[i][temp_column]);
                }
                list.Add(temp_entity);
            }
            return list;
        }
    }
}
