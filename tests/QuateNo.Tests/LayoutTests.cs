/*
 * Checks that, for each typed FindViewById<T>(Resource.Id.X) lookup written in the app's source,
 * the layout really contains a view of type T. A regex pulls each lookup out of the screen's
 * source text. Each id is then resolved against a live screen started on the Device, or against a
 * freshly inflated layout. The test also asserts that no crash event was recorded along the way.
 */
using System.Text.RegularExpressions;
using Android.Views;
using AndroidStandIn;
using Xunit;

namespace QuateNo.Tests;

public class LayoutTests : AppTest
{
    static string Source(string file)
    {
        // Walks up from the test output folder until it reaches a directory holding
        // src/QuateNo.csproj, so the lookups are read from the app's own source files.
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "src", "QuateNo.csproj"))) dir = Path.GetDirectoryName(dir);
        return File.ReadAllText(Path.Combine(dir, "src", file));
    }

    // Every FindViewById<T>(Resource.Id.X) in the file finds a view of type T in the given root.
    static void AssertLooksUpResolve(string file, Func<string, View> find)
    {
        foreach (Match m in Regex.Matches(Source(file), @"FindViewById<(\w+)>\(Resource\.Id\.(\w+)\)"))
        {
            // The type name is tried under Android.Widget first, then Android.Views, so lookups
            // typed as widgets such as TextView and plain View both resolve to a runtime type.
            Type type = typeof(View).Assembly.GetType("Android.Widget." + m.Groups[1].Value) ?? typeof(View).Assembly.GetType("Android.Views." + m.Groups[1].Value);
            View view = find(m.Groups[2].Value);
            Assert.True(view != null && type.IsInstanceOfType(view), file + ": " + m.Groups[2].Value + " as " + type.Name);
        }
    }

    [Fact]
    public void EachLayoutHoldsEveryIdItsCodeLooksUp()
    {
        LogIn();
        // Each screen must be on top after Start, so its lookups run against the content view it
        // actually set. Its source file is named after the type.
        foreach (Type screen in new[] { typeof(LoginActivity), typeof(DashboardActivity), typeof(ATP1), typeof(Attendence), typeof(Farmer), typeof(Customer), typeof(FollowUp), typeof(Meeting), typeof(OfficeMeeting) })
        {
            Device.Start(screen);
            Assert.IsType(screen, Device.Top);
            AssertLooksUpResolve(screen.Name + ".cs", id => Device.Find<View>(id));
        }
        // These two layouts are not an activity's content, so they are inflated directly. Id names
        // are turned into ints by reflecting over the static fields of Resource.Id.
        foreach (var (layout, file) in new[] { (Resource.Layout.layout_Mobile, "DialogBoxActivity.cs"), (Resource.Layout.ATP_Row, "UReports/ReoprtATPAdapter.cs") })
        {
            View root = Device.Top.LayoutInflater.Inflate(layout, null);
            AssertLooksUpResolve(file, id => root.FindViewById<View>((int)typeof(Resource.Id).GetField(id).GetValue(null)));
        }
        Assert.DoesNotContain(Device.Events, e => e.StartsWith("CRASH"));
    }
}
