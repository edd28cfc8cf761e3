/*
 * xUnit tests of document storage in BLL.Business and document search in BLL.Search, each run
 * against a fresh database from DbTest. Add fills every Document field with a different string so
 * that column mapping can be checked, and asserts that exactly one row was inserted. Ids therefore
 * follow insertion order starting at 1. Names lists DocName values in result order, which lets the
 * tests assert ordering as well as content. Query builds a Search with the year range 2024 to
 * 2025.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Wuqi.Webdiyer;
using Xunit;

public class DocumentTests : DbTest
{
    private BLL.Search Se = new BLL.Search();

    private Model.Document Add(string name, string date)
    {
        Model.Document Doc = new Model.Document();
        Doc.DocName = name;
        Doc.DocWriter = "writer";
        Doc.DocSumit = "sumit";
        Doc.DocUpTime = "uptime";
        Doc.DocInvTime = "invtime";
        Doc.DocStore = "store";
        Doc.Abstract = "abstract";
        Doc.DownUrl = "url";
        Doc.Size = "size";
        Doc.Memo = "memo";
        Doc.Adder = "adder";
        Doc.Type = "type";
        Doc.Exist = "exist";
        Doc.Invester = "invester";
        Doc.Concl = "concl";
        Doc.Start = "start";
        Doc.Date = date;
        Doc.address = "address";
        // AddDoc returns the affected-row count, so 1 means exactly one row was inserted.
        Assert.Equal(1, Bus.AddDoc(Doc));
        return Doc;
    }

    private static Model.Document ById(int id)
    {
        Model.Document Doc = new Model.Document();
        Doc.id = id;
        return Doc;
    }

    private static string[] Names(DataSet ds)
    {
        // The order of the result rows is kept, so the ordering assertions depend on this array.
        return ds.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["DocName"]).ToArray();
    }

    private static Model.Search Query(string sql, string item, string name, string sortid)
    {
        Model.Search User = new Model.Search();
        User.sql = sql;
        User.Item = item;
        User.Name = name;
        // The expected search results treat both years as inclusive: a 2023 document is left out,
        // while 2024 and 2025 documents are found.
        User.sYear = "2024";
        User.bYear = "2025";
        User.Sortid = sortid;
        return User;
    }

    [Fact]
    public void ReadDocNameTellsWhetherNameIsTaken()
    {
        Add("pump", "2024");
        Assert.True(Bus.ReadDocName("pump"));
        Assert.False(Bus.ReadDocName("valve"));
    }

    [Fact]
    public void AddDocStoresEveryFieldInItsColumn()
    {
        Add("pump", "2024");
        DataRow row = Bus.ReadDoc(ById(1)).Rows[0];
        // Column names differ from property names; for example, DocWriter is stored in
        // anomaly_writer and address in Anomaly_address.
        string[] columns = { "DocName", "anomaly_writer", "dept_sumit", "upload_time", "invest_date", "store_doc", "abstract", "DownUrl", "Size",
            "Memo", "Adder", "anomaly_type", "exist_time", "anomaly_invester", "anomaly_Concl", "start_time", "date", "Anomaly_address" };
        Assert.Equal(new object[] { "pump", "writer", "sumit", "uptime", "invtime", "store", "abstract", "url", "size",
            "memo", "adder", "type", "exist", "invester", "concl", "start", "2024", "address" }, columns.Select(c => row[c]));
    }

    [Fact]
    public void EditDocChangesTheFieldsItSets()
    {
        Model.Document Doc = Add("pump", "2024");
        Doc.id = 1;
        Doc.DocName = "valve";
        Doc.DocWriter = "li";
        Doc.address = "yard";
        // upload_time is expected to keep its old value "uptime", because EditDoc does not write
        // this field.
        Doc.DocUpTime = "not set by EditDoc";
        Assert.Equal(1, Bus.EditDoc(Doc));
        DataRow row = Bus.ReadDoc(Doc).Rows[0];
        Assert.Equal(new object[] { "valve", "li", "yard", "uptime" },
            new[] { row["DocName"], row["anomaly_writer"], row["Anomaly_address"], row["upload_time"] });
    }

    [Fact]
    public void ReadDocAndViewDataTableReturnTheDocumentById()
    {
        Add("pump", "2024");
        Add("valve", "2024");
        // The second document added gets id 2.
        Assert.Equal("valve", Bus.ReadDoc(ById(2)).Rows[0]["DocName"]);
        DataTable dt = Se.ViewDataTable(ById(2));
        Assert.Single(dt.Rows);
        Assert.Equal("valve", dt.Rows[0]["DocName"]);
    }

    [Fact]
    public void DelDocRemovesDocumentOnce()
    {
        Add("pump", "2024");
        Assert.True(Bus.DelDoc(ById(1)));
        Assert.Empty(Bus.ReadDoc(ById(1)).Rows);
        // The document is already deleted, so a second delete is expected to report false.
        Assert.False(Bus.DelDoc(ById(1)));
    }

    [Fact]
    public void DocDataSetListsNewestFirstAndGetCountCounts()
    {
        Add("a", "2024");
        Add("b", "2024");
        Add("c", "2024");
        // Expected in reverse order of insertion.
        Assert.Equal(new[] { "c", "b", "a" }, Names(Bus.DocDataSet()));
        Assert.Equal(3, Bus.getCount());
    }

    [Fact]
    public void AspPagerAndGetListPageNewestFirst()
    {
        Add("a", "2024");
        Add("b", "2024");
        Add("c", "2024");
        AspNetPager Pager = new AspNetPager();
        // Two rows per page over three documents: page 1 has offset 0 and holds c and b; page 2
        // has offset (2-1)*2 = 2 and holds only a.
        Pager.PageSize = 2;
        DataSet page1 = Bus.AspPager(Pager, "docs");
        Assert.Equal("docs", page1.Tables[0].TableName);
        Assert.Equal(new[] { "c", "b" }, Names(page1));

        List<Model.Document> list = Bus.get_List(Pager, "docs");
        // In the list, id is an int (3), unlike the Int64 that a raw DataRow holds.
        Assert.Equal(new object[] { 3, "c", "writer", "sumit", "uptime" },
            new object[] { list[0].id, list[0].DocName, list[0].anomaly_writer, list[0].dept_sumit, list[0].upload_time });

        Pager.CurrentPageIndex = 2;
        Assert.Equal(new[] { "a" }, Names(Bus.AspPager(Pager, "docs")));
        Assert.Equal(new[] { "a" }, Bus.get_List(Pager, "docs").Select(d => d.DocName));
    }

    [Fact]
    public void NameSearchMatchesFuzzyOrExactWithinYearsOrderedBySortid()
    {
        // Ids are 1 to 4 in this order. The fuzzy "pump" search drops id 1, whose 2023 date is
        // outside the range, and keeps ids 4 and 2 in descending id order, which gives "pump" then
        // "pump leak".
        Add("pump", "2023");
        Add("pump leak", "2024");
        Add("valve", "2025");
        Add("pump", "2025");
        AspNetPager Pager = new AspNetPager();

        Model.Search Fuzzy = Query("1", "DocName", "pump", "id");
        Assert.Equal(new[] { "pump", "pump leak" }, Names(Se.NameSearch(Pager, Fuzzy, "docs")));
        Assert.Equal(2, Se.PagerCount(Fuzzy));

        // The exact search also excludes "pump leak", which leaves only id 4.
        Model.Search Exact = Query("2", "DocName", "pump", "id");
        Assert.Equal(new[] { "pump" }, Names(Se.NameSearch(Pager, Exact, "docs")));
        Assert.Equal(1, Se.PagerCount(Exact));

        // The writer matches ids 2 to 4, and these are sorted by DocName in descending order:
        // valve, pump leak, pump.
        Model.Search Writer = Query("2", "anomaly_writer", "writer", "DocName");
        Assert.Equal(new[] { "valve", "pump leak", "pump" }, Names(Se.NameSearch(Pager, Writer, "docs")));
    }

    [Fact]
    public void BracketedColumnNamesSearchTheSame()
    {
        Add("pump", "2024");
        Add("pump leak", "2024");
        Model.Search Plain = Query("1", "DocName", "pump", "id");
        // SQLite reads [name] as a quoted identifier, so the bracketed column names are expected
        // to give the same rows.
        Model.Search Bracketed = Query("1", "[DocName]", "pump", "[id]");
        Assert.Equal(Names(Se.NameSearch(new AspNetPager(), Plain, "docs")), Names(Se.NameSearch(new AspNetPager(), Bracketed, "docs")));
        Assert.Equal(2, Se.PagerCount(Bracketed));
    }

    [Fact]
    public void SearchFormChoices()
    {
        // Checks the fixed option lists the search form offers, including their order and the size
        // of the field list.
        Assert.Equal(12, Se.SeHead().Count);
        Assert.Equal("文档名", Se.SeHead()[0]);
        Assert.Equal(new ArrayList { "模糊", "精确" }, Se.Pipei());
        Assert.Equal(new ArrayList { "更新时间", "编号" }, Se.PaiXv());
        Assert.Equal(new ArrayList { "10", "15", "20", "25" }, Se.Show());
    }

    [Fact]
    public void AdminSeFindsByDocNameNewestFirst()
    {
        Add("pump", "2024");
        Add("valve", "2024");
        Add("pump leak", "2024");
        // "pump leak" (id 3) comes before "pump" (id 1), newest first; "valve" does not contain
        // the term.
        Assert.Equal(new[] { "pump leak", "pump" }, Names(Se.AdminSe(new AspNetPager(), "pump", "docs")));
        Assert.Equal(2, Se.AdminCount("pump"));
    }

    [Fact]
    public void ApostropheInDocumentIsStoredAndFoundAgain()
    {
        Add("O'Neil report", "2024");
        Assert.True(Bus.ReadDocName("O'Neil report"));
        // A fuzzy search term containing a single quote should still match the stored name.
        Assert.Equal(new[] { "O'Neil report" }, Names(Se.NameSearch(new AspNetPager(), Query("1", "DocName", "O'Neil", "id"), "docs")));
        Assert.Equal(1, Se.AdminCount("O'Neil"));
    }
}
