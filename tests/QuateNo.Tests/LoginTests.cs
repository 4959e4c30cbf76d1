/*
 * Drives the login screen with typed text and taps and checks the result. A correct user name and
 * password pass through the phone-state permission prompt to the dashboard. That login stores one
 * history row and the person id, and the stored password is not the typed text. An empty user name
 * or a wrong password leaves the user on the login screen.
 */
using Android.Content.PM;
using AndroidStandIn;
using Xunit;

namespace QuateNo.Tests;

public class LoginTests : AppTest
{
    [Fact]
    public void GoodLoginGrantsPhoneStateRecordsHistoryAndOpensDashboard()
    {
        AddUser(11, "amit", "amit123");
        Device.Start(typeof(LoginActivity));
        Run("type txtUserName amit", "type txtPassword amit123", "tap btnLogin");
        // The permission prompt appears only after the login tap, so "allow" is sent as a separate
        // step once Prompting is true.
        Assert.True(Prompting);
        Run("allow");
        Until(() => Device.Top is DashboardActivity);

        Assert.IsType<DashboardActivity>(Device.Top);
        Assert.Equal(Permission.Granted, Device.Application.CheckSelfPermission(Android.Manifest.Permission.ReadPhoneState));
        Assert.Equal(1, Count("select count(*) from tbl_AppLoginHistory where AppLoginHistory_UserId = ?", "11"));
        Assert.Equal(11, ((GlobalApp)Device.Application).Person_Id);
        // The stored password for this user differs from the typed one, so the plain text is not
        // what lands in Tbl_Person_Login.
        Assert.Equal(1, Count("select count(*) from Tbl_Person_Login where Person_UserName = 'amit' and Person_Password <> 'amit123'"));
    }

    [Fact]
    public void EmptyUserNameIsRefused()
    {
        Device.Start(typeof(LoginActivity));
        Run("tap btnLogin", "allow");
        Assert.True(Saw("TOAST: Please Fill User Name / e-mail"));
        Assert.IsType<LoginActivity>(Device.Top);
    }

    [Fact]
    public void WrongPasswordShowsInvalidHud()
    {
        AddUser(11, "amit", "amit123");
        Device.Start(typeof(LoginActivity));
        Run("type txtUserName amit", "type txtPassword wrong", "tap btnLogin", "allow");
        Assert.True(Saw("HUD error: Invalid Username / Password!!"));
        Assert.IsType<LoginActivity>(Device.Top);
        // A refused login must write no row to tbl_AppLoginHistory.
        Assert.Equal(0, Count("select count(*) from tbl_AppLoginHistory"));
    }
}
