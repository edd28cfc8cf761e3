/*
 * xUnit tests of account handling in BLL.Business. Each test runs against the fresh database that
 * DbTest creates, so no names exist beforehand and ids start at 1. Accounts are added through Add,
 * which also asserts that the insert succeeded, and sign-in is checked by passing an Admin with
 * only a name and password to DtRead.
 */
using System.Data;
using Xunit;

public class AccountTests : DbTest
{
    /// <summary>
    /// Comp, Adder and CompName are fixed values so that the listing test can check they are
    /// stored.
    /// </summary>
    private Model.Admin Add(string name, string pwd)
    {
        Model.Admin User = new Model.Admin();
        User.AdminName = name;
        User.AdminPwd = pwd;
        User.Comp = 7;
        User.Adder = "root";
        User.CompName = "Plant 7";
        Assert.True(Bus.AddUser(User));
        return User;
    }

    /// <summary>
    /// Builds the kind of object that sign-in receives, with only a name and password set.
    /// </summary>
    private Model.Admin Login(string name, string pwd)
    {
        Model.Admin User = new Model.Admin();
        User.AdminName = name;
        User.AdminPwd = pwd;
        return User;
    }

    [Fact]
    public void SignInFindsStoredAccountAndNotWrongPassword()
    {
        Add("zhang", "pw1");
        DataTable dt = Bus.DtRead(Login("zhang", "pw1"));
        Assert.Single(dt.Rows);
        Assert.Equal("zhang", dt.Rows[0]["Admin_Name"]);
        // A wrong password should give an empty table, not an exception.
        Assert.Empty(Bus.DtRead(Login("zhang", "wrong")).Rows);
    }

    [Fact]
    public void ReadAdminTellsWhetherNameIsTaken()
    {
        Add("zhang", "pw1");
        Assert.True(Bus.ReadAdmin("zhang"));
        Assert.False(Bus.ReadAdmin("li"));
    }

    [Fact]
    public void AddedAccountIsListedAndShownById()
    {
        Add("zhang", "pw1");
        Add("li", "pw2");
        DataTable all = Bus.UserDataSet().Tables[0];
        Assert.Equal(2, all.Rows.Count);
        DataRow row = all.Rows[1];
        // SQLite integer columns are read back as Int64, so Comp must be compared with 7L rather
        // than 7.
        Assert.Equal(new object[] { "li", "pw2", 7L, "root", "Plant 7" },
            new object[] { row["Admin_Name"], row["Admin_Pwd"], row["Comp"], row["Adder"], row["CompName"] });

        Model.Admin User = new Model.Admin();
        // The id column is also Int64; it is unboxed as long before being narrowed to int.
        User.id = (int)(long)row["id"];
        DataTable one = Bus.UserDataTable(User);
        Assert.Single(one.Rows);
        Assert.Equal("li", one.Rows[0]["Admin_Name"]);
    }

    [Fact]
    public void EditPwdChangesWhatSignInAccepts()
    {
        Model.Admin User = Add("zhang", "old");
        User.NewPwd = "new";
        Assert.True(Bus.EditPwd(User));
        Assert.Single(Bus.DtRead(Login("zhang", "new")).Rows);
        Assert.Empty(Bus.DtRead(Login("zhang", "old")).Rows);

        // Changing the name to one that has no account should make EditPwd return false.
        User.AdminName = "nobody";
        Assert.False(Bus.EditPwd(User));
    }

    [Fact]
    public void DeleteUserRemovesAccountOnce()
    {
        Add("zhang", "pw1");
        Model.Admin User = new Model.Admin();
        // In a fresh database the first account added gets id 1.
        User.id = 1;
        Assert.True(Bus.DeleteUser(User));
        Assert.False(Bus.ReadAdmin("zhang"));
        // The row is already gone, so a second delete is expected to report false.
        Assert.False(Bus.DeleteUser(User));
    }

    [Fact]
    public void ApostropheInNameIsStoredAndFoundAgain()
    {
        // A single quote is the SQL string delimiter; this checks that such names round-trip
        // through add, lookup and sign-in.
        Add("O'Neil", "it's");
        Assert.True(Bus.ReadAdmin("O'Neil"));
        Assert.Single(Bus.DtRead(Login("O'Neil", "it's")).Rows);
    }
}
