/*
 * Reads and writes task-scoped product data through the inherited Session: temporary rows
 * (Sp_item, Sp_property, Sp_sysSort) and product-library rows (Cp_item). Library list queries skip
 * soft-deleted rows with del=0. OnDeleteProduct soft-deletes by setting Del to 1 on a library row
 * and on its linked temporary row, while DeleteTmallProduct and DeleteItemProperty remove rows
 * outright. The two filtered list methods build a where clause from the task id and an optional
 * state or status value, then pass the Cp_item rows to GetEntityList, which turns each one into a
 * ShowTmallProductListViewEntity for display.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.ShowItemList.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;


namespace Renrafen.Tool.ComModule.ShowItemList.Dao
{
    public class ShowTmallProductListDao:CommonBaseDao,IShowTmallProductListDao 
    {
        /// <summary>
        /// 根据任务ID 获取产品临时表数据集合
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public IList<Sp_item> GetItemList(int taskId)
        {
            return Session.GetEntityListByWhere<Sp_item>("taskId={0}", taskId);
        }
        /// <summary>
        /// 根据临时表ID 获取临时表数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sp_item GetSpItemById(int id)
        {
            return Session.GetFristEntityByWhere<Sp_item>(" id ={0} ", id);
        }
        /// <summary>
        /// 根据任务ID获取产品库里的数据集合
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public IList<Cp_item> GetCpItemList(int taskId)
        {
            // Only rows not soft-deleted (del=0) are returned, so rows hidden by OnDeleteProduct
            // drop out.
            return Session.GetEntityListByWhere<Cp_item>("taskId={0} and del=0", taskId);
        }

        /// <summary>
        /// 根据任务ID获取产品库里的上传失败数据集合
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public IList<Cp_item> GetFailCpItemList(int taskId)
        {
            // Narrows the undeleted rows of the task further to those with status 0.
            return Session.GetEntityListByWhere<Cp_item>("taskId={0} and del=0 and status=0 ", taskId);
           
        }
        /// <summary>
        /// 更新产品
        /// </summary>
        /// <param name="item"></param>
        public void ModifySpItem(Sp_item item)
        {
            Session.UpdateByKey<Sp_item>(item);
           
        }
        /// <summary>
        /// 根据itemid获取属性集合
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetPropertyList(int itemId)
        {
            return Session.GetEntityListByWhere<Sp_property>("itemid={0} and issellpro=0 ",itemId);
        }
        /// <summary>
        /// 根据itemid获取分类数据
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetEntityByItemId(int itemId)
        {
            // Starts from a blank entity so an itemId of 0 returns it without a query; for any
            // other id it is replaced by the query result.
            Sp_sysSort returnEntity = new Sp_sysSort();
            if (itemId != 0)
            {
                returnEntity = Session.GetFristEntityByWhere<Sp_sysSort>("itemid={0}", itemId);
            }
            return returnEntity;
             
        }
        /// <summary>
        /// 根据属性ID删除属性
        /// </summary>
        /// <param name="id"></param>
        public void DeleteItemProperty(int id)
        {
            // Removes one property row outright, matched by the property's own id rather than by
            // item id.
            Session.DeleteByWhere<Sp_property>(" id={0} ", id);
        }
        /// <summary>
        /// 删除产品库里的产品数据
        /// </summary>
        /// <param name="taskId"></param>
        public void DeleteTmallProduct(int taskId)
        {

            // Deletes every Cp_item row of the task, including rows already flagged Del=1, instead
            // of soft-deleting them.
            Session.DeleteByWhere<Cp_item>("taskId={0}", taskId);
        }
        /// <summary>
        /// 根据ID集合获取产品库数据
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Cp_item> GetCpItemListByIdList(IList<int> ids)
        {
            IList<Cp_item> list = new List<Cp_item>();

            if (ids.Count >= 0)
            {
                // Runs one query per id and skips ids with no row, so the result keeps the order
                // of ids but can be shorter; the query has no del filter.
                foreach (int id in ids)
                {
                    Cp_item cpItem = Session.GetFristEntityByWhere<Cp_item>("id={0}", id);

                    if (cpItem != null)
                    {
                        list.Add(cpItem);
                    }
                }
            }
         
            return list;
        }


        public IList<ShowTmallProductListViewEntity> GetShowTmallProductListViewEntityList(Sp_task spTask, int completeState)
        {
            string sqlStr = String.Empty;
            // The clause is built by string concatenation; for task 12 and completeState 1 it
            // becomes "taskId =12 and del=0  and state=1 order by editInfo desc".
            sqlStr = "taskId =" + spTask.Id + " and del=0 ";

            // A value of -1 adds no state filter, so every undeleted row of the task is listed.
            if (completeState != -1)
            {
                sqlStr = sqlStr + " and state=" + completeState;
            }
            sqlStr = sqlStr + " order by editInfo desc";
            IList<Cp_item> cpItemList = Session.GetEntityListByWhere<Cp_item>(sqlStr);
          return GetEntityList(cpItemList);
        }
       

        public IList<ShowTmallProductListViewEntity> GetTmallProductFailListViewEntityList(Sp_task spTask, int uploadState)
        {
            string sqlStr = String.Empty;

            sqlStr = "taskId =" + spTask.Id + " and del=0 ";

            // Built the same way as the list above, but the optional filter is on status instead
            // of state, and -1 again means no filter.
            if (uploadState != -1)
            {
                sqlStr = sqlStr + " and status=" + uploadState;
            }
            sqlStr = sqlStr + " order by editInfo desc";
            IList<Cp_item> cpItemList = Session.GetEntityListByWhere<Cp_item>(sqlStr);
          return   GetEntityList(cpItemList);
        }

        //删除更新
        public IList<ShowTmallProductListViewEntity> RefreshShowTmallProductList(IList<Cp_item> cpItemList)
      {
          // Maps a list the caller already holds, without running a new query.
          return GetEntityList(cpItemList);
      }
      /// <summary>
      /// Builds one view row per Cp_item in the input order; an empty input gives an empty list.
      /// </summary>
      public IList<ShowTmallProductListViewEntity> GetEntityList(IList<Cp_item> cpItemList)
      {
          IList<ShowTmallProductListViewEntity> list = new List<ShowTmallProductListViewEntity>();
          
          foreach (Cp_item cpItem in cpItemList)
          {
              ShowTmallProductListViewEntity viewEntity = new ShowTmallProductListViewEntity();
              viewEntity.Id = cpItem.Id;
              viewEntity.ProductId = cpItem.Productid;
              // Convert.ToBoolean gives false for a State of 0 and true for any other value.
              viewEntity.Integrity = Convert.ToBoolean(cpItem.State);
              viewEntity.Brand = cpItem.Brand;
              viewEntity.ProductCode = cpItem.Code;
              // Uses Url, and falls back to Picurl when Url is null or empty.
              viewEntity.ProductPhoto = !String.IsNullOrEmpty(cpItem.Url) ? cpItem.Url : cpItem.Picurl;
              // The detail, edit and delete captions are fixed text, the same on every row.
              viewEntity.ProductDetail = "详情";
              viewEntity.Price = cpItem.Price.ToString();
              viewEntity.Modifyinfo = cpItem.EditInfo;
              viewEntity.ModifyName = "编辑";
              viewEntity.DeleteName = "删除";
              viewEntity.TaskId = cpItem.TaskId;
              //临时表使用
              viewEntity.SysId = cpItem.Sysid;
              viewEntity.ShopId = cpItem.Shopid;
              // The same Status value is copied into both UploadState and Status.
              viewEntity.UploadState = cpItem.Status;
              viewEntity.Status = cpItem.Status;
              list.Add(viewEntity);
          }
          return list;
      }

        /// <summary>
        /// 将产品从产品库移除
        /// </summary>
        /// <param name="IdList"></param>
        public void OnDeleteProduct(IList<int> IdList)
        {
          
          // Ids with no library row are skipped; for each row that is found, the library row is
          // flagged and saved first, then the temporary row it points to through ItemId, if that
          // row exists.
          foreach (int id in IdList)
          {
              //通过ID在产品库里获取产品对象
              Cp_item cpItem = Session.GetEntityByKey<Cp_item>(id);
              if (cpItem != null)
              {
                  cpItem.Del = 1;//设置删除值为1
                  Session.UpdateByKey<Cp_item>(cpItem);//更新
                  Sp_item spItem = Session.GetEntityByKey<Sp_item>(cpItem.ItemId);//通过临时表ID 去获取并赋值为1
                  if (spItem!=null)
                  {
                      spItem.Del = 1;
                      Session.UpdateByKey<Sp_item>(spItem);
                  }
              }
          }  
        }
        /// <summary>
        /// 添加到产品库
        /// </summary>
        /// <param name="cpItem"></param>
        public void AddToProduct(Cp_item cpItem)
        {
            Session.Insert<Cp_item>(cpItem);
        }
    }
}
