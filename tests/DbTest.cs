using System;
using System.IO;

// DataBase.ConnectionString is static: tests must not run side by side
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test gets a new SQLite file created from Schema.sql
public abstract class DbTest : IDisposable
{
    protected BLL.Business Bus = new BLL.Business();
    private string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

    protected DbTest()
    {
        DAL.DataBase.ConnectionString = "Data Source=" + path;
        new DAL.DataBase().ExecuteCmd(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));
    }

    public void Dispose()
    {
        File.Delete(path);
    }
}
