/*
 * Checks launch and in-session behaviour. The splash opens the dashboard only for an open
 * login-history row of this device with phone-state permission granted. Also covered are GPS-off
 * dialogs and toasts, permission denial with its explanation dialog, location listener
 * registration per screen, and logout. Relaunch boots a new app process on the same device folder,
 * so only the database and device settings carry over.
 */
using Android.Locations;
using Android.Telephony;
using AndroidStandIn;
using Xunit;

namespace QuateNo.Tests;

public class SessionTests : AppTest
{
    const string Gps = "DIALOG: Please Switch On Your GPS!!";

    // A new app process on the same device folder, started from its icon (MainActivity, the splash).
    static void Relaunch()
    {
        // Boot loads the app assembly anew and Launch starts from the icon. Waiting until the
        // splash is gone yields the screen it chose.
        Device.Boot(typeof(MainActivity).Assembly);
        Device.Launch();
        Until(() => Device.Top is not MainActivity);
    }

    [Fact]
    public void LaunchOpensDashboardOnlyForAnOpenSessionOfThisDeviceWithPhoneState()
    {
        AddUser(11, "amit", "amit123");
        // A matching history row alone is not enough: before LogIn grants phone state, launch
        // still opens login.
        Db.Save_tbl_AppLoginHistory(new tbl_AppLoginHistory { AppLoginHistory_UserId = 11, DeviceID = ((TelephonyManager)Device.Application.GetSystemService(Android.Content.Context.TelephonyService)).DeviceId });
        Relaunch();
        Assert.IsType<LoginActivity>(Device.Top);

        LogIn();
        Relaunch();
        Assert.IsType<DashboardActivity>(Device.Top);
        Assert.Equal(11, ((GlobalApp)Device.Application).Person_Id);
        // Three rows: the one inserted above, one from LogIn, and one from the relaunch that
        // resumed the session.
        Assert.Equal(3, Count("select count(*) from tbl_AppLoginHistory where AppLoginHistory_UserId = 11"));

        // Rewriting every row's DeviceID makes the session belong to another device, so launch
        // falls back to login.
        Db.WritableDatabase.ExecSQL("update tbl_AppLoginHistory set DeviceID = 'another phone'");
        Relaunch();
        Assert.IsType<LoginActivity>(Device.Top);
    }

    [Fact]
    public void SplashLeavesGpsAlertAnswerableThenOpensLogin()
    {
        Device.GpsOn = false;
        Device.Launch();
        // Cancel on the splash's GPS alert toasts and must still lead on to login.
        Run("press Cancel");
        Assert.True(Saw("TOAST: Please Switch On Your GPS!!"));
        Until(() => Device.Top is not MainActivity);
        Assert.IsType<LoginActivity>(Device.Top);
    }

    [Fact]
    public void LaunchWithGpsAndNetworkOffOpensDashboard()
    {
        LogIn();
        Device.GpsOn = false;
        Device.NetworkOn = false;
        Relaunch();
        Assert.IsType<DashboardActivity>(Device.Top);
    }

    [Fact]
    public void FinishedLoginAndLaunchScreensStopLocationUpdates()
    {
        LogIn();
        Assert.DoesNotContain(LocationManager.Registered, l => l is LoginActivity);
        Relaunch();
        Assert.IsType<DashboardActivity>(Device.Top);
        Assert.DoesNotContain(LocationManager.Registered, l => l is MainActivity);
    }

