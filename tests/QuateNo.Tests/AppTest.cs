/*
 * Base for the UI tests: each instance boots the app into its own temp device folder with GPS and
 * network on, and Dispose boots again and deletes the folder. This device state is static, so the
 * assembly attribute runs the tests one at a time. Tests send text commands through Run, then wait
 * with Saw for a reported event or with Until for a condition, because the app finishes its work
 * on other threads.
 */
using System.Data;
using Android.Database;
using AndroidStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuateNo.Tests;

/// <summary>Each test gets a new device folder and a new app process on the device stand-in.</summary>
public abstract class AppTest : IDisposable
{
    protected readonly string DeviceDir = Path.Combine(Path.GetTempPath(), "quateno-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// GpsOn and NetworkOn are static, so resetting them here undoes a previous test that switched
    /// them off.
    /// </summary>
    protected AppTest()
    {
        Device.GpsOn = true;
        Device.NetworkOn = true;
        Device.Boot(typeof(MainActivity).Assembly, DeviceDir);
    }

    /// <summary>
    /// The bool from Device.Command (false while the app is busy) is not checked; callers wait
    /// afterwards with Saw or Until.
    /// </summary>
    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Device.Command(command);
    }

    /// <summary>Waits until the event has been reported (the app's worker threads may still be running).</summary>
    protected static bool Saw(string text, int timeoutMs = 15000)
    {
        // Polls every 50 ms, so the default 15000 ms allows 300 checks. On timeout it returns
        // false instead of throwing, so callers wrap it in Assert.True. Contains matches a whole
        // event string.
        for (int waited = 0; waited < timeoutMs; waited += 50)
        {
            if (Device.Events.Contains(text)) return true;
            Thread.Sleep(50);
        }
        return false;
    }

    protected static void Until(Func<bool> condition, int timeoutMs = 15000)
    {
        // Never fails on timeout: a condition still false after 15 s only shows up as a later
        // assertion failing. Device.Wait runs either way.
        for (int waited = 0; !condition() && waited < timeoutMs; waited += 50) Thread.Sleep(50);
        Device.Wait();
    }

    protected static bool Prompting => Device.Screen().Contains("[permission prompt]");

    protected static DbHelper Db => new DbHelper(Device.Application);

    protected static long Count(string sql, params string[] args) => DatabaseUtils.LongForQuery(Db.ReadableDatabase, sql, args);

    protected static DataTable Table(string columns, params object[][] rows)
    {
        DataTable table = new DataTable();
        // Columns are split on commas without trimming, so the list must have no spaces; each
        // row's values fill the columns by position.
        foreach (string column in columns.Split(',')) table.Columns.Add(column);
        foreach (object[] row in rows) table.Rows.Add(row);
        return table;
    }

    protected static void AddUser(int personId, string name, string password) =>
        Db.insert_M_Login_Details_For_Offile_Access(Table("T_Person_Login_Id,T_Person_Detail_Id,Person_UserName,Person_Password",
            new object[] { personId, personId, name, password }));

    /// <summary>Logs in through the login screen, answering the permission prompt.</summary>
    protected static void LogIn(string name = "amit", string password = "amit123")
    {
        // Person 11 is both the login id and the detail id, and it is the Created_By and
        // Employee_ID that the form tests expect.
        AddUser(11, name, password);
        Device.Start(typeof(LoginActivity));
        Run("type txtUserName " + name, "type txtPassword " + password, "tap btnLogin");
        if (Prompting) Run("allow");
        Until(() => Device.Top is DashboardActivity);
    }

    public void Dispose()
    {
        Device.Boot(typeof(MainActivity).Assembly, DeviceDir);
        try { Directory.Delete(DeviceDir, true); } catch (IOException) { }
    }
}
