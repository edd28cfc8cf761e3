/*
 * Console demo that points the data layer at a SQLite file, taken from the first argument or
 * defaulting to anomaly.db, and runs the schema script when that file did not exist. It then makes
 * sure an admin account exists and signs it in, and adds two sample documents unless their names
 * are already taken. Finally it prints a fuzzy name search together with its match count.
 */
using System;
using System.Data;
using System.IO;
using Wuqi.Webdiyer;

//调用者: 连接数据库, 增加并登录账号, 增加文档, 模糊搜索
class Program
{
    static void Main(string[] args)
    {
        string path = args.Length > 0 ? args[0] : "anomaly.db";
        // This check must come before any connection is opened, because opening a SQLite
        // connection creates a missing file.
        bool isNew = !File.Exists(path);
        // ConnectionString is static, so it has to be set before the first DataBase or BLL call.
        DAL.DataBase.ConnectionString = "Data Source=" + path;
        if (isNew)
        {
            new DAL.DataBase().ExecuteCmd(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));
        }

        BLL.Business Bus = new BLL.Business();
        Model.Admin User = new Model.Admin();
        User.AdminName = "admin";
        User.AdminPwd = "secret";
        User.Comp = 1;
        User.CompName = "Head office";
        // Checking the name first means that running the demo again does not add a second account.
        if (!Bus.ReadAdmin(User.AdminName))
        {
            Bus.AddUser(User);
        }
        // DtRead returns the rows that match both name and password, and an empty table when the
        // password is wrong.
        foreach (DataRow row in Bus.DtRead(User).Rows)
        {
            Console.WriteLine("signed in: " + row["Admin_Name"] + " (" + row["CompName"] + ")");
        }

        string[] names = { "Pump vibration 2024", "Valve leak 2025" };
        foreach (string name in names)
        {
            if (!Bus.ReadDocName(name))
            {
                Model.Document Doc = new Model.Document();
                Doc.DocName = name;
                Doc.DocWriter = User.AdminName;
                Doc.Adder = User.AdminName;
                Doc.DocUpTime = DateTime.Now.ToString("yyyy-MM-dd");
                // The year is the last four characters of the name, so "Pump vibration 2024" gives
                // "2024".
                Doc.Date = name.Substring(name.Length - 4);
                Bus.AddDoc(Doc);
            }
        }

        Model.Search Se = new Model.Search();
        // As the tests show, "1" selects substring matching and "2" selects exact matching.
        Se.sql = "1";
        Se.Item = "DocName";
        Se.Name = "a";
        // The year range is wide enough to include both sample documents.
        Se.sYear = "2000";
        Se.bYear = "2100";
        Se.Sortid = "id";
        BLL.Search Search = new BLL.Search();
        Console.WriteLine("search '" + Se.Name + "' found " + Search.PagerCount(Se) + ":");
        // A new pager starts at page 1 with 10 rows per page.
        foreach (DataRow row in Search.NameSearch(new AspNetPager(), Se, "anomaly_doc").Tables[0].Rows)
        {
            Console.WriteLine("  " + row["id"] + " " + row["DocName"] + " (" + row["date"] + ")");
        }
    }
}
