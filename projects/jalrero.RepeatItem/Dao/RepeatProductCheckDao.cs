/*
 * Stores the results of a duplicate check for a task. GetTaskByTaskId and GetItemListByShopId load
 * the task and the shop's listings. InsertRepeatRecord writes one Sp_repeatRecord per duplicate
 * group and one Sp_repeatItem per listing, scraping each listing's sales count from the shop's
 * search page. UpdateRepeateNum and UpdateSpTask set the task's Num and Uploadstate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.RepeatItem.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.RepeatItem.Dao
{
    public class RepeatProductCheckDao:CommonBaseDao,IDao.IRepeatProductCheckDao,Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// A taskId of 0 returns null without querying.
        /// </summary>
        public Sp_task GetTaskByTaskId(int taskId)
        {
            if (taskId == 0)
            {
                return null;
            }
            return Session.GetEntityByKey<Sp_task>(taskId);
        }

        /// <summary>
        /// A shop id of 0 returns null, not an empty list. Otherwise rows come sorted by name and
        /// then code, so equal names end up next to each other.
        /// </summary>
        public IList<Shop_item> GetItemListByShopId(int shopId)
        {
            if (shopId == 0)
            {
                return null;
            }
            return Session.GetEntityListByWhere<Shop_item>("shopId ={0} order by name,code", shopId);
        }

        /// <summary>
        /// shopItem supplies the group's name, code, picture and time, and itemList supplies the
        /// members. Repeatnum is itemList.Count, so a group of 3 listings stores 3. Any exception
        /// is logged and not rethrown.
        /// </summary>
        public void InsertRepeatRecord(Sp_task spTask, Shop_item shopItem, List<Shop_item> itemList,int repeatType)
        {
            try
            {
                Sp_repeatRecord record = new Sp_repeatRecord();
                record.Taskid = spTask.Id;
                record.Sysid = spTask.Sysid;
                record.Shopid = spTask.Shopid;
                record.Shopaccount = spTask.Shopaccount;
                record.Itemname = shopItem.Name;
                record.Itemcode = shopItem.Code;
                record.Picurl = shopItem.Photo;
                record.Repeattype = repeatType;
                record.Repeatnum = itemList.Count;
                record.Createtime = shopItem.Crtdate;
                // The record returned by Insert supplies the Id that each Sp_repeatItem below
                // links to.
                record = Session.Insert<Sp_repeatRecord>(record);
               
                Sp_repeatItem item = null;
                foreach (Shop_item shopItemDb in itemList)
                {
                    item = new Sp_repeatItem();
                    item.Repeatrecordid = record.Id;
                    item.Itemname = shopItemDb.Name;
                    item.Itemcode = shopItemDb.Code;
                    item.Onlinekey = shopItemDb.Onlinekey;
                    item.Picurl = shopItemDb.Photo;
                    item.Itemstate = shopItemDb.State;
                    // Makes one web request per listing during the insert loop. If a request
                    // throws, the catch below ends the loop.
                    item.Salesnum = GetSaleCount(spTask.Shopid, shopItemDb.Name, shopItemDb.Onlinekey);
                    item.Repeattype = repeatType;
                    // The times come from each listing shopItemDb: the keep rules compare them within the group.
                    item.Createtime = shopItemDb.Crtdate;
                    // Itemstate 1 takes Listtime. Any other state takes Modifydate, or
                    // default(DateTime) when Modifydate is null.
                    if (item.Itemstate == 1)
                    {
                        item.Modifytime = shopItemDb.Listtime;
                    }
                    else
                    {
                        item.Modifytime = shopItemDb.Modifydate.GetValueOrDefault();
                    }
                    Session.Insert<Sp_repeatItem>(item);
                }
            }
            catch (Exception exp)
            {
                Log.WriteLog(exp.Message);
            }
        }

        /// <summary>
        /// Returns 0 when the shop has no show URL. Otherwise it searches the shop's storefront for
        /// productName, sorted hotsell_desc, and reads the sold count shown beside the listing with
        /// this online key.
        /// </summary>
        private int GetSaleCount(int shopId, string productName, string onlineKey)
        {
            int count = 0;
            Sys_shop shopDb = ToolServer.ShopData.GetShopById(shopId);
            if (!string.IsNullOrEmpty(shopDb.Shopshowurl))
            {
                // Keeps the part up to and including the first ".com/" and drops the rest; θ is a marker
                // that splits on the whole substring.
                string url = shopDb.Shopshowurl.Contains(".com/") ? shopDb.Shopshowurl.Replace(".com/", "θ").Split('θ')[0] + ".com/" : shopDb.Shopshowurl;
                if (!url.EndsWith("/"))
                {
                    url += "/";
                }
                WebRequest request = WebRequest.Create(url + "search.htm?orderType=hotsell_desc&viewType=grid&keyword=" + HttpUtility.UrlEncode(productName));
                WebResponse response = request.GetResponse();
                Stream resStream = response.GetResponseStream();
                // The page is decoded with the system default ANSI encoding, not one read from the
                // response.
                Encoding gb2312 = Encoding.Default;
                StreamReader reader = new StreamReader(resStream, gb2312);
                string html = reader.ReadToEnd();
                // Line breaks are removed so the single-line pattern below can match markup that
                // spans several lines. Spaces and tabs are kept because the pattern expects them.
                html = Regex.Replace(html, @"[\n\r]", "");
                // The pattern fixes the listing link to id=onlineKey and captures the text of the
                // sale-num span as the count group.
                string patterns = "<a class=\"item-name\" href=\"http:\\/\\/item.taobao.com\\/item.htm\\?id="+onlineKey+"\" target=\"_blank\">(?<name>.*?)</a>                            <div class=\"attribute\">\t\t\t\t\t\t\t    \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t                                    <div class=\"cprice-area\"><span class=\"symbol\">&yen;</span><span class=\"c-price\">(?<price1>.*?) </span></div>                                    <div class=\"sprice-area\"><span class=\"symbol\">&yen;</span><span class=\"s-price\">(?<price2>.*?) </span></div>\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<div class=\"sale-area\">已售：<span class=\"sale-num\">(?<count>.*?)</span>件</div>";
                Match m = Regex.Match(html, patterns);
                if (m.Groups.Count > 0)
                {
                    string countTxt = m.Groups["count"].Value;
                    count = DataConvert.ToInt(countTxt);
                }
            }
            return count;
        }

        /// <summary>
        /// Sets the task's Uploadstate to 1. Errors are only logged.
        /// </summary>
        public void UpdateSpTask(int taskId)
        {
            try
            {
                Sp_task spTask = Session.GetEntityByKey<Sp_task>(taskId);
                spTask.Uploadstate = 1;
                Session.UpdateByKey<Sp_task>(spTask);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// Overwrites Num with count instead of adding to it. Errors are only logged.
        /// </summary>
        public void UpdateRepeateNum(int taskId, int count)
        {
            try
            {
                Sp_task spTask = Session.GetEntityByKey<Sp_task>(taskId);
                spTask.Num = count;
                Session.UpdateByKey<Sp_task>(spTask);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
        }
    }
}
