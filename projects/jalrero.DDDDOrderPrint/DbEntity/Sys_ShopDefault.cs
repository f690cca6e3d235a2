/*
 * Maps a sys_ShopDefault record, holding a shop's id, name, delivery address id, Peopleinfo,
 * Remark and modify time, onto typed properties over one EntityCustom keyed by column name.
 * Getters convert through DataConvert and setters store raw values back under the same key.
 * TransDataTableToEntityList builds one entity per DataTable row, Clone copies the store into a
 * new entity, and ConnectValuesWithChar joins one field over a list via ValuesConnectUtil.
 */
using System;
using Renrafen.CommonUtil;
using System.Data;
using System.Collections.Generic;

namespace jalrero.DDDDOrderPrint.DbEntity
{
	public class Sys_ShopDefault:BaseEntity
	{
	    /// <summary>
	    /// The single backing store for every property; the constructor creates it and Clone
	    /// replaces it with a copy.
	    /// </summary>
	    private EntityCustom entityCus=null;
	    public Sys_ShopDefault()
		{
		    entityCus=new EntityCustom("sys_ShopDefault");
		}
	    public override EntityCustom EntityCustom
	    {
	        get { return entityCus; }
	    }
			
        /// <summary>
		/// id
		/// </summary>
		/// <returns></returns>
	    public int Id
	    {
	        // Reads the "id" key through DataConvert.ToInt; the setter stores the int unconverted.
	        get { return DataConvert.ToInt(entityCus["id"]); }
	        set { entityCus["id"] = value; }
	    }
		
        /// <summary>
		/// shopid店铺id
		/// </summary>
		/// <returns></returns>
	    public int Shopid
	    {
	        // The key is lower-case "shopid", unlike the "shopId" key in Bill_RefundOrder, so a
	        // DataTable column must use this exact spelling to fill it.
	        get { return DataConvert.ToInt(entityCus["shopid"]); }
	        set { entityCus["shopid"] = value; }
	    }
		
        /// <summary>
		/// shopname店铺名称
		/// </summary>
		/// <returns></returns>
	    public string Shopname
	    {
	        get { return DataConvert.ToString(entityCus["shopname"]); }
	        set { entityCus["shopname"] = value; }
	    }
		
        /// <summary>
		/// deliveryAddressId货物单地址id
		/// </summary>
		/// <returns></returns>
	    public int deliveryAddressId
	    {
	        // Unlike the other properties this one starts lower-case, but the key
	        // "deliveryAddressId" is what a column must match.
	        get { return DataConvert.ToInt(entityCus["deliveryAddressId"]); }
	        set { entityCus["deliveryAddressId"] = value; }
	    }
		
        /// <summary>
		/// peopleinfo人员信息,格式如：0000-00-00,品名
		/// </summary>
		/// <returns></returns>
	    public string Peopleinfo
	    {
	        // Stored as one string; this class does not split it or check the format its summary
	        // describes.
	        get { return DataConvert.ToString(entityCus["peopleinfo"]); }
	        set { entityCus["peopleinfo"] = value; }
	    }
		
        /// <summary>
		/// remark别名，用于搜索
		/// </summary>
		/// <returns></returns>
	    public string Remark
	    {
	        // Kept as a plain string; no search happens in this class.
	        get { return DataConvert.ToString(entityCus["remark"]); }
	        set { entityCus["remark"] = value; }
	    }
		
        /// <summary>
		/// modifytime更新时间
		/// </summary>
		/// <returns></returns>
	    public DateTime Modifytime
	    {
	        get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
	        set { entityCus["modifytime"] = value; }
	    }
		
		/// <summary>
		/// Builds a fresh entity and replaces its store with a copy of this one's, discarding the
		/// store the constructor made.
		/// </summary>
		public Sys_ShopDefault Clone()
		{
		    Sys_ShopDefault newEntity = new Sys_ShopDefault();
		    newEntity.entityCus = this.entityCus.Clone();
		    return newEntity;
		}
		
		/// <summary>
		/// A null or empty list returns null; otherwise each entity's store is gathered and passed
		/// to ValuesConnectUtil with the field name, separator, wrapping mode and trim flag.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName,char connectChar, WrapCharType wrapCharType,bool trim)
		{
            if (list == null || list.Count <= 0)
                return null;
		    IList<EntityCustom> arr=new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                arr.Add(list[i].EntityCustom);
            }

		    return ValuesConnectUtil.ConnectValuesWithChar(arr, fieldName, connectChar, wrapCharType,trim);
		}
		/// <summary>
		/// Forwards to the overload above with ',' as the separator.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName, WrapCharType wrapCharType,bool trim)
		{
			return ConnectValuesWithChar(list, fieldName,',',wrapCharType,trim);
		}

	    /// <summary>
	    /// Makes one entity per row of dt, storing each cell under its column name, so only columns
	    /// named exactly like a key fill a property; an empty table gives an empty list.
	    /// </summary>
	    public static IList<Sys_ShopDefault> TransDataTableToEntityList(DataTable dt)
	    {
	        IList<Sys_ShopDefault> enttiyArr=new List<Sys_ShopDefault>();
            Sys_ShopDefault entity=null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity=new Sys_ShopDefault();

                foreach (DataColumn cl in dt.Columns)
                {
                    entity.EntityCustom.SetValue(cl.ColumnName, dt.Rows[i][cl]);
                }

                enttiyArr.Add(entity);
            }
            return enttiyArr;
	    }
	}
}