    [Fact]
    public void GpsOffDialogOnDashboardAndFormSaveOkOpensSettingsCancelToasts()
    {
        Device.GpsOn = false;
        LogIn();
        Assert.Contains(Gps, Device.Events);
        Run("press Cancel");
        Assert.True(Saw("TOAST: Please Switch On Your GPS!!"));
        Assert.Null(Device.TopDialog);

        Run("tap btnAttendence", "tap radio_Present", "tap btn_Save");
        Until(() => Device.Top is DashboardActivity);
        string[] events = Device.Events;
        // The GPS dialog must be the event directly before the save progress, so it was raised by
        // the save itself and not left over from earlier.
        Assert.Equal(Gps, events[Array.IndexOf(events, "PROGRESS: Please wait... / While We Save Attendence...") - 1]);

        Run("press OK");
        // OK opens the system location settings. Turning GPS on and going back returns to the
        // dashboard with no dialog reopened.
        Assert.Equal("Location settings", (Device.Top as SystemScreen)?.Name);
        Run("gps on", "back");
        Assert.IsType<DashboardActivity>(Device.Top);
        Assert.Null(Device.TopDialog);
    }

    [Fact]
    public void PermissionDenyToastsThenExplanationComesBeforeThePrompt()
    {
        AddUser(11, "amit", "amit123");
        Device.Start(typeof(LoginActivity));
        Run("type txtUserName amit", "type txtPassword amit123", "tap btnLogin", "deny");
        Assert.True(Saw("TOAST: Required Permission is is Denied"));
        Assert.IsType<LoginActivity>(Device.Top);

        // After one denial, tapping login shows an explanation dialog instead of the prompt. No
        // dismisses it with no prompt; Yes leads on to the prompt.
        Run("tap btnLogin");
        Assert.False(Prompting);
        Assert.Contains("DIALOG: This Feature Needs Some Permission Please Allow Them", Device.Events);
        Run("press No");
        Assert.False(Prompting);
        Run("tap btnLogin", "press Yes", "allow");
        Assert.True(Saw("TOAST: Required Permission is Available"));
        Until(() => Device.Top is DashboardActivity);
        Assert.IsType<DashboardActivity>(Device.Top);
    }

    [Fact]
    public void DashboardShowsDisplayMsgAndNextFormSavesTheFix()
    {
        LogIn();
        // "fix" feeds a location that the dashboard holds, and the attendance saved next stores it
        // as latitude and longitude text.
        Run("fix 18.52 73.85", "tap btnAttendence", "tap radio_Present", "tap btn_Save");
        Assert.True(Saw("HUD success: Attendence Marked Successfully Offline!!"));
        Assert.Equal(1, Count("select count(*) from Tbl_EMployee_Attandance where Latitude = '18.52' and Longitude = '73.85'"));
    }

    [Fact]
    public void DashboardListensOnlyWhileShownAndOpensWithGpsAndNetworkOff()
    {
        LogIn();
        var dashboard = (DashboardActivity)Device.Top;
        Run("tap btnAttendence");
        // The dashboard unregisters its location listener while another screen covers it and
        // registers again once it is back on top.
        Assert.DoesNotContain(dashboard, LocationManager.Registered);
        Run("back");
        Assert.Contains(dashboard, LocationManager.Registered);
        Run("gps off", "network off");
        // Starting the dashboard with both GPS and network off must not crash.
        Device.Start(typeof(DashboardActivity));
        Assert.DoesNotContain(Device.Events, e => e.StartsWith("CRASH"));
    }

    [Fact]
    public void LogoutNoStaysYesStampsHistoryAndEndsApp()
    {
        // A row that already has a logout time keeps it. The counts below show that logout stamps
        // only rows still open.
        Db.Save_tbl_AppLoginHistory(new tbl_AppLoginHistory { AppLoginHistory_UserId = 11, Logout_Time = "01/12/2026 18:30:00" });
        LogIn();
        Run("tap btnLogout", "press No");
        Assert.IsType<DashboardActivity>(Device.Top);
        Run("tap btnLogout", "press Yes");
        Until(() => !Device.Alive);
        Assert.False(Device.Alive);
        Assert.Equal(0, Count("select count(*) from tbl_AppLoginHistory where Logout_Time is null"));
        Assert.Equal(1, Count("select count(*) from tbl_AppLoginHistory where Logout_Time = '01/12/2026 18:30:00'"));

        // Logout ended the app and closed the session, so a relaunch opens login.
        Relaunch();
        Assert.IsType<LoginActivity>(Device.Top);
    }
}
