/*
 * Builds, and in a few places runs, SQL Server statements that maintain the print-template tables
 * sys_shipTemplate, sys_shipTemplateLable and sys_invoiceTmp, along with several bill_ tables.
 * Most public methods open a new Session on CommonData.CommonConnString and read max(id) of
 * sys_shipTemplate into the shared static templateMaxId. They then check, by exact template name
 * or through INFORMATION_SCHEMA, whether any work is needed, and return an IList<string> of
 * statements in the order they must run. New template ids are templateMaxId plus a fixed offset,
 * fixed when the list is built. A smaller group executes directly: index, column and type changes,
 * plus purging old print-log and encrypted-data rows.
 */
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.Common.Dao
{
    /// <summary>
    /// Every member is static, so all methods share the two id fields below; each call that reads
    /// max(id) overwrites the value left by the previous one. Database access goes through a
    /// Session created inside each method, or through one passed in as an argument by the index,
    /// column and print-log methods.
    /// </summary>
    public class CommonDao:CommonBaseDao
    {
        /// <summary>
        /// Holds the max(id) of sys_shipTemplate as last read by whichever method ran most
        /// recently. A method reads it and then uses it within the same call to form ids such as
        /// templateMaxId + 1. Because the field is static, the value it holds belongs to the last
        /// read, not to any particular template or list.
        /// </summary>
        public static Int32 templateMaxId;

        /// <summary>
        /// Holds the max(id) of sys_shipTemplateLable. Only the label-building method at the top
        /// assigns it, and that method then numbers its 38 label rows from templateLableMaxId + 1
        /// through templateLableMaxId + 38 without gaps.
        /// </summary>
        public static Int32 templateLableMaxId;


        /// <summary>
        /// 10.0.0.2 sql 更新语句
        /// 京东模板
        /// </summary>
        /// <returns>sql语句</returns>
        public static IList<string> GetUpdateSqlOf10002()
        {
            // Returns 40 statements in this order: 38 label inserts, one sys_invoiceTmp insert and
            // one sys_shipTemplate insert. Apart from the two max(id) reads, nothing is executed
            // here, so every id is fixed at the moment the list is built. If rows are added to
            // either table before the list runs, the derived ids no longer sit just above the
            // current maximum.
            IList<string> sqlList = new List<string>();

            // Each method builds its own Session on the shared connection string and stores none
            // of them between calls. Every max(id) or count therefore reflects the database at the
            // moment that particular method runs.
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);

            // The explicit (Int32) cast unboxes the returned object, so it succeeds only when the
            // scalar is a boxed Int32; any other runtime type throws InvalidCastException before
            // any statement is built. The label table is read on the next line through
            // ExecuteScalarToInt instead, which returns an int directly.
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");
            // Worked example: if sys_shipTemplate max(id) is 57 and sys_shipTemplateLable max(id)
            // is 900, the labels below get ids 901 to 938. Every one of them carries 58 as its
            // owning template id, and the template row appended last is inserted with id 58 as
            // well.
            templateLableMaxId = session.ExecuteScalarToInt("select max(id) from sys_shipTemplateLable");


            // TempLable
            String updateTemplateLable1 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 1).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人签名','False','134','0,0,0','9','False','宋体','False','False','29.8979,93.9271','26.1938,6.08542','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            // The label inserts use VALUES with no column list, so each value lands by position.
            // The order here is label id, owning template id and caption text, then fixed styling
            // literals, two comma-separated numeric pairs, two flags, a timestamp and two trailing
            // values. Adding or reordering a column in sys_shipTemplateLable changes what each
            // position fills.
            sqlList.Add(updateTemplateLable1);
            String updateTemplateLable2 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 2).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人电话','False','134','0,0,0','9','False','宋体','False','False','35.9833,60.0604','32.0146,5.82083','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable2);
            String updateTemplateLable3 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 3).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家自定义1','False','134','0,0,0','9','False','宋体','False','False','33.6021,3.175','22.4896,6.08542','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable3);
            String updateTemplateLable4 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 4).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家自定义2','False','134','0,0,0','9','False','宋体','False','False','33.6021,8.99583','22.4896,5.82083','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable4);
            String updateTemplateLable5 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 5).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家自定义3','False','134','0,0,0','9','False','宋体','False','False','33.6021,15.0813','22.4896,5.02708','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable5);
            String updateTemplateLable6 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 6).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人地址','False','134','0,0,0','9','False','宋体','False','False','11.9063,34.1313','	58.2083,7.9375','True','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable6);
            String updateTemplateLable7 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 7).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在城市','False','134','0,0,0','9','False','宋体','False','False','74.0833,53.975','25.9292,6.08542','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable7);
            String updateTemplateLable8 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 8).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人单位名称','False','134','0,0,0','9','False','宋体','False','False','11.9063,24.0771','	27.7813,3.96875','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable8);
            String updateTemplateLable9 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 9).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人手机','False','134','0,0,0','9','False','宋体','False','False','38.1,29.8979','	25.9292,4.23333','True','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable9);
            String updateTemplateLable10 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 10).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人名称','False','134','0,0,0','9','False','宋体','False','False','11.9063,29.8979','	22.225,4.23333','True','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable10);
            String updateTemplateLable11 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 11).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人邮编','False','134','0,0,0','9','False','宋体','False','False','53.975,74.0833','	26.1938,6.08542','False','False','" + DateTime.Now.ToString() + "','0','')";
            sqlList.Add(updateTemplateLable11);
            String updateTemplateLable12 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 12).ToString() + "','" + (templateMaxId + 1).ToString() + "','收货人电话','False','134','0,0,0','9','False','宋体','False','False','57.9438,20.1083','	21.9604,3.96875','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable12);
            String updateTemplateLable13 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 13).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家账号','False','134','0,0,0','9','False','宋体','False','False','42.0688,24.0771','	17.9917,4.23333','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable13);
            String updateTemplateLable14 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 14).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家自定义1','False','134','0,0,0','9','False','宋体','False','False','57.9438,3.96875','	21.9604,5.82083','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable14);
            String updateTemplateLable15 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 15).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家自定义2','False','134','0,0,0','9','False','宋体','False','False','57.9438,9.78958','	21.9604,6.08542','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable15);
            String updateTemplateLable16 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 16).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家自定义3','False','134','0,0,0','9','False','宋体','False','False','357.9438,15.875','	21.9604,6.08542','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable16);
            String updateTemplateLable17 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 17).ToString() + "','" + (templateMaxId + 1).ToString() + "','直接打印1','False','134','0,0,0','9','False','宋体','False','False','	12.1708,3.96875','	19.8438,3.96875','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable17);
            String updateTemplateLable18 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 18).ToString() + "','" + (templateMaxId + 1).ToString() + "','直接打印2','False','134','0,0,0','9','False','宋体','False','False','12.1708,7.9375','	19.8438,5.82083','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable18);
            String updateTemplateLable19 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 19).ToString() + "','" + (templateMaxId + 1).ToString() + "','直接打印3','False','134','0,0,0','9','False','宋体','False','False','12.1708,13.7583','	19.8438,6.08542','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable19);
            // Labels 20 through 24 carry identical numeric pairs and identical styling values;
            // only their ids and caption text differ. Editing the pair for one of them therefore
            // does not affect the others, because each is its own row.
            String updateTemplateLable20 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 20).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品名称','False','134','0,0,0','9','False','宋体','False','False','4,237','	114, 27','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable20);
            String updateTemplateLable21 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 21).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品简称','False','134','0,0,0','9','False','宋体','False','False','4,237','	114, 27','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable21);
            String updateTemplateLable22 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 22).ToString() + "','" + (templateMaxId + 1).ToString() + "','销售属性（仅显示值）','False','134','0,0,0','9','False','宋体','False','False','4,237','	114, 27','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable22);
            String updateTemplateLable23 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 23).ToString() + "','" + (templateMaxId + 1).ToString() + "','数量/总计','False','134','0,0,0','9','False','宋体','False','False','4,237','	114, 27','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable23);
            String updateTemplateLable24 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 24).ToString() + "','" + (templateMaxId + 1).ToString() + "','商家编码','False','134','0,0,0','9','False','宋体','False','False','4,237','	114, 27','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable24);
            String updateTemplateLable25 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 25).ToString() + "','" + (templateMaxId + 1).ToString() + "','便签','False','134','0,0,0','9','False','宋体','False','False','14.0229,100.013','	32.0146,3.96875','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable25);
            String updateTemplateLable26 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 26).ToString() + "','" + (templateMaxId + 1).ToString() + "','买家留言','False','134','0,0,0','9','False','宋体','False','False','14.0229,83.8729','	21.9604,5.82083','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable26);
            String updateTemplateLable27 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 27).ToString() + "','" + (templateMaxId + 1).ToString() + "','卖家留言','False','134','0,0,0','9','False','宋体','False','False','14.0229,103.981','	25.9292,3.96875','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable27);
            String updateTemplateLable28 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 28).ToString() + "','" + (templateMaxId + 1).ToString() + "','订单编号','False','134','0,0,0','9','False','宋体','False','False','10.0542,74.0833','	33.8667,5.82083','True','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable28);
            String updateTemplateLable29 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 29).ToString() + "','" + (templateMaxId + 1).ToString() + "','商品信息','False','134','0,0,0','9','False','宋体','False','False','75.9354,29.8979','	17.9917,8.20208','True','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable29);
            String updateTemplateLable30 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 30).ToString() + "','" + (templateMaxId + 1).ToString() + "','数量/所在省','False','134','0,0,0','9','False','宋体','False','False','61.9125,93.9271','	26.1938,4.2875','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable30);
            String updateTemplateLable31 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 31).ToString() + "','" + (templateMaxId + 1).ToString() + "','所在地区(县)','False','134','0,0,0','9','False','宋体','False','False','53.975,100.013','	28.1938,4.2875','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable31);
            String updateTemplateLable32 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 32).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货日期','False','134','0,0,0','9','False','宋体','False','False','60.0604,110.067','	21.9604,3.96875','True','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable32);
            String updateTemplateLable33 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 33).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货地址','False','134','0,0,0','9','False','宋体','False','False','11.9063,52.1229','	58.2083,7.9375','True','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable33);
            String updateTemplateLable34 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 34).ToString() + "','" + (templateMaxId + 1).ToString() + "','始发城市','False','134','0,0,0','9','False','宋体','False','False','38.1,20.1083','	17.9917,3.96875','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable34);
            String updateTemplateLable35 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 35).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人公司名称','False','134','0,0,0','9','False','宋体','False','False','11.9063,20.1083','25.9292,3.96875','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable35);
            String updateTemplateLable36 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 36).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人手机','False','134','0,0,0','9','False','宋体','False','False','38.1,47.8896','	225.9292,4.23333','True','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable36);
            String updateTemplateLable37 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 37).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人','False','134','0,0,0','9','False','宋体','False','False','	11.6417,47.8896','	19.8438,4.23333','True','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            sqlList.Add(updateTemplateLable37);
            String updateTemplateLable38 = "insert into sys_shipTemplateLable values('" + (templateLableMaxId + 38).ToString() + "','" + (templateMaxId + 1).ToString() + "','发货人邮编','False','134','0,0,0','9','False','宋体','False','False','	70.1146,46.0375','	25.9292,5.82083','False','False','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','')";
            // The label offsets run from 1 to 38 with no gaps. Inserting or removing a label means
            // renumbering every later offset, so that no two rows in the list share an id.
            sqlList.Add(updateTemplateLable38);


            // 京东发货单
            String updateTemplate = "insert into sys_invoiceTmp(tmpName,isSystemTmp,show,baseTmpId,baseTmpName,del,modifytime) values('京东发货单','True','True','4','发货单','0','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            // Unlike the ship-template rows, this sys_invoiceTmp insert names its columns and
            // supplies no id, so the database assigns the key and the row has no tie to
            // templateMaxId. Its timestamp is the client clock, formatted as yyyy-MM-dd HH:mm:ss
            // and embedded as a quoted literal.
            sqlList.Add(updateTemplate);

            // Template 京东快递
            String photo1 = @"TemplatePhoto\f433c243-0bd7-4efa-8b68-3d416f526d0e.jpg";
            // The ship template takes id templateMaxId + 1, the same number every label above
            // references. It is appended after all 38 labels, so in list order the labels come
            // before their template row. Its VALUES list is also positional, which ties it to the
            // column order of sys_shipTemplate.
            String updateTemplate2 = "insert into sys_shipTemplate values('" + (templateMaxId + 1).ToString() + "','59','京东快递','" + photo1 + "','99','115','True','True','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','0','0','True','0','0','系统-京东快递')";
            sqlList.Add(updateTemplate2);

            // The caller receives the statements unexecuted; the only database effects of this
            // method are the two reads at its start.
            return sqlList;
        }

        /// <summary>
        /// 10.0.0.4 sql 更新语句
        /// 电子面单模板
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf10004()
        {
            // Returns 42 statements. Eight column-type statements come first, followed by 17
            // delete/insert pairs, one per electronic waybill template. Each pair's insert uses
            // templateMaxId plus that pair's own offset, running from 1 for the first pair to 17
            // for the last.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);

            // The maximum is read once, before any statement runs. The deletes in the list
            // therefore do not lower the ids used later. For example, with max(id) 200 the inserts
            // take 201 through 217, whether or not the deleted rows held the highest ids.
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            // sys_shipTemplate  width height leftOffSet topOffSet

            //line1
            String updateTemplate1 = "alter table sys_shipTemplate alter column width money";
            String updateTemplate2 = "alter table sys_shipTemplate alter column height money";
            String updateTemplate3 = "alter table sys_shipTemplate alter COLUMN leftOffSet drop default";
            String updateTemplate4 = "alter table sys_shipTemplate alter column leftOffSet money ";
            String updateTemplate5 = "ALTER TABLE sys_shipTemplate ALTER COLUMN leftOffSet SET DEFAULT 0";
            String updateTemplate6 = "alter table sys_shipTemplate alter COLUMN topOffSet drop default";
            String updateTemplate7 = "alter table sys_shipTemplate alter column topOffSet money ";
            String updateTemplate8 = "ALTER TABLE sys_shipTemplate ALTER COLUMN topOffSet SET DEFAULT 0";
            // The statements are added in declaration order. Width and height come first, each as
            // a single type change. leftOffSet and topOffSet then each get three statements in the
            // order drop default, change type, set default again. Keep each of those
            // three-statement groups in that order when editing.
            sqlList.Add(updateTemplate1);
            sqlList.Add(updateTemplate2);
            sqlList.Add(updateTemplate3);
            sqlList.Add(updateTemplate4);
            sqlList.Add(updateTemplate5);
            sqlList.Add(updateTemplate6);
            sqlList.Add(updateTemplate7);
            sqlList.Add(updateTemplate8);

            //line2
            String deleteTemplate = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-邮政小包' and isDzmd = 1";
            // Each pair deletes by template name with isDzmd = 1 and only then inserts that name
            // again, so running the list twice leaves one row per name instead of a duplicate.
            // Reversing a pair would remove the row just inserted, because the insert sets isDzmd
            // to 1 under the same name.
            sqlList.Add(deleteTemplate);

            String updateTemplateLable = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 1).ToString() + ",52,'邮政国内小包',1,'TemplatePhoto\\DzmdYzxb.jpg',100,150,'系统-电子面单-邮政小包',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            // The inserts in this method name their columns, so they do not depend on the table's
            // column order. Any column left out takes its table default. The ship company id and
            // company name are literals that differ from pair to pair.
            sqlList.Add(updateTemplateLable);

            //line3
            String deleteTemplate2 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-百世汇通' and isDzmd = 1";
            sqlList.Add(deleteTemplate2);

            String updateTemplateLable2 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 2).ToString() + ",7,'系统-百世汇通',1,'TemplatePhoto\\DzmdBsht.jpg',104,174,'系统-电子面单-百世汇通',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable2);

            //line4
            String deleteTemplate3 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-申通快递' and isDzmd = 1";
            sqlList.Add(deleteTemplate3);

            String updateTemplateLable3 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 3).ToString() + ",2,'系统-申通快递1',1,'TemplatePhoto\\DzmdStkd.jpg',104,180,'系统-电子面单-申通快递',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable3);

            //line5
            String deleteTemplate4 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-顺丰速运' and isDzmd = 1";
            sqlList.Add(deleteTemplate4);

            String updateTemplateLable4 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 4).ToString() + ",10,'系统-顺丰速运',1,'TemplatePhoto\\DzmdSfsy.jpg',100,150,'系统-电子面单-顺丰速运',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable4);

            //line6
            String deleteTemplate5 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-优速' and isDzmd = 1";
            sqlList.Add(deleteTemplate5);

            String updateTemplateLable5 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 5).ToString() + ",33,'系统-优速',1,'TemplatePhoto\\DzmdUc.jpg',100,150,'系统-电子面单-优速',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable5);

            //line7
            String deleteTemplate6 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-EMS(标准)' and isDzmd = 1";
            sqlList.Add(deleteTemplate6);

            String updateTemplateLable6 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 6).ToString() + ",1,'系统-EMS',1,'TemplatePhoto\\DzmdYzbg.jpg',100,150,'系统-电子面单-EMS(标准)',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable6);

            //line8
            String deleteTemplate7 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-EMS(经济)' and isDzmd = 1";
            sqlList.Add(deleteTemplate7);

            String updateTemplateLable7 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 7).ToString() + ",42,'系统-EMS经济快递',1,'TemplatePhoto\\DzmdYzbg.jpg',100,150,'系统-电子面单-EMS(经济)',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable7);

            //line9
            String deleteTemplate8 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-圆通速递' and isDzmd = 1";
            sqlList.Add(deleteTemplate8);

            String updateTemplateLable8 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 8).ToString() + ",3,'系统-圆通速递',1,'TemplatePhoto\\DzmdYtsd.jpg',100,180,'系统-电子面单-圆通速递',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable8);

            //line10
            String deleteTemplate9 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-宅急送' and isDzmd = 1";
            sqlList.Add(deleteTemplate9);

            String updateTemplateLable9 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 9).ToString() + ",5,'系统-宅急送',1,'TemplatePhoto\\DzmdZjs.jpg',100,150,'系统-电子面单-宅急送',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable9);

            //line11
            String deleteTemplate10 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-中通速递' and isDzmd = 1";
            sqlList.Add(deleteTemplate10);

            String updateTemplateLable10 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 10).ToString() + ",4,'系统-中通速递',1,'TemplatePhoto\\DzmdZtsd.jpg',104,190,'系统-电子面单-中通速递',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable10);

            //line12
            String deleteTemplate11 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-天天快递' and isDzmd = 1";
            sqlList.Add(deleteTemplate11);

            String updateTemplateLable11 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 11).ToString() + ",6,'系统-天天快递',1,'TemplatePhoto\\DzmdTtkd.jpg',104,180,'系统-电子面单-天天快递',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable11);

            //line13
            String deleteTemplate12 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-全峰快递' and isDzmd = 1";
            sqlList.Add(deleteTemplate12);

            String updateTemplateLable12 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 12).ToString() + ",38,'系统-全峰快递',1,'TemplatePhoto\\DzmdQfkd.jpg',104,180,'系统-电子面单-全峰快递',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable12);

            //line14
            String deleteTemplate13 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-国通快递' and isDzmd = 1";
            sqlList.Add(deleteTemplate13);

            String updateTemplateLable13 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 13).ToString() + ",54,'系统-国通快递',1,'TemplatePhoto\\DzmdGtkd.jpg',104,180,'系统-电子面单-国通快递',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable13);

            //line15
            String deleteTemplate14 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-快捷速递' and isDzmd = 1";
            sqlList.Add(deleteTemplate14);

            String updateTemplateLable14 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 14).ToString() + ",30,'系统-快捷速递',1,'TemplatePhoto\\DzmdKjsd.jpg',104,180,'系统-电子面单-快捷速递',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable14);

            //line16
            String deleteTemplate15 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-京东快递' and isDzmd = 1";
            sqlList.Add(deleteTemplate15);

            String updateTemplateLable15 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 15).ToString() + ",59,'系统-京东快递',1,'TemplatePhoto\\DzmdJdkd.jpg',100,112,'系统-电子面单-京东快递',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable15);


            //line17
            String deleteTemplate16 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-韵达快运' and isDzmd = 1";
            sqlList.Add(deleteTemplate16);

            // This row stores fractional width and height. They can be stored as fractions because
            // the first two statements of the list change the width and height columns to money,
            // and those statements run before this insert in list order.
            String updateTemplateLable16 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 16).ToString() + ",12,'系统-韵达快运',1,'TemplatePhoto\\DzmdZtsd.jpg',101.6,203.2,'系统-电子面单-韵达快运',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable16);

            //line18
            String deleteTemplate17 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-新京东快递' and isDzmd = 1";
            sqlList.Add(deleteTemplate17);

            // Offset 17 ends the sequence. This row reuses the ship company id, company name and
            // image of an earlier pair but carries a different template name, so the two rows
            // coexist. The delete before it matches only its own name.
            String updateTemplateLable17 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 17).ToString() + ",59,'系统-京东快递',1,'TemplatePhoto\\DzmdKjsd.jpg',100,112,'系统-电子面单-新京东快递',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable17);

            return sqlList;
        }

        /// <summary>
        /// 10.0.0.8
        /// 系统-韵达快运  默认打印模板有问题
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf10008()
        {
            // Rebuilds one electronic waybill template: a delete by name with isDzmd = 1, then an
            // insert at templateMaxId + 1. Two later methods produce exactly this pair again; the
            // only differences are the moment max(id) is read and the timestamp.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            // Worked example: with max(id) 310 the insert uses id 311. If the row about to be
            // deleted is the one holding 310, the new row still gets 311, because the maximum was
            // read before the delete ran.
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            String deleteTemplate17 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-韵达快运' and isDzmd = 1";
            sqlList.Add(deleteTemplate17);

            String updateTemplateLable17 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 1).ToString() + ",12,'系统-韵达快运',1,'TemplatePhoto\\DzmdZtsd.jpg',101.6,203.2,'系统-电子面单-韵达快运',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable17);

            return sqlList;
        }


        /// <summary>
        /// 10.0.0.9
        /// 修改热敏模板项目
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf10009()
        {
            // Reads nothing from the database. It returns a single update that sets show to 0 on
            // every label whose location and labelSize text match these exact strings. A row whose
            // values are written with different spacing inside the text does not match.
            IList<string> sqlList = new List<string>();
            String deleteTemplate17 = "update sys_shipTemplateLable set show = 0 where  location = '47,2' and labelSize = '431,64'";
            sqlList.Add(deleteTemplate17);
            return sqlList;

        }

        /// <summary>
        /// 10.0.0.11
        /// 修改热敏模板项目
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100011()
        {
            // Replaces two sys_invoiceTmp rows by name. Each delete comes before its insert, so
            // after the list runs there is one row for each name, with a new modifytime. The
            // inserts leave id and baseTmpName to the table, and every row with a given name goes,
            // not only system rows.
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);

            IList<string> sqlList = new List<string>();
            string deteleTemplateSql1 = "delete from sys_invoiceTmp where tmpName = '新发货单'";
            string insertTemplateSql1 = "insert into sys_invoiceTmp (tmpName,isSystemTmp,show,baseTmpId,del,modifytime) values ('新发货单',1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(deteleTemplateSql1);
            sqlList.Add(insertTemplateSql1);

            string deteleTemplateSql2 = "delete from sys_invoiceTmp where tmpName = '新简洁发货单'";
            string insertTemplateSql2 = "insert into sys_invoiceTmp (tmpName,isSystemTmp,show,baseTmpId,del,modifytime) values ('新简洁发货单',1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(deteleTemplateSql2);
            sqlList.Add(insertTemplateSql2);
            return sqlList;

        }


        /// <summary>
        /// 10.0.0.12
        /// 修改None模板项目
        /// 对于以前的“韵达快运”模板默认打印会没有的问题
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100012()
        {

            // Yields the same two statements as the earlier single-template rebuild: a delete by
            // name with isDzmd = 1, then an insert at templateMaxId + 1 with fractional width and
            // height.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            String deleteTemplate17 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-韵达快运' and isDzmd = 1";
            sqlList.Add(deleteTemplate17);

            String updateTemplateLable17 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 1).ToString() + ",12,'系统-韵达快运',1,'TemplatePhoto\\DzmdZtsd.jpg',101.6,203.2,'系统-电子面单-韵达快运',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable17);

            return sqlList;

        }


        /// <summary>
        /// 10.0.0.13
        /// 增加 网点账号 电子面单模板
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100013()
        {
            // Adds four templates at offsets 1 to 4, each preceded by a delete of its name. These
            // deletes filter on the name alone, without isDzmd, so any row carrying that exact
            // name is removed before its replacement is inserted.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //line1
            String deleteTemplate = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-圆通速递(网点账号)'";
            sqlList.Add(deleteTemplate);

            // This form sets modifyTime with getdate(), so the timestamp comes from the database
            // server's clock rather than the client clock that DateTime.Now supplies elsewhere. It
            // also sets the two offset columns to 0 and PrdInfo and Provinces to null explicitly.
            // The line breaks inside the verbatim string count only as whitespace in the SQL.
            String updateTemplateLable = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",3,'系统-圆通速递','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-圆通速递(网点账号)',1,null,null)";
            sqlList.Add(updateTemplateLable);

            //line2
            String deleteTemplate2 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-申通快递(网点账号)'";
            sqlList.Add(deleteTemplate2);

            String updateTemplateLable2 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 2).ToString() + ",2,'系统-申通快递1','TemplatePhoto\\DzmdStkd.jpg',104,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-申通快递(网点账号)',1,null,null)";
            sqlList.Add(updateTemplateLable2);

            //line3
            String deleteTemplate3 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-中通速递(网点账号)'";
            sqlList.Add(deleteTemplate3);

            String updateTemplateLable3 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 3).ToString() + ",4,'系统-中通速递','TemplatePhoto\\DzmdZtsd.jpg',104,190,1,1,getdate(),0,0,1,0,0,'系统-电子面单-中通速递(网点账号)',1,null,null)";
            sqlList.Add(updateTemplateLable3);

            //line4
            String deleteTemplate4 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-韵达快运(网点账号)'";
            sqlList.Add(deleteTemplate4);

            String updateTemplateLable4 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 4).ToString() + ",12,'系统-韵达快运','TemplatePhoto\\DzmdZtsd.jpg',104,190,1,1,getdate(),0,0,1,0,0,'系统-电子面单-韵达快运(网点账号)',1,null,null)";
            sqlList.Add(updateTemplateLable4);

            return sqlList;

        }


        /// <summary>
        /// 10.0.0.16
        /// 德邦电子面单模板
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100016()
        {
            // Rebuilds one template with a delete and then an insert at templateMaxId + 1.
            // InsertDBKD further down targets the same template name, but it checks with a count
            // and inserts only when the name is missing.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);

            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //line1
            String deleteTemplate = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-德邦快递' and isDzmd = 1";
            sqlList.Add(deleteTemplate);

            String updateTemplateLable = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 1).ToString() + ",66,'系统-德邦快递',1,'TemplatePhoto\\DzmdZtsd.jpg',100,180,'系统-电子面单-德邦快递',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable);

            return sqlList;
        }



        /// <summary>
        /// 10.0.0.17
        /// 修改简洁发货单和热敏发货单项目
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100017()
        {
            // Produces exactly the statements of the earlier two-invoice-template method. Running
            // both leaves one row for each name, carrying the modifytime of whichever list ran
            // last.
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);

            IList<string> sqlList = new List<string>();
            string deteleTemplateSql1 = "delete from sys_invoiceTmp where tmpName = '新发货单'";
            string insertTemplateSql1 = "insert into sys_invoiceTmp (tmpName,isSystemTmp,show,baseTmpId,del,modifytime) values ('新发货单',1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(deteleTemplateSql1);
            sqlList.Add(insertTemplateSql1);

            string deteleTemplateSql2 = "delete from sys_invoiceTmp where tmpName = '新简洁发货单'";
            string insertTemplateSql2 = "insert into sys_invoiceTmp (tmpName,isSystemTmp,show,baseTmpId,del,modifytime) values ('新简洁发货单',1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(deteleTemplateSql2);
            sqlList.Add(insertTemplateSql2);
            return sqlList;

        }
        /// <summary>
        /// 10.0.0.18
        /// 修改None模板项目
        /// 对于以前的“韵达快运”模板默认打印会没有的问题
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100018()
        {
            // The third identical single-template rebuild. Running it after the earlier ones still
            // leaves a single row with that name, now at the then-current max(id) + 1.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            String deleteTemplate17 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-韵达快运' and isDzmd = 1";
            sqlList.Add(deleteTemplate17);

            String updateTemplateLable17 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 1).ToString() + ",12,'系统-韵达快运',1,'TemplatePhoto\\DzmdZtsd.jpg',101.6,203.2,'系统-电子面单-韵达快运',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable17);

            return sqlList;

        }


        /// <summary>
        /// 10.0.0.19
        /// 京东 电子面单增加
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlof100019()
        {
            // Deletes and reinserts one template, but at templateMaxId + 17, the offset this name
            // has in the 17-pair method. Worked example: max(id) 500 gives id 517, and this call
            // inserts nothing at ids 501 to 516.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            string deleteTemplate17 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-新京东快递' and isDzmd = 1";
            sqlList.Add(deleteTemplate17);
            string updateTemplateLable17 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 17).ToString() + ",59,'系统-京东快递',1,'TemplatePhoto\\DzmdKjsd.jpg',100,112,'系统-电子面单-新京东快递',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable17);

            return sqlList;

        }
        /// <summary>
        /// 10.0.0.20
        /// 增加 如风达 百世 万象 模板
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100020()
        {
            // Builds three independent delete/insert pairs at offsets 1, 2 and 3. The first two
            // deletes also require isDzmd = 1, while the third matches by name alone.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            String deleteTemplate17 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-如风达快递' and isDzmd = 1";
            sqlList.Add(deleteTemplate17);

            String updateTemplateLable17 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 1).ToString() + ",105,'系统-如风达快递',1,'TemplatePhoto\\DzmdZtsd.jpg',101.6,203.2,'系统-电子面单-如风达快递',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable17);

            String deleteTemplate = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-百世快运' and isDzmd = 1";
            sqlList.Add(deleteTemplate);

            String updateTemplateLable = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 2).ToString() + ",83,'系统-百世快运',1,'TemplatePhoto\\DzmdZtsd.jpg',101.6,203.2,'系统-电子面单-百世快运',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable);

            String deleteTemplate11 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-A1万象物流(网点账号)'";
            sqlList.Add(deleteTemplate11);

            String updateTemplateLable11 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 3).ToString() + ",236,'系统-A1万象物流',1,'TemplatePhoto\\DzmdZtsd.jpg',101.6,203.2,'系统-电子面单-A1万象物流(网点账号)',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable11);

            return sqlList;

        }
        /// <summary>
        /// 10.0.0.21
        /// 增加 安能物流(网点账号)
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100021()
        {
            // Builds a single delete/insert pair at templateMaxId + 1. The delete requires isDzmd
            // = 1, and the insert sets isDzmd to 1, so running the list again replaces the row
            // instead of adding a second one.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            String deleteTemplate1 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-安能物流(网点账号)' and isDzmd = 1";
            sqlList.Add(deleteTemplate1);

            String updateTemplateLable1 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 1).ToString() + ",67,'系统-安能物流',1,'TemplatePhoto\\DzmdZtsd.jpg',101.6,203.2,'系统-电子面单-安能物流(网点账号)',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable1);
            return sqlList;

        }

        /// <summary>
        /// 10.0.0.22
        /// 修改简洁发货单和热敏发货单项目
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100022()
        {
            // Replaces one sys_invoiceTmp row by name, using the same delete-then-insert order as
            // the two-template methods above. The database assigns the new row's key.
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);

            IList<string> sqlList = new List<string>();
            string deteleTemplateSql1 = "delete from sys_invoiceTmp where tmpName = '热敏发货单'";
            string insertTemplateSql1 = "insert into sys_invoiceTmp (tmpName,isSystemTmp,show,baseTmpId,del,modifytime) values ('热敏发货单',1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(deteleTemplateSql1);
            sqlList.Add(insertTemplateSql1);
            return sqlList;

        }

        /// <summary>
        /// 10.0.0.23
        /// 中国邮政电子面单
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100023()
        {
            // Builds one delete/insert pair at templateMaxId + 1. The new row uses the fractional
            // width and height seen in the other recent template methods.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //line1
            String deleteTemplate = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-中国邮政国内标快' and isDzmd = 1";
            sqlList.Add(deleteTemplate);

            String updateTemplateLable = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 1).ToString() + ",237,'系统-中国邮政',1,'TemplatePhoto\\DzmdZtsd.jpg',101.6,203.2,'系统-电子面单-中国邮政国内标快',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable);

            return sqlList;
        }

        /// <summary>
        /// 10.0.0.24
        /// 增加 百世快递(网点账号) 模板
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100024()
        {
            // Builds one delete/insert pair at offset 1. The next method uses the same ship
            // company id and company name under a different template name, so both rows can exist
            // at once.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            String deleteTemplate1 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-百世快递(网点账号)' and isDzmd = 1";
            sqlList.Add(deleteTemplate1);

            String updateTemplateLable1 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 1).ToString() + ",7,'系统-汇通快运',1,'TemplatePhoto\\DzmdZtsd.jpg',101.6,203.2,'系统-电子面单-百世快递(网点账号)',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable1);
            return sqlList;

        }

        /// <summary>
        /// 10.0.0.25
        /// 增加 百世快递(供应链) 模板
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100025()
        {
            // Has the same shape as the method above, with only the template name changed. The
            // deletes match by exact name, so neither method removes the other's row.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            String deleteTemplate1 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-百世快递(供应链)' and isDzmd = 1";
            sqlList.Add(deleteTemplate1);

            String updateTemplateLable1 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 1).ToString() + ",7,'系统-汇通快运',1,'TemplatePhoto\\DzmdZtsd.jpg',101.6,203.2,'系统-电子面单-百世快递(供应链)',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable1);
            return sqlList;

        }

        /// <summary>
        /// 10.0.0.26
        /// 增加 安能快递 模板
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100026()
        {
            // Builds one delete/insert pair at templateMaxId + 1. Each run removes and recreates
            // the row, so its id moves to the new max(id) + 1 every time the list executes.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            String deleteTemplate1 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-安能快递' and isDzmd = 1";
            sqlList.Add(deleteTemplate1);

            String updateTemplateLable1 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 1).ToString() + ",67,'系统-安能快递',1,'TemplatePhoto\\DzmdZtsd.jpg',101.6,203.2,'系统-电子面单-安能快递',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable1);
            return sqlList;
        }

        /// <summary>
        /// 10.0.0.27
        /// 删除 申通快递(网点账号) 模板
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100027()
        {
            // Only deletes. The max(id) it reads is stored in the shared field, but no id is
            // derived from it here.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            String deleteTemplate1 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-申通快递(网点账号)' and isDzmd = 1";
            sqlList.Add(deleteTemplate1);
            return sqlList;

        }

        /// <summary>
        /// 10.0.0.28
        /// 增加 跨越 模板
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100028()
        {
            // Builds one delete/insert pair at templateMaxId + 1, with a ship company id literal
            // used by no other method in this class.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            String deleteTemplate1 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-跨越速运' and isDzmd = 1";
            sqlList.Add(deleteTemplate1);

            String updateTemplateLable1 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 1).ToString() + ",200,'系统-跨越速运',1,'TemplatePhoto\\DzmdZtsd.jpg',101.6,203.2,'系统-电子面单-跨越速运',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
            sqlList.Add(updateTemplateLable1);
            return sqlList;
        }

        /// <summary>
        /// 10.0.0.29
        /// 删除百世快递(网点账号)模板
        /// 隐藏百世快递(供应链)模板
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlOf100029()
        {

            // Reads nothing from the database. One statement deletes a template that has isDzmd =
            // 1. The other keeps a second template's row but sets show to 0, and that update does
            // not filter on isDzmd.
            IList<string> sqlList = new List<string>();

            string updateTemplateLable1 = "delete from sys_shipTemplate where shipTemplateName='系统-电子面单-百世快递(网点账号)' and isDzmd = 1";
            sqlList.Add(updateTemplateLable1);
            string updateTemplateLable2 = "update sys_shipTemplate set show=0 where shipTemplateName='系统-电子面单-百世快递(供应链)'";
            sqlList.Add(updateTemplateLable2);

            return sqlList;
        }

        /// <summary>
        /// 新京东面单模板
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlof100030()
        {
            // Unlike the delete/insert methods, this one checks with a count and adds the insert
            // only when no row has the name, so an existing row is left untouched. The insert
            // still uses offset 17; for example, max(id) 640 gives id 657.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");
            string sql1 = "select count(*) from sys_shipTemplate where shiptemplatename='系统-电子面单-新京东快递'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" + (templateMaxId + 17).ToString() + ",59,'系统-京东快递',1,'TemplatePhoto\\DzmdKjsd.jpg',100,112,'系统-电子面单-新京东快递',1,1,1,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }


        /// <summary>
        /// 顺丰快递电子面单模板
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlof100031()
        {
            // A guarded insert at offset 1 in the getdate() form. Delete100031 further down
            // removes this same name when it exists, so whichever of the two runs last decides
            // whether the row is present.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-顺丰速运(网点账号)'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",10,'系统-顺丰速运','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-顺丰速运(网点账号)',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }


        /// <summary>
        /// 中通快运电子面单模板
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlof100032()
        {
            // A guarded insert at templateMaxId + 1 in the getdate() form. The list is empty when
            // a row with this name already exists.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-中通快运'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",238,'系统-中通快运','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-中通快运',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }

        /// <summary>
        /// 拼多多模板删除
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetUpdateSqlof100033()
        {
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='拼多多自定义-电子面单'";
            if (session.ExecuteScalarToInt(sql1) >= 0)
            {
                // The delete matches the exact template name with no isDzmd filter, so every row
                // with that name goes. When no row matches, executing it changes nothing.
                string delectemplatesql = "delete from sys_shipTemplate where shipTemplateName='拼多多自定义-电子面单'";
                sqlList.Add(delectemplatesql);
            }
            return sqlList;
        }

        /// <summary>
        /// 顺丰快递电子面单模板
        /// </summary>
        /// <returns></returns>
        public static IList<string> Delete100031()
        {
            // Reads no max(id) and returns a delete only when the count finds at least one row
            // with the name, so the list is empty when there is nothing to remove.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-顺丰速运(网点账号)'";
            if (session.ExecuteScalarToInt(sql1) > 0)
            {
                string updateTemplateLable17 = @"delete from sys_shipTemplate where shipTemplateName='系统-电子面单-顺丰速运(网点账号)'";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }


        /// <summary>
        /// 创建拆分记录表
        /// </summary>
        /// <returns></returns>
        public static IList<string> CreateSplitRecordTable()
        {
            // Has two outcomes. When bill_SplitRecord is absent, it returns the CREATE TABLE
            // statement for the caller to run. When the table exists, it returns an empty list,
            // but it may already have changed the table itself by running the column addition
            // immediately.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            //创建表的语句
            const String sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_SplitRecord'";
            // The check reads INFORMATION_SCHEMA.TABLES by table name only, so a table with this
            // name in any schema visible to the connection counts as present.
            if (session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    // The created table has an identity key, so inserts must leave id out.
                    // waybillCode is already part of this definition, so the column branch below
                    // finds nothing to add on a table made from it.
                    const String createTableSql = @"create table bill_SplitRecord(id int identity(1,1) primary key,orderCode nvarchar(100),printIndex int,printType nvarchar(20),isSplitPrinted int,isSinglePrinted int,createTime datetime,waybillCode nvarchar(100))";
                    sqlList.Add(createTableSql);
                }
                catch (Exception)
                {
                    Log.WriteLog("添加表bill_JDWaybill出错");
                }
            }
            else
            {
               // This column check is limited to bill_SplitRecord.
               const string sql2= "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_SplitRecord' and column_name='waybillCode'";
               // The column addition runs only for an existing bill_SplitRecord that lacks
               // waybillCode. A second call then counts 1 and does nothing.
               if (session.ExecuteScalarToInt(sql2) <= 0)
               {
                   const string createcolumnsql= "alter table bill_SplitRecord add column waybillCode nvarchar(100)";
                   try
                   {
                       session.ExecuteNonQuery(createcolumnsql);
                       // ReloadDbSchema is called only after ExecuteNonQuery returns without
                       // throwing. A failed ALTER skips the reload and is logged with the
                       // statement text and the exception.
                       session.ReloadDbSchema();
                   }
                   catch (Exception ex)
                   {
                       Log.WriteLog("数据库修改失败,执行语句:" + createcolumnsql + "出错", ex); 
                   }
               }
            }
            return sqlList;
        }
        public static IList<string> DeleteRecord(string time)
        {
            // Returns an empty list when bill_SplitRecord does not exist. Otherwise it returns one
            // delete for rows whose createtime is earlier than the given text; the database
            // converts the quoted string when it compares.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            string sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_SplitRecord'";
            if (session.ExecuteScalarToInt(sql) > 0)
            {
                // A null argument becomes an empty string. Each single quote is doubled so the
                // whole value stays inside one SQL literal, turning the input a'b into a''b.
                String deleteDataSql = string.Format(@"delete from bill_SplitRecord where createtime < '{0}'", (time ?? string.Empty).Replace("'", "''"));
                sqlList.Add(deleteDataSql);
            }
            return sqlList;
        }


        /// <summary>
        /// 云仓面单，YC
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertYC()
        {
            // A guarded insert at templateMaxId + 1 in the getdate() form. It returns an empty
            // list once a row with this name exists, so repeated calls add nothing.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);

            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");


            //update 
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-远成快运'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {

                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",218,'系统-远成快运','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-远成快运',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }

        /// <summary>
        /// 圆通G面单，YTG
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertYTG()
        {
            // Has the same guarded shape as the method above. The new row reuses the ship company
            // id and company name of the earlier waybill-account template, under a new template
            // name.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);

            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");


            //update 
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-圆通海外G面单'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {

                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",3,'系统-圆通速递','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-圆通海外G面单',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }


        /// <summary>
        /// 创建快递单表
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertExpressTable()
        {
            // Returns the CREATE TABLE statement only when bill_Express is missing; otherwise it
            // returns an empty list and leaves the table as it is.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            //创建表的语句
            const String sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_Express'";
            if (session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    // Defines 18 columns, including orderCode and shopId. A table created from
                    // this statement already has both, so InsertExpressFiled returns nothing for
                    // it.
                    const String createTableSql = @"create table bill_Express(id int identity(1,1) primary key,logisticscompanyid int,logisticCode nvarchar(100),sendName nvarchar(50),sendPhone nvarchar(30),sendProvince nvarchar(30),sendCity nvarchar(30),sendArea nvarchar(30),sendAddress nvarchar(1000),
receiveName nvarchar(50),receivePhone nvarchar(30),receiveProvince nvarchar(30),receiveCity nvarchar(30),receiveArea nvarchar(30),
receiveAddress nvarchar(1000),isNew bit,orderCode nvarchar(100),shopId int)";
                    sqlList.Add(createTableSql);
                }
                catch (Exception)
                {
                    Log.WriteLog("添加表bill_Express出错");
                }
            }
            return sqlList;
        }

        /// <summary>
        /// 为bill_Express表添加orderCode和shopId字段
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertExpressFiled()
        {
            // Checks each column on its own and returns zero, one or two ALTER statements. Worked
            // example: a table that has orderCode but lacks shopId yields only the shopId
            // statement.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            const string tsql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_Express' and column_name='orderCode'";
            if (session.ExecuteScalarToInt(tsql) <= 0)
            {
               const string add = "alter table bill_Express add column orderCode nvarchar(100)";
                try
                {
                    sqlList.Add(add);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("数据库修改失败,执行语句:" + add + "出错", ex);
                }
            }
            // The second check does not depend on the first, so a missing shopId is still reported
            // when orderCode already exists.
            const string tsqlShopId = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_Express' and column_name='shopId'";
            if (session.ExecuteScalarToInt(tsqlShopId) <= 0)
            {
                const string add = "alter table bill_Express add column shopId int";
                try
                {
                    sqlList.Add(add);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("数据库修改失败,执行语句:" + add + "出错", ex);
                }
            }
            
            return sqlList;
        }

        /// <summary>
        /// 为bill_Express表添加postFee字段
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertExpressFiled2()
        {
            // Returns one ALTER statement when bill_Express has no postFee column, and an empty
            // list when it does.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            const string tsql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='bill_Express' and column_name='postFee'";
            if (session.ExecuteScalarToInt(tsql) <= 0)
            {
                const string add = "alter table bill_Express add column postFee nvarchar(100)";
                try
                {
                    sqlList.Add(add);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("数据库修改失败,执行语句:" + add + "出错", ex);
                }
            }
            return sqlList;
        }

        /// <summary>
        /// 添加韵达模板
        /// </summary>
        /// <returns></returns>
        public static IList<string> AddTemplate()
        {
            // Does its work only when no row has the guarded template name. In that case it
            // returns three deletes followed by six inserts. When the name exists, the list is
            // empty and the older rows are left alone.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
             templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");
            const string temp1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-韵达快递'";
            if (session.ExecuteScalarToInt(temp1) <= 0)
            {
                // The three deletes precede the inserts in the list, and the first three inserts
                // reuse exactly those deleted names. Running the deletes after the inserts would
                // remove the new rows.
                const string deleteTemplate1 = "delete from sys_shipTemplate where shiptemplatename='系统-电子面单-韵达快运(网点账号)'";
                const string deleteTemplate2 = "delete from sys_shipTemplate where shiptemplatename='系统-电子面单-韵达快运'";
                const string deleteTemplate3 = "delete from sys_shipTemplate where shiptemplatename='系统-韵达快运'";
                sqlList.Add(deleteTemplate1);
                sqlList.Add(deleteTemplate2);
                sqlList.Add(deleteTemplate3);
                String updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",240,'系统-韵达快运','TemplatePhoto\\DzmdZtsd.jpg',104,190,1,1,getdate(),0,0,1,0,0,'系统-电子面单-韵达快运(网点账号)',1,null,null)";
                String updateTemplateLable18 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 2).ToString() + ",240,'系统-韵达快运','TemplatePhoto\\DzmdZtsd.jpg',104,190,1,1,getdate(),0,0,1,0,0,'系统-电子面单-韵达快运',1,null,null)";
                String updateTemplateLable24 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 3).ToString() + ",240,'系统-韵达快运','TemplatePhoto\\DzmdZtsd.jpg',104,190,1,1,getdate(),0,0,1,0,0,'系统-韵达快运',1,null,null)";
                String updateTemplateLable25 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 4).ToString() + ",12,'系统-韵达快递','TemplatePhoto\\DzmdZtsd.jpg',104,190,1,1,getdate(),0,0,1,0,0,'系统-电子面单-韵达快递(网点账号)',1,null,null)";
                String updateTemplateLable26 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 5).ToString() + ",12,'系统-韵达快递','TemplatePhoto\\DzmdZtsd.jpg',104,190,1,1,getdate(),0,0,1,0,0,'系统-电子面单-韵达快递',1,null,null)";
                String updateTemplateLable27 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 6).ToString() + ",12,'系统-韵达快递','TemplatePhoto\\DzmdZtsd.jpg',104,190,1,1,getdate(),0,0,1,0,0,'系统-韵达快递',1,null,null)";
                // The inserts are added in offset order 1 to 6. Worked example: max(id) 700 gives
                // ids 701 to 706, where the first three carry ship company id 240 and the last
                // three carry 12.
                sqlList.Add(updateTemplateLable17);
                sqlList.Add(updateTemplateLable18);
                sqlList.Add(updateTemplateLable24);
                sqlList.Add(updateTemplateLable25);
                sqlList.Add(updateTemplateLable26);
                sqlList.Add(updateTemplateLable27);
            }
            return sqlList;
        }


        /// <summary>
        /// 将韵达模板设为非电子面单
        /// </summary>
        /// <returns></returns>
        public static IList<string> UpdateTemplate()
        {
            // Reads nothing from the database. It returns two updates that set isdzmd to 0 for
            // every row whose template name matches either literal.
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            try
            {
                const string temp = "update sys_shipTemplate set isdzmd=0 where shiptemplatename='系统-韵达快运'";
                const string temp1 = "update sys_shipTemplate set isdzmd=0 where shiptemplatename='系统-韵达快递'";
                sqlList.Add(temp);
                sqlList.Add(temp1);
            }
            catch (Exception ex)
            {
                Log.WriteLog("数据库修改失败", ex);
            }
            return sqlList;
        }

        /// <summary>
        /// 圆通承诺达
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertYTOCND()
        {
            // A guarded insert at templateMaxId + 1 in the getdate() form, with a ship company id
            // used by no other method here. The list is empty when the name already exists.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //update 
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-圆通承诺达'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",241,'系统-圆通承诺达','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-圆通承诺达',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }

        /// <summary>
        /// 增加D速物流电子面单
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertDS()
        {
            // Has the same guarded shape. The count and the insert refer to the same template
            // name, so repeated calls insert at most once.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //update 
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-D速物流'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",98,'系统-D速物流','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-D速物流',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }

        /// <summary>
        /// 增加安能快运
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertANKY()
        {
            // A guarded insert. Its company name matches the one in the earlier waybill-account
            // template insert, but the ship company id differs.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //update 
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-安能快运'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",239,'系统-安能物流','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-安能快运',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }

        /// <summary>
        /// 增加亚风速递电子面单
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertAIR()
        {
            // A guarded insert at templateMaxId + 1. The id is read before the count, so a call
            // that ends up inserting nothing has still updated the shared field.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //update 
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-亚风速递'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",156,'系统-亚风速递','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-亚风速递',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }
        /// <summary>
        /// 增加安迅物流
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertAX()
        {
            // A guarded insert at templateMaxId + 1. When the name already exists, the returned
            // list is empty.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //update 
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-安迅物流'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",242,'系统-安迅物流','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-安迅物流',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }

        /// <summary>
        /// 创建快递单加密数据拆分记录表
        /// </summary>
        /// <returns></returns>
        public static IList<string> CreateSplitEncryptedData()
        {
            // Returns the CREATE TABLE statement only when bill_splitEncryptedData is missing. The
            // purge methods further down read and delete rows from this table.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            //创建表的语句
            const String sql = "select count(*) from INFORMATION_SCHEMA.TABLES where table_name='bill_splitEncryptedData'";
            if (session.ExecuteScalarToInt(sql) <= 0)
            {
                try
                {
                    // id is an identity primary key, and modifyTime is the column the purge
                    // methods compare against their cutoff, three months before the current time.
                    const String createTableSql = @"create table bill_splitEncryptedData
                            (
	                            id int primary key identity(1,1),
	                            logisticsNo nvarchar(100),
	                            encryptedData nvarchar(4000),
	                            signature nvarchar(255),
	                            ver nvarchar(100),
	                            modifyTime datetime
                            )";
                    sqlList.Add(createTableSql);
                }
                catch (Exception)
                {
                    Log.WriteLog("添加表bill_splitEncryptedData出错");
                }
            }
            return sqlList;
        }
        /// <summary>
        /// 增加速尔快递
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertSURE()
        {
            // A guarded insert at templateMaxId + 1 in the getdate() form. When the name already
            // exists, the returned list is empty.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //update 
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-速尔快递'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",49,'系统-速尔快递','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-速尔快递',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }

        /// <summary>
        /// 京广，日日，顺心
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertJG()
        {
            // Builds three independent guarded inserts at fixed offsets 1, 2 and 3. The offsets do
            // not depend on which inserts are needed. Worked example: with max(id) 800 and only
            // the third name missing, the one insert uses 803.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //update 
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-京广速递'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",117,'系统-京广速递','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-京广速递',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }

            string sql2 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-日日顺物流'";
            if (session.ExecuteScalarToInt(sql2) <= 0)
            {
                string updateTemplateLable18 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 2).ToString() + ",243,'系统-日日顺物流','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-日日顺物流',1,null,null)";
                sqlList.Add(updateTemplateLable18);
            }
            string sql3 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-顺心捷达'";
            if (session.ExecuteScalarToInt(sql3) <= 0)
            {
                string updateTemplateLable19 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 3).ToString() + ",244,'系统-顺心捷达','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-顺心捷达',1,null,null)";
                sqlList.Add(updateTemplateLable19);
            }
            return sqlList;
        }

        /// <summary>
        /// 修改韵达的ShipcompanyId
        /// </summary>
        /// <returns></returns>
        public static IList<string> UpdateShipCompanyId()
        {
            // Reads nothing from the database. It returns one update that sets the ship company id
            // on every row with this company name, whatever its template name.
            IList<string> sqlList = new List<string>();
            string updatesql1 = @"update sys_shipTemplate set shipcompanyid=240 where shipcompanyname='系统-韵达快运'";
            sqlList.Add(updatesql1);
            return sqlList;
        }



        /// <summary>
        /// 德邦快运
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertDBKY()
        {
            // A guarded insert at templateMaxId + 1. It returns an empty list once a row with this
            // name exists.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //update 
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-德邦快运'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",245,'系统-德邦快运','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-德邦快运',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }

        /// <summary>
        /// 顺丰快运
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertSFKY()
        {
            // Has the same guarded shape, with its own ship company id literal.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //update 
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-顺丰快运'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",246,'系统-顺丰快运','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-顺丰快运',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }
        /// <summary>
        /// 天地华宇
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertHOAU()
        {
            // A guarded insert in the getdate() form. When the name already exists, the returned
            // list is empty.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //update 
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-天地华宇'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",40,'系统-天地华宇','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-天地华宇',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }
        /// <summary>
        /// 九曳
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertJIUYE()
        {
            // Builds three guarded inserts at offsets 1, 3 and 4; offset 2 is never used. Worked
            // example: with max(id) 900 and all three names missing, the ids are 901, 903 and 904.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //update 
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-九曳供应链'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",168,'系统-九曳','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-九曳供应链',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }
            string sql2 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-EWE全球快递'";
            if (session.ExecuteScalarToInt(sql2) <= 0)
            {
                string updateTemplateLable19 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 3).ToString() + ",233,'系统-EWE全球快递','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-EWE全球快递',1,null,null)";
                sqlList.Add(updateTemplateLable19);
            }
            string sql3 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-贝海国际速递'";
            if (session.ExecuteScalarToInt(sql3) <= 0)
            {
                string updateTemplateLable20 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 4).ToString() + ",211,'系统-贝海国际速递','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-贝海国际速递',1,null,null)";
                sqlList.Add(updateTemplateLable20);
            }

            return sqlList;
        }

        /// <summary>
        /// Deletes nothing. It returns how many bill_splitEncryptedData rows have a modifytime
        /// older than three months, capped at 6000. It returns 0 when the existence check finds no
        /// matching row.
        /// </summary>
        public static int DeleteEncryptedData()
        {
            int totalpage = 0;
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            string tsql2 = "SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='bill_splitEncryptedData' and COLUMN_NAME='id'";
            // Existence is decided by counting rows in INFORMATION_SCHEMA.INDEXES for this table
            // and column id. The count of old rows runs only when that check returns at least one.
            if (session.ExecuteScalarToInt(tsql2) > 0)
            {
                var now = DateTime.Now;
                // AddMonths keeps the time of day and clamps the day of the month to the length of
                // the target month. The cutoff is then formatted as yyyy-MM-dd HH:mm:ss for the
                // string comparison.
                now = now.AddMonths(-3);
                var snow = now.ToString("yyyy-MM-dd HH:mm:ss");
                const string selectTsql = "select count(*) from bill_splitEncryptedData where modifytime < '{0}'";
                String sql = String.Format(selectTsql, snow);
                totalpage = session.ExecuteScalarToInt(sql);
                // Worked example: 14500 old rows returns 6000, and 1200 returns 1200. At the page
                // size of 2000 that GetEncryptedData uses, the cap of 6000 is three full pages.
                if (totalpage > 6000)
                {
                    totalpage = 6000;
                }
            }
            return totalpage;
        }

        /// <summary>
        /// Recomputes its own three-month cutoff on every call instead of sharing the one from the
        /// count, so a call made later can see a slightly later cutoff. The page number passes
        /// through unchanged.
        /// </summary>
        public static IList<Bill_SplitEncryptedDatas> GetEncryptedData(int page)
        {
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            var now = DateTime.Now;
            now = now.AddMonths(-3);
            var snow = now.ToString("yyyy-MM-dd HH:mm:ss");
            // Filters on modifytime against the formatted cutoff, passes an empty parameter array
            // and id as the column list, and requests a page size of 2000.
            return session.GetEntityListByWhere<Bill_SplitEncryptedDatas>(String.Format("modifytime < '{0}'", snow), new object[0], new[] { "id" }, page, 2000, true);
        }

        /// <summary>
        /// 删除加密数据
        /// </summary>
        public static void DeleteEncrypted(int id)
        {
            // Runs its delete immediately rather than returning it. Because the id is an int, the
            // formatted text can hold only digits and an optional minus sign.
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            String sql = String.Format("delete from bill_splitEncryptedData where id={0}", id);
            session.ExecuteNonQuery(sql);
        }


        /// <summary>
        /// Takes the session as Object. The as-cast yields null for any other type; the
        /// NullReferenceException on first use is then caught and logged with its message, like any
        /// other failure in this method.
        /// </summary>
        public static void DeletePrintLog(Object obj)
        {
            try
            {
                Renrafen.DataUtil.Session session = obj as Renrafen.DataUtil.Session;
                // The cutoff is computed by the database as two months before its own current
                // time. Deleting starts only when at least one row is older than that.
                if ((Int32)session.ExecuteScalar("select count(id) from bill_printInfo where printTime<dateadd(m,-2,getdate())") > 0)
                {
                    // At most 100 batches of 100 rows each run, so a single call removes no more
                    // than 10000 rows. Anything older that remains waits for a later call.
                    for (int i = 0; i < 100; i++)
                    {
                        // Each batch removes the 100 oldest rows by printTime. The loop relies on
                        // ExecuteNonQuery returning the number of affected rows.
                        int count = session.ExecuteNonQuery("delete from bill_printInfo where id in (select top(100) id from bill_printInfo where printTime<dateadd(m,-2,getdate()) order by printTime ASC)");
                        // Worked example: with 250 old rows, the batches delete 100, 100 and 50.
                        // The fourth batch deletes 0 and ends the loop.
                        if (count == 0)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除打印日志出错：" + ex.Message);
            }

        }
        /// <summary>
        /// 壹米滴答
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertYMDD()
        {
            // A guarded insert at templateMaxId + 1 in the getdate() form. When the name already
            // exists, the returned list is empty.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //update 
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-壹米滴答'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",247,'系统-壹米滴答','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-壹米滴答',1,null,null)";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }
        /// <summary>
        /// 修改韵达和顺心捷达的ShipcompanyId
        /// </summary>
        /// <returns></returns>
        public static IList<string> UpdateYunDa()
        {
            // Reads nothing from the database. It returns two updates keyed on company name, each
            // setting its ship company id on every matching row.
            IList<string> sqlList = new List<string>();
            //追加顺心捷达，订单时效用相同数据
            string updatesql1 = @"update sys_shipTemplate set shipCompanyId=240 where shipCompanyName='系统-韵达快运'";
            sqlList.Add(updatesql1);
            // The second update matches only this company name, so the rows it touches are
            // separate from those changed by the first update.
            string updatesql2 = @"update sys_shipTemplate set shipCompanyId=244 where shipCompanyName='系统-顺心捷达'";
            sqlList.Add(updatesql2);
            return sqlList;
        }


        /// <summary>
        /// Checks two offset columns of sys_shipTemplate one after the other and returns an ALTER
        /// for each one missing. Any exception is swallowed, so the caller gets whatever statements
        /// were added before it.
        /// </summary>
        public static IList<string> InsertPddOffSet()
        {
            IList<string> sqlList = new List<string>();

            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            try
            {
                const string tsql = "select count(*) from INFORMATION_SCHEMA.columns where table_name='sys_shipTemplate' and column_name='pddLeftOffSet'";
                if (session.ExecuteScalarToInt(tsql) <= 0)
                {
                    const string add = "alter table sys_shipTemplate add column pddLeftOffSet money";
                    sqlList.Add(add);

                }
                // This check runs even when the first column was already present. The two results
                // are therefore independent, and the list can hold zero, one or two statements.
                string tsql2 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='sys_shipTemplate' and column_name='pddTopOffSet'";
                if (session.ExecuteScalarToInt(tsql2) <= 0)
                {
                    const string add = "alter table sys_shipTemplate add column pddTopOffSet money";
                    sqlList.Add(add);
                }
            }
            catch (Exception)
            {

            }
            return sqlList;

        }


        /// <summary>
        /// 极兔速递电子面单
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertJTSD()
        {
            // A guarded insert at templateMaxId + 1 in the getdate() form, with its own ship
            // company id literal.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            string sql = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-极兔速递'";
            if (session.ExecuteScalarToInt(sql) <= 0)
            {
                string updateTemplateLable = @"insert into sys_shipTemplate(id,shipCompanyId,shipCompanyName,backgroundImage,width,height,isBase,
isSystemTemplate,modifyTime,del,prototypeId,show,leftOffSet,topOffSet,shipTemplateName,isDzmd,PrdInfo,
Provinces)values(" + (templateMaxId + 1).ToString() + ",248,'系统-极兔速递','TemplatePhoto\\DzmdYtsd.jpg',100,180,1,1,getdate(),0,0,1,0,0,'系统-电子面单-极兔速递',1,null,null)";
                sqlList.Add(updateTemplateLable);
            }
            return sqlList;
        }

        /// <summary>
        /// Returns a delete only when a row with this name exists. The max(id) it reads is stored
        /// in the shared field but not used in this method.
        /// </summary>
        public static IList<string> DeleteLBKD()
        {
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //delete
            string sql = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-龙邦快递'";
            if (session.ExecuteScalarToInt(sql) > 0)
            {
                string updateTemplateLable = @"delete from sys_shipTemplate where shipTemplateName='系统-电子面单-龙邦快递'";
                sqlList.Add(updateTemplateLable);
            }
            return sqlList;
        }

        /// <summary>
        /// A guarded insert in the positional-column form with a client timestamp. It targets the
        /// same name as the earlier delete/insert method, so it adds a row only when the name is
        /// absent.
        /// </summary>
        public static IList<string> InsertDBKD()
        {
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            string sql = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-德邦快递'";
            if (session.ExecuteScalarToInt(sql) <= 0)
            {
                string updateTemplateLable17 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" +
                                                      (templateMaxId + 1).ToString() + ",66,'系统-德邦快递',1,'TemplatePhoto\\DzmdZtsd.jpg',100,180,'系统-电子面单-德邦快递',1,1,1,0,0,'" +
                                                      DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }

        /// <summary>
        /// Renames the company on rows with the given template name and returns nothing when no
        /// such row exists. The update changes only shipCompanyName.
        /// </summary>
        public static IList<string> UpdateSTOName()
        {
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            string sql = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-申通快递'";
            if (session.ExecuteScalarToInt(sql) > 0)
            {
                const string updateTemplateLable17 = "update sys_shipTemplate set shipCompanyName='系统-申通E物流' where shipTemplateName='系统-电子面单-申通快递'";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }

        public static IList<string> InsertZYKD()
        {
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            string sql = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-众邮快递'";
            if (session.ExecuteScalarToInt(sql) <= 0)
            {
                string updateTemplateLable17 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" +
                                                      (templateMaxId + 1).ToString() + ",249,'系统-众邮快递',1,'TemplatePhoto\\DzmdZtsd.jpg',100,180,'系统-电子面单-众邮快递',1,1,1,0,0,'" +
                                                      DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }

        /// <summary>
        /// Hides every template that is not marked isDzmd = 1 and is currently shown. The explicit
        /// IS NULL test is needed because in SQL a NULL isDzmd never satisfies &lt;&gt; 1, so those
        /// rows would otherwise be missed.
        /// </summary>
        public static IList<string> UpdateShowValue()
        {
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            const string sql = "select count(*) from sys_shipTemplate where (isDzmd <> 1 or isDzmd is NULL) and show=1";
            if (session.ExecuteScalarToInt(sql) > 0)
            {
                const string updateTemplateLable17 = "update sys_shipTemplate set show=0 where (isDzmd <> 1 or isDzmd is NULL) and show=1";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }

        /// <summary>
        /// A guarded insert at templateMaxId + 1, with its own ship company id literal.
        /// </summary>
        public static IList<string> InsertYDGJ()
        {
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            string sql = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-韵达国际'";
            if (session.ExecuteScalarToInt(sql) <= 0)
            {
                string updateTemplateLable17 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" +
                                                      (templateMaxId + 1).ToString() + ",250,'系统-韵达国际',1,'TemplatePhoto\\DzmdZtsd.jpg',100,180,'系统-电子面单-韵达国际',1,1,1,0,0,'" +
                                                      DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }

        /// <summary>
        /// Unlike most methods here, this one may run a delete immediately, before it builds its
        /// list. The maximum is read first, so a row deleted here still counts toward the new id.
        /// </summary>
        public static IList<string> InsertFXWL()
        {
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            // The comparison is ordinal against the text "251", so the delete runs only when
            // ExecuteScalarToString returns exactly that string for the name. Worked example:
            // max(id) 950, an old row found and deleted, and the insert uses 951.
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");
            //删除旧的信丰面单(shipcompanyid:251)
            if (session.ExecuteScalarToString("select shipCompanyid from sys_shipTemplate where shipTemplateName='系统-电子面单-信丰物流'") == "251")
            {
                session.ExecuteNonQuery("delete  sys_shipTemplate where  shipTemplateName='系统-电子面单-信丰物流'");
            }
            //更新86版本之前升上来之后看不到信丰面单
            string sql = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-信丰物流'";
            // This count runs after the immediate delete. When that delete removed the row, the
            // count is 0 and the insert is added with ship company id 51.
            if (session.ExecuteScalarToInt(sql) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" +
                                                      (templateMaxId + 1).ToString() + ",51,'系统-信丰物流',1,'TemplatePhoto\\DzmdZtsd.jpg',100,180,'系统-电子面单-信丰物流',1,1,1,0,0,'" +
                                                      DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }


        /// <summary>
        /// A guarded insert at templateMaxId + 1, with its own ship company id literal.
        /// </summary>
        public static IList<string> InsertFWSY()
        {
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            string sql = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-丰网速运'";
            if (session.ExecuteScalarToInt(sql) <= 0)
            {
                string updateTemplateLable17 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" +
                                                      (templateMaxId + 1).ToString() + ",252,'系统-丰网速运',1,'TemplatePhoto\\DzmdZtsd.jpg',100,180,'系统-电子面单-丰网速运',1,1,1,0,0,'" +
                                                      DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }
        /// <summary>
        /// 为表添加修改字段类型的功能
        /// </summary>
        public static void UpdateTableStructure()
        {
            // Runs one type change immediately, through SetTableStructure, on
            // bill_Express.receivename.
            SetTableStructure("bill_Express", "receivename", "nvarchar(100)");
            return;
        } 
        /// <summary>
        /// Changes a column's type only when INFORMATION_SCHEMA reports that the column exists, so
        /// a missing table or column leaves things unchanged. Failures are logged with the
        /// exception message and not rethrown.
        /// </summary>
        private static void SetTableStructure(string TableName, string ColumnName, string type)
        {
            try
            {
                Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
                const string tsql2 = "select  count(*)  from  INFORMATION_SCHEMA.columns where table_name='{0}' and column_name='{1}'";
                if (session.ExecuteScalarToInt(String.Format(tsql2, TableName, ColumnName)) > 0)
                {
                    const string updatesql = "alter table {0} alter column {1} {2}";
                    // The table, column and type are substituted into the statement text unquoted,
                    // so each argument must already be a valid identifier or type name.
                    session.ExecuteNonQuery(String.Format(updatesql, TableName, ColumnName, type));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(String.Format("升级表结构失败! 原因:{0}", ex.Message));
            }
        }
        /// <summary>
        /// 中铁快运
        /// </summary>
        /// <returns></returns>
        public static IList<string> InsertZTIEKY()
        {
            // A guarded insert at templateMaxId + 1 in the positional-column form with a client
            // timestamp.
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");

            //update 
            string sql1 = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-中铁快运'";
            if (session.ExecuteScalarToInt(sql1) <= 0)
            {
                string updateTemplateLable17 = @"insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" +
                                                      (templateMaxId + 1).ToString() + ",18,'系统-中铁快运',1,'TemplatePhoto\\DzmdZtsd.jpg',100,180,'系统-电子面单-中铁快运',1,1,1,0,0,'" +
                                                      DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }

        /// <summary>
        /// Removes the old template name immediately when it exists. The insert for the new name is
        /// then added to the list only when that new name is absent.
        /// </summary>
        public static IList<string> InsertTaoTeWuliu()
        {
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");
            //删除旧的淘特物流快递面单
            if (session.ExecuteScalarToInt("select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-淘特物流快递'") > 0)
            {
                session.ExecuteNonQuery("delete  sys_shipTemplate where  shipTemplateName='系统-电子面单-淘特物流快递'");
            }
            string sql = "select count(*) from sys_shipTemplate where shipTemplateName='系统-电子面单-淘特官方物流'";
            if (session.ExecuteScalarToInt(sql) <= 0)
            {
                // Worked example: with max(id) 1000 the new row gets 1001, whether or not the
                // immediate delete removed a row, because the maximum was read earlier.
                string updateTemplateLable17 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" +
                                                      (templateMaxId + 1).ToString() + ",251,'系统-淘特官方物流',1,'TemplatePhoto\\DzmdZtsd.jpg',100,180,'系统-电子面单-淘特官方物流',1,1,1,0,0,'" +
                                                      DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }

        public static IList<string> InsertDeBangWuliu()
        {
            // This and the following one-line methods pass a ship company id, a company name and a
            // template name to AddshipCompany, so all of them share its guard and id rule.
            return AddshipCompany(8, "系统-德邦物流", "系统-电子面单-德邦物流");
        }

        public static IList<string> InsertYDTC()
        {
            return AddshipCompany(253, "系统-韵达同城", "系统-电子面单-韵达同城");
        }

        public static IList<string> InsertCNTCTK()
        {
            return AddshipCompany(254, "系统-菜鸟同城特快", "系统-电子面单-菜鸟同城特快");
        }

        public static IList<string> InsertPADTF()
        {
            return AddshipCompany(133, "系统-平安达腾飞", "系统-电子面单-平安达腾飞");
        }

        public static IList<string> InsertSuTeng()
        {
            return AddshipCompany(255, "系统-速腾", "系统-电子面单-速腾");
        }

        public static IList<string> InsertDanNiao()
        {
            return AddshipCompany(256, "系统-丹鸟", "系统-电子面单-丹鸟");
        }

        /// <summary>
        /// The shared guarded insert. It reads max(id), counts rows with the given template name,
        /// and returns one insert only when that count is 0.
        /// </summary>
        private static IList<string> AddshipCompany(int shipCompanmyid, string shipCompanyName, string shipTemplateName)
        {
            IList<string> sqlList = new List<string>();
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(DbTypeEnum.MSSQLSERVER, CommonData.CommonConnString);
            templateMaxId = (Int32)session.ExecuteScalar("select max(id) from sys_shipTemplate");
            // The template name is placed between single quotes without escaping, so a name
            // containing a quote changes the statement text.
            string sql = "select count(*) from sys_shipTemplate where shipTemplateName='" + shipTemplateName + "'";
            if (session.ExecuteScalarToInt(sql) <= 0)
            {
                // Worked example: InsertSuTeng with max(id) 300 and no existing row returns one
                // insert at id 301, with company id 255 and width 100 by height 180.
                string updateTemplateLable17 = "insert into sys_shipTemplate (ID,shipCompanyId,shipCompanyName,isBase,backgroundImage,width,height,shipTemplateName,isDzmd,show,issystemtemplate,del,prototypeId,modifyTime) values (" +
                                                       (templateMaxId + 1).ToString() + "," + shipCompanmyid.ToString() + ",'" + shipCompanyName + "',1,'TemplatePhoto\\DzmdZtsd.jpg',100,180,'" + shipTemplateName + "',1,1,1,0,0,'" +
                                                       DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                sqlList.Add(updateTemplateLable17);
            }
            return sqlList;
        }



        /// <summary>
        /// 为表添加索引
        /// </summary>
        /// <param name="session"></param>
        /// <param name="tableName"></param>
        /// <param name="indexName"></param>
        /// <param name="indexContext"></param>
        public static void InsertIndex(Renrafen.DataUtil.Session session, string tableName, string indexName, string indexContext)
        {
            // Counts matching rows in INFORMATION_SCHEMA.INDEXES and creates the index only when
            // that count is 0. On success it logs the index name; on failure it logs the table,
            // the index and the message without rethrowing.
            const string tsql2 = "SELECT count(*) FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='{0}' and index_name='{1}'";
            if (session.ExecuteScalarToInt(String.Format(tsql2, tableName, indexName)) <= 0)
            {
                try
                {
                    const string indexsql = "CREATE INDEX {0} ON {1}({2})";
                    string sql = String.Format(indexsql, indexName, tableName, indexContext);
                    // Runs immediately on the caller's session. indexContext is placed inside the
                    // parentheses as given, so it can list one column or several, comma-separated.
                    session.ExecuteNonQuery(sql);
                    Log.WriteLog("创建索引成功:" + indexName);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("为" + tableName + "表创建索引" + indexName + "时出错,原因：" + ex.Message);
                }
            }
        }



        /// <summary>
        /// 添加printinfo字段
        /// </summary>
        /// <returns></returns>
        public static void InsertTableColumn(Renrafen.DataUtil.Session session, DbTypeEnum dbType)
        {
            // Adds three bill_printInfo columns one at a time. Each call checks and logs on its
            // own, so a failure on one does not stop the others.
            InsertTableColumnName(session, dbType, "bill_printInfo", "printSysId", "INT");
            InsertTableColumnName(session, dbType, "bill_printInfo", "userId", "NVARCHAR(50)");
            InsertTableColumnName(session, dbType, "bill_printInfo", "productInfo", "Text");
        }

        /// <summary>
        /// 添加表字段
        /// </summary>
        /// <returns></returns>
        private static void InsertTableColumnName(Renrafen.DataUtil.Session session, DbTypeEnum dbType, String tablename, String columnname, String datatype)
        {
            // Checks for the column with a query suited to the engine, adds it immediately when
            // missing, and logs either the success or the failure. Exceptions are not rethrown.
            try
            {
                const string tsql2 = "select count(*) from INFORMATION_SCHEMA.columns where table_name='{0}' and column_name='{1}'";
                const string tsql3 = "select count(0) from sqlite_master where name ='{0}' and sql like '%{1}%'";
                const string add = "ALTER TABLE {0} ADD column {1} {2}";
                string sql = string.Empty;
                // SQLite looks in sqlite_master. The match succeeds when the column name appears
                // anywhere in the table's stored CREATE text, and ntext is mapped to text there.
                if (dbType == DbTypeEnum.SQLite)
                {
                    if (datatype == "ntext")
                    {
                        datatype = "text";
                    }
                    sql = String.Format(tsql3, tablename, columnname);
                }
                else
                {
                    // The other engines query INFORMATION_SCHEMA, and text is mapped to ntext. The
                    // equality is case-sensitive, so the "Text" passed for productInfo matches
                    // neither literal and is used as it is.
                    if (datatype == "text")
                    {
                        datatype = "ntext";
                    }
                    sql = String.Format(tsql2, tablename, columnname);
                }
                if (session.ExecuteScalarToInt(sql) <= 0)
                {


                    // The same ALTER TABLE template serves both engines. Only the column type may
                    // change between them, according to the mappings above.
                    sql = String.Format(add, tablename, columnname, datatype);
                    session.ExecuteNonQuery(sql);
                    Log.WriteLog("添加" + columnname + "字段成功");
                }

            }
            catch (Exception ex)
            {
                // The log line names the table and the column, so a failure for one column is
                // reported on its own and does not stop the columns added after it.
                Log.WriteLog("为" + tablename + "表添加" + columnname + "字段时出错,原因：" + ex.Message);
            }
        }



    }
}
