/*
 * Builds search and admin listing queries on [anomaly_doc], returning paged DataSets from
 * DAL.DataBase.AspPager and matching counts from ExecuteRead. NameSearch and PagerCount build the
 * same WHERE clause from a Model.Search and write it into Query.SqlSelect, so a listing and its
 * record count agree. AdminSe and AdminCount do the same for a name filter. Text values go through
 * SafeSql and column names through SqlName, while SeHead, Pipei, PaiXv and Show return fixed label
 * lists.
 */
using System;
using System.Collections;
using System.Linq;

using System.Data;
using Wuqi.Webdiyer;


namespace BLL
{
    public class Search
    {
        public Search() { }
      

        public DataTable ViewDataTable(Model.Document Doc)
        {

            string SelectSql = "select * from [anomaly_doc] where id=" + Doc.id;
            DAL.DataBase DA = new DAL.DataBase();
            return DA.GetDataTable(SelectSql);
        }



        public DataSet NameSearch(AspNetPager Pager, Model.Search Query,string table)
        {

            // Query.sql selects the match: "1" wraps Name in % for LIKE, and "2" tests equality.
            // Any other value leaves Query.SqlSelect as it already was, and that text is what gets
            // paged. Item and Sortid are column names and pass through SqlName, and BETWEEN
            // includes both ends of the date range.
            if (Query.sql == "1")
            {
                Query.SqlSelect = "select * from [anomaly_doc] where " + SqlName(Query.Item) + " like '%" + SafeSql(Query.Name) + "%' and date between '" + SafeSql(Query.sYear) + "'and '" + SafeSql(Query.bYear) + "' order by " + SqlName(Query.Sortid) + " desc";
            }
            else if (Query.sql == "2")
            {
                Query.SqlSelect = "select * from [anomaly_doc] where " + SqlName(Query.Item) + " = '" + SafeSql(Query.Name) + "' and date between '" + SafeSql(Query.sYear) + "'and '" + SafeSql(Query.bYear) + "' order by " + SqlName(Query.Sortid) + " desc";
            }

            DAL.DataBase DA = new DAL.DataBase();

            return DA.AspPager(Pager, Query.SqlSelect,table);
        }



        public int PagerCount(Model.Search Query)
        {

            // Uses the same WHERE clause as NameSearch, without ORDER BY. Changing one filter but
            // not the other makes the count disagree with the pages.
            if (Query.sql=="1")
            {
                Query.SqlSelect = "select count(*) from [anomaly_doc] where " + SqlName(Query.Item) + " like '%" + SafeSql(Query.Name) + "%' and date between '" + SafeSql(Query.sYear) + "'and '" + SafeSql(Query.bYear) + "' ";
            }
            else if (Query.sql == "2")
            {
                Query.SqlSelect = "select count(*) from [anomaly_doc] where " + SqlName(Query.Item) + " = '" + SafeSql(Query.Name) + "' and date between '" + SafeSql(Query.sYear) + "'and '" + SafeSql(Query.bYear) + "' ";
            }

            DAL.DataBase DA = new DAL.DataBase();

            return DA.ExecuteRead(Query.SqlSelect);
        }

        public ArrayList SeHead()
        {
            // Twelve display labels, in a fixed order.
            ArrayList Head = new ArrayList();
            Head.Add("文档名");
            Head.Add("作者名");
            Head.Add("关键字");
            Head.Add("提交者单位");
            Head.Add("上传时间");
            Head.Add("备注");
            Head.Add("异常类型");
            Head.Add("异常开始时间");
            Head.Add("异常持续天数");
            Head.Add("异常落实人");
            Head.Add("落实时间");
            Head.Add("文档结论");
            return Head;
        }
        public ArrayList Pipei()
        {
            // Two match-mode labels, fuzzy then exact.
            ArrayList Head = new ArrayList();

            Head.Add("模糊");
            Head.Add("精确");

            return Head;

        }

        public ArrayList PaiXv()
        {
            // Two sort labels, update time then number.
            ArrayList Head = new ArrayList();

            Head.Add("更新时间");
            Head.Add("编号");

            return Head;

        }

        public ArrayList Show()
        {
            // Page-size options, held as strings.
            ArrayList Head = new ArrayList();

            Head.Add("10");
            Head.Add("15");
            Head.Add("20");
            Head.Add("25");
            return Head;
        }

        /// <summary>
        /// Admin_doc
        /// </summary>
        public DataSet AdminSe(AspNetPager Pager, string name,string table)
        {
            // An empty name gives LIKE '%%', which matches every row with a non-null DocName.
            string SelectSql = "select * from [anomaly_doc] where DocName like '%" + SafeSql(name) + "%' order by id desc";
            DAL.DataBase DA = new DAL.DataBase();
            return DA.AspPager(Pager, SelectSql,table);
        }
        /// <summary>
        /// 计算数据库分页
        /// </summary>
        public int AdminCount(string name)
        {

            string SelectSql = "select count(*) from [anomaly_doc] where DocName like '%" + SafeSql(name) + "%'";
            DAL.DataBase DA = new DAL.DataBase();

            return DA.ExecuteRead(SelectSql);

        }

        private static string SafeSql(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Turns a value into a bracketed column identifier, so DocName becomes [DocName].
        /// </summary>
        private static string SqlName(object value)
        {
            string name = value == null ? "" : value.ToString().Trim();
            // A name that is already bracketed is unwrapped first and its doubled ]] undone. This
            // way [a]]b] and a]b both end as [a]]b] and are never wrapped twice.
            if (name.Length > 1 && name.StartsWith("[") && name.EndsWith("]"))
            {
                name = name.Substring(1, name.Length - 2).Replace("]]", "]");
            }
            return "[" + name.Replace("]", "]]") + "]";
        }

    }



}
