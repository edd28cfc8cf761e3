/*
 * Builds SQL text for the [Admin] and [anomaly_doc] tables and hands it to a new DAL.DataBase on
 * each call, through GetDataTable, GetDataSet, ExecuteCmd, ExecuteRead or AspPager. No state is
 * shared between calls, so the methods can be called in any order. Text values pass through
 * SafeSql, which doubles single quotes, while id values are joined into the SQL as they are. Write
 * methods return ExecuteCmd's integer, either unchanged or as true when it is above zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Wuqi.Webdiyer;

namespace BLL
{
    //异常六相库L文件业务逻辑层
    public class Business
    {
        /// <summary>
        /// Read_admin_docInfo
        /// </summary>
        public DataTable DtRead(Model.Admin User)
        {
            // Finds the account whose name and password both match, so an empty table means the
            // pair was not found. SafeSql doubles quotes, so a name such as O'Neil is sent as
            // 'O''Neil'.
            string SelectSql = "select * from [Admin] where Admin_Name = '" + SafeSql(User.AdminName) + "' and Admin_Pwd= '" + SafeSql(User.AdminPwd) + "'";
            DAL.DataBase DA = new DAL.DataBase();
            return DA.GetDataTable(SelectSql);

        }
        /// <summary>
        /// 判断是否有这个用户
        /// </summary>
        public Boolean ReadAdmin(string Admin)
        {

            string SelectSql = "select * from [Admin] where Admin_Name= '" + SafeSql(Admin) + "'";
            DAL.DataBase DA = new DAL.DataBase();
            DataTable table = DA.GetDataTable(SelectSql);
            // Any matching row counts: one or several rows give true, and an empty table gives
            // false.
            if (table.Rows.Count > 0)
            {
                return true;
            }
            return false;

        }


       /// <summary>
       /// 判断是否有这个文件名的重复
       /// </summary>
        public Boolean ReadDocName(string DocName)
        {

            // Compares DocName exactly, and returns true when a document with that name is already
            // stored.
            string SelectSql = "select * from [anomaly_doc] where DocName= '" + SafeSql(DocName) + "'";
            DAL.DataBase DA = new DAL.DataBase();
            DataTable table = DA.GetDataTable(SelectSql);
            if (table.Rows.Count > 0)
            {
                return true;
            }
            return false;

        }



       /// <summary>
       /// 增加六相库的文件
       /// </summary>
        public int AddDoc(Model.Document Doc)
        {
            // The column list and the value list pair up by position, with 18 columns and 18
            // values, so a new column must go into the same place in both. Each value, dates and
            // Size included, is sent as a quoted string.
            string sql = "Insert Into [anomaly_doc](DocName,[anomaly_writer],dept_sumit,upload_time,invest_date,store_doc,abstract,[DownUrl],Size,Memo,Adder,anomaly_type,exist_time,anomaly_invester,anomaly_Concl,start_time,date,Anomaly_address) values('"
                   + SafeSql(Doc.DocName) + "','" + SafeSql(Doc.DocWriter) + "'" + ",'" + SafeSql(Doc.DocSumit) + "'"
                         + ",'" + SafeSql(Doc.DocUpTime) + "'" + ",'" + SafeSql(Doc.DocInvTime) + "'" + ",'" + SafeSql(Doc.DocStore) + "'"
                         + ",'" + SafeSql(Doc.Abstract) + "'" + ",'" + SafeSql(Doc.DownUrl)

                        + "'" + ",'" + SafeSql(Doc.Size) + "'," + "'" + SafeSql(Doc.Memo) + "'" + ",'" + SafeSql(Doc.Adder) + "'" + ",'" + SafeSql(Doc.Type) + "','" + SafeSql(Doc.Exist) + "','" + SafeSql(Doc.Invester) + "','" + SafeSql(Doc.Concl) + "','" + SafeSql(Doc.Start)
            + "','" + SafeSql(Doc.Date) + "','" + SafeSql(Doc.address) + "')";

            DAL.DataBase DA = new DAL.DataBase();

            return DA.ExecuteCmd(sql);


        }




        /// <summary>
        /// 修改文件信息
        /// </summary>
        public int EditDoc(Model.Document Doc)
        {
            DAL.DataBase DA = new DAL.DataBase();
            // Rewrites the editable columns of the row with this id. upload_time, Adder and date
            // are not in the set list, so they keep their stored values. The id is written inside
            // quotes and does not pass through SafeSql.
            string sql = "update [anomaly_doc] set DocName = '" + SafeSql(Doc.DocName) + "',[anomaly_writer] = '" + SafeSql(Doc.DocWriter) + "',dept_sumit='" + SafeSql(Doc.DocSumit)
                       + "',store_doc='" + SafeSql(Doc.DocStore)
               + "',abstract='" + SafeSql(Doc.Abstract) + "',[DownUrl]='" + SafeSql(Doc.DownUrl) + "',Size='" + SafeSql(Doc.Size) + "',Memo='" + SafeSql(Doc.Memo)
              + "',anomaly_type='" + SafeSql(Doc.Type) + "',exist_time='" + SafeSql(Doc.Exist) + "',anomaly_invester='" + SafeSql(Doc.Invester) + "',anomaly_Concl='" + SafeSql(Doc.Concl) + "',start_time='" + SafeSql(Doc.Start) + "',invest_date='" + SafeSql(Doc.DocInvTime) + "',Anomaly_address='" + SafeSql(Doc.address) + "' where id='" + Doc.id + "'";

            return DA.ExecuteCmd(sql);




        }


        /// <summary>
        /// 查询六相库的文件信息
        /// </summary>
        public DataSet DocDataSet()
        {

            // Returns the whole table, newest id first.
            string SelectSql = "select * from [anomaly_doc] order by id desc";
            DAL.DataBase DA = new DAL.DataBase();
            return DA.GetDataSet(SelectSql);

        }
        /// <summary>
        /// 删除文件信息
        /// </summary>
        public Boolean DelDoc(Model.Document Doc)
        {
            // The id is joined without quotes. The method returns true only when ExecuteCmd
            // reports more than zero, so an id that is no longer present gives false.
            string sql = "delete from [anomaly_doc] where id=" + Doc.id;
            DAL.DataBase DA = new DAL.DataBase();
            if (DA.ExecuteCmd(sql) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 读取文件信息
        /// </summary>
        public DataTable ReadDoc(Model.Document Doc)
        {
            string sql = "select * from [anomaly_doc] where id=" + Doc.id;
            DAL.DataBase DA = new DAL.DataBase();
            return DA.GetDataTable(sql);

        }
        /// <summary>
        /// 增加用户账号
        /// </summary>
        public Boolean AddUser(Model.Admin User)
        {

            // Inserts five columns, with the values in the same order, and reports success when
            // ExecuteCmd returns more than zero.
            string sql = "Insert Into [Admin](Admin_Name,Admin_Pwd,Comp,Adder,CompName) values('" + SafeSql(User.AdminName) + "','" + SafeSql(User.AdminPwd) + "','" + SafeSql(User.Comp) + "','" + SafeSql(User.Adder) + "','" + SafeSql(User.CompName) + "')";

            DAL.DataBase DA = new DAL.DataBase();
            if (DA.ExecuteCmd(sql) > 0)
                return true;
            return false;

        }

        
        /// <summary>
        /// 管理员查看数据
        /// </summary>
        public DataSet UserDataSet()
        {
            string Sql = "select * from [Admin]";
            DAL.DataBase DA = new DAL.DataBase();
            return DA.GetDataSet(Sql);
        }

        /// <summary>
        /// 删除账号
        /// </summary>
        public Boolean DeleteUser(Model.Admin User)
        {
            string sql = "delete from [Admin] where id=" + User.id;
            DAL.DataBase DA = new DAL.DataBase();
            if (DA.ExecuteCmd(sql) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 修改账号之前，显示账号的信息
        /// </summary>
        public DataTable UserDataTable(Model.Admin User)
        {

            string sql = "select * from [Admin] where id=" + User.id;
            DAL.DataBase DA = new DAL.DataBase();
            return DA.GetDataTable(sql);

        }

        /// <summary>
        /// 修改密码
        /// </summary>
        public Boolean EditPwd(Model.Admin User)
        {
            // Matches by Admin_Name rather than by id and writes NewPwd, not AdminPwd. Every row
            // with that name gets the new password, and false means no row matched.
            string sql = "update [Admin] set Admin_Pwd='" + SafeSql(User.NewPwd) + "' where Admin_Name= '" + SafeSql(User.AdminName) + "'";
            DAL.DataBase DA = new DAL.DataBase();
            if (DA.ExecuteCmd(sql) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 计算数据库总量
        /// </summary>
        public int getCount()
        {

            string SelectSql = "select count(*) from [anomaly_doc]";
            DAL.DataBase DA = new DAL.DataBase();

            // ExecuteRead gives the count(*) value as an int, counting every document with no
            // filter.
            return DA.ExecuteRead(SelectSql);

        }


        /// <summary>
        /// 数据库分页
        /// </summary>
        public DataSet AspPager(AspNetPager Pager,string table)
        {
            // The paging is done in DAL.DataBase.AspPager, which receives the pager control, this
            // newest-first query and the table name.
            string SelectSql = "select * from [anomaly_doc] order by id desc";
            DAL.DataBase DA = new DAL.DataBase();
            return DA.AspPager(Pager, SelectSql,table);
        }

        //获取列表

        public List<Model.Document> get_List(AspNetPager Pager,string table)
        {

            List<Model.Document> list = new List<Model.Document>();
           
            string SelectSql = "select * from [anomaly_doc] order by id desc";
            DAL.DataBase DA = new DAL.DataBase();
            // Only the first table of the paged result is read.
            DataTable dt = DA.AspPager(Pager, SelectSql,table).Tables[0];

            // Each row becomes a Document with just five fields set, and every other Document
            // property keeps its default.
            foreach (DataRow row in dt.Rows)
            {
               
                Model.Document doc = new Model.Document();

                doc.id = Convert.ToInt32(row["id"]);
                doc.DocName = row["DocName"].ToString();
                doc.anomaly_writer= row["anomaly_writer"].ToString();
                doc.dept_sumit = row["dept_sumit"].ToString();
                doc.upload_time = row["upload_time"].ToString();
                list.Add(doc);
            }
            return list;

        }

        /// <summary>
        /// Doubles each single quote so the text stays inside a quoted SQL literal, so It's becomes
        /// It''s. Null becomes an empty string, so a missing value is stored as ''.
        /// </summary>
        private static string SafeSql(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }


    }

}
