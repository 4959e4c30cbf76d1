/*
 * Exercises the jobs that talk to the network: master sync from login, pushing pending rows and
 * photos from the dashboard, and posting a database backup. Tests start an in-process web service
 * from ServiceStub on a loopback port, and where photos are involved, a pyftpdlib process. The app
 * finds these through the QUATENO_SERVICE_URL and QUATENO_FTP_HOST environment variables. The
 * service records each request as a line in <method>.jsonl under a per-test temp folder, which
 * Received reads back. Dispose stops both servers, clears the variables and removes the folder.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using Android.Content;
using Android.Telephony;
using AndroidStandIn;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Xunit;

namespace QuateNo.Tests;

/// <summary>The jobs that talk to the web service stand-in (in-process) and to pyftpdlib, each on a free loopback port.</summary>
public class ServerTests : AppTest, IDisposable
{
    /// <summary>
    /// A fresh Guid per test instance keeps each test's service logs, backups and FTP files apart
    /// from any other run's.
    /// </summary>
    readonly string data = Path.Combine(Path.GetTempPath(), "quateno-service-" + Guid.NewGuid().ToString("N"));
    WebApplication service;
    Process ftp;

    /// <summary>
    /// Binding port 0 lets the OS pick a free port. The listener stops at once, so the port is left
    /// with nothing listening: FTP can bind it, or it serves as an address that refuses
    /// connections.
    /// </summary>
    static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    static void ServiceAt(string url) => Environment.SetEnvironmentVariable("QUATENO_SERVICE_URL", url);

    void StartService()
    {
        service = ServiceStub.ServiceApp.Create([], data);
        // Port 0 again; after StartAsync the Urls collection holds the real bound address, which
        // is then handed to the app.
        service.Urls.Add("http://127.0.0.1:0");
        service.StartAsync().Wait();
        ServiceAt(service.Urls.First());
    }

    string StartFtp()
    {
        string dir = Directory.CreateDirectory(Path.Combine(data, "ftp")).FullName;
        int port = FreePort();
        ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"-m pyftpdlib -i 127.0.0.1 -p {port} -w -d {dir} -u Administrator -P FTP_PASSWORD") { RedirectStandardError = true });
        ftp.BeginErrorReadLine();
        // pyftpdlib starts in another process, so the test polls until a TCP connect succeeds
        // before the app may try an upload.
        Until(() => { try { using var c = new TcpClient("127.0.0.1", port); return true; } catch (SocketException) { return false; } });
        Environment.SetEnvironmentVariable("QUATENO_FTP_HOST", "127.0.0.1:" + port);
        return dir;
    }

    /// <summary>
    /// Each line is one request the service received for that method, so the array length counts
    /// the calls.
    /// </summary>
    string[] Received(string method) => File.ReadAllLines(Path.Combine(data, method + ".jsonl"));

    [Fact]
    public void LoginSyncDownloadsMastersForOfflineLogin()
    {
        StartService();
        Device.Start(typeof(LoginActivity));
        // Sync asks for permission first, hence "allow". The later login uses a user who was never
        // added locally, so it can only succeed from the downloaded masters, which also set person
        // id 12.
        Run("tap btnSync", "allow");
        Assert.True(Saw("TOAST: Offline Access Enabled!!"));
        Device.Wait();
        Run("type txtUserName sneha", "type txtPassword sneha123", "tap btnLogin");
        Until(() => Device.Top is DashboardActivity);
        Assert.Equal(12, ((GlobalApp)Device.Application).Person_Id);
        // Picking state 2 fills the district spinner, so the screen dump shows states, districts
        // and a third master list, all from the sync.
        Run("tap btnFarmer", "pick spinner_State 2");
        string farmer = Device.Screen();
        Assert.Contains("1=Gujarat | 2=Maharashtra", farmer);
        Assert.Contains("1=Nashik | 2=Pune", farmer);
        Assert.Contains("1=Marginal | 2=Small | 3=Large", farmer);
    }

    [Fact]
    public void LoginSyncWithoutNetworkOrService()
    {
        // The freed port has no listener. The first sync fails on the network check, the second
        // reaches no service, and neither stores a person row.
        ServiceAt("http://127.0.0.1:" + FreePort() + "/");
        Device.Start(typeof(LoginActivity));
        Run("network off", "tap btnSync", "allow");
        Assert.True(Saw("TOAST: Please Switch On Your Data Connection!!"));
        Run("network on", "tap btnSync");
        Assert.True(Saw("TOAST: Unable To Retrive Data From Server!!"));
        Assert.Equal(0, Count("select count(*) from Tbl_Person_Login"));
    }

    [Fact]
    public void DashboardSyncSendsEveryPendingRowUploadsThePhotoAndMarksRowsSynced()
    {
        StartService();
        string ftpDir = StartFtp();
        LogIn();
        string photo = Path.Combine(DeviceDir, "leaf.jpg");
        File.WriteAllBytes(photo, [1, 2, 3, 4, 5]);
        DbHelper db = Db;
        // Two ATP rows produce the "1 of 2" and "2 of 2" progress toasts. The first farmer has a
        // real local photo to upload plus a second image name with no file behind it; the second
        // farmer has neither.
        db.Save_TBL_ATO(new ATPDTO { ATP_Date = "14/12/2026", Call_Points = "Pune" });
        db.Save_TBL_ATO(new ATPDTO { ATP_Date = "15/12/2026", Call_Points = "Nashik" });
        db.Save_Tbl_Farmer(new CreateFormerDTO { Farmer_Name = "Ramesh", Mobile_No = "9822000001", DistrictId = 11, Image_Name1 = photo, Image_Name2 = "leaf2.jpg", Land_Owned_In_Acres = 2.5m });
        db.Save_Tbl_Farmer(new CreateFormerDTO { Farmer_Name = "Sunil", Mobile_No = "9822000002", DistrictId = 12 });
        db.Save_Agro_Customer(new AgroCustomerDTO { Firm_Name = "Krishi Kendra", DistrictId = 12 });
        db.Sve_Meetings(new MeetingsDTO { M_Meeting_Type_Id = 1, Meeting_Location = "Hadapsar" });
        db.Sve_M_Office_Work(new OfficeWorkDTO { Work_Date = "14/12/2026", Detail_Of_Work_Done = "Report" });
        db.Sve_EMployee_Attandance(new EmployeeAttendanceDTO { Employee_ID = 11, Attendance_Status = 1 });
        db.Sve_Farmer_Demo_Follow_Up(new FollowUpDTO { Tbl_Farmer_Id = 1, Final_Comments = "Good" });

        Run("tap btnsync");
        Assert.True(Saw("TOAST: All Data Sync To Server Successfully!!"));
        Assert.True(Saw("TOAST: ATP Details Synced Done 1 of 2") && Saw("TOAST: ATP Details Synced Done 2 of 2"));
        // For each table, the service received exactly one request per saved row, and that many
        // rows are now flagged is_Synced = 1 with their date column set. Login history uses
        // Sync_Date instead of Synced_On, and its one row comes from LogIn.
        foreach ((string table, string method, string date, int rows) in new[] {
            ("TBL_ATP", "SaveATP", "Synced_On", 2), ("Tbl_Farmer", "SaveFormerDetail", "Synced_On", 2),
            ("Tbl_Agro_Customer", "SaveAgroCustomer", "Synced_On", 1), ("Tbl_Meetings", "SaveMeetings", "Synced_On", 1),
            ("M_Office_Work", "SaveOfficeWork", "Synced_On", 1), ("Tbl_EMployee_Attandance", "SaveEmployeeAttendance", "Synced_On", 1),
            ("Tbl_Farmer_Demo_Follow_Up", "InsertFarmerDemoFollowUp", "Synced_On", 1), ("tbl_AppLoginHistory", "App_Login_History", "Sync_Date", 1) })
        {
            Assert.Equal(rows, Received(method).Length);
            Assert.Equal(rows, Count($"select count(*) from {table} where is_Synced = 1 and {date} is not null"));
        }
        JsonNode farmer = JsonNode.Parse(Received("SaveFormerDetail")[0]);
        // Image_Name1 is sent as the name under which the photo's bytes landed in the FTP folder,
        // while Image_Name2 passes through unchanged and the decimal acreage survives the round
        // trip.
        Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, File.ReadAllBytes(Path.Combine(ftpDir, (string)farmer["Image_Name1"])));
        Assert.Equal("leaf2.jpg", (string)farmer["Image_Name2"]);
        Assert.Equal(2.5m, (decimal)farmer["Land_Owned_In_Acres"]);
    }

    [Fact]
    public void DashboardSyncKeepsAFarmerWhosePhotoCouldNotBeUploaded()
    {
        StartService();
        // The FTP host points at a port with no server, so the photo upload fails. The farmer must
        // then be neither posted nor marked synced.
        Environment.SetEnvironmentVariable("QUATENO_FTP_HOST", "127.0.0.1:" + FreePort());
        LogIn();
        string photo = Path.Combine(DeviceDir, "leaf.jpg");
        File.WriteAllBytes(photo, [1, 2, 3]);
        Db.Save_Tbl_Farmer(new CreateFormerDTO { Farmer_Name = "Ramesh", Mobile_No = "9822000001", DistrictId = 11, Image_Name1 = photo });
        Run("tap btnsync");
        Assert.True(Saw("TOAST: Unable To Sync Farmer Details To Server!!"));
        Assert.False(File.Exists(Path.Combine(data, "SaveFormerDetail.jsonl")));
        Assert.Equal(0, Count("select count(*) from Tbl_Farmer where is_Synced = 1"));
    }

    [Fact]
    public void CalculatorPostsTheDatabaseUnderTheDeviceId()
    {
        StartService();
        LogIn();
        Run("tap btnCalculator");
        Assert.True(Saw("TOAST: Backup posted To Server Successfully!"));
        string deviceId = ((TelephonyManager)Device.Application.GetSystemService(Context.TelephonyService)).DeviceId;
        // The backup is stored under the telephony DeviceId and must equal, byte for byte, the
        // file db_Bkup produces.
        Assert.Equal(File.ReadAllBytes(Db.db_Bkup()), File.ReadAllBytes(Path.Combine(data, "backup", deviceId + ".db")));
    }

    [Fact]
    public void CalculatorShowsTheErrorWhenTheServiceIsDownOrRefusesTheBackup()
    {
        LogIn();
        ServiceAt("http://127.0.0.1:" + FreePort() + "/");
        Run("tap btnCalculator");
        Assert.True(Saw("HUD error: Unable to Post Backup To Server!!!"));
        // A second service answers save_db_Bkup with a -1 result. A reachable service that refuses
        // the backup must give the same HUD error as an unreachable one, hence two of them.
        service = WebApplication.Create();
        service.Urls.Add("http://127.0.0.1:0");
        service.MapPost("/save_db_Bkup", () => Results.Text("{\"save_db_BkupResult\":-1,\"save_db_BkupResultSpecified\":true}", "application/json"));
        service.StartAsync().Wait();
        ServiceAt(service.Urls.First());
        Run("wait", "tap btnCalculator");
        Until(() => Device.Events.Count(e => e == "HUD error: Unable to Post Backup To Server!!!") == 2);
        Assert.Equal(2, Device.Events.Count(e => e == "HUD error: Unable to Post Backup To Server!!!"));
        Assert.DoesNotContain("TOAST: Backup posted To Server Successfully!", Device.Events);
    }

    [Fact]
    public void DashboardWithoutNetworkOrPendingRows()
    {
        StartService();
        LogIn();
        // With the network off neither job reaches the service, so no backup folder is created.
        Run("network off", "tap btnsync", "tap btnCalculator");
        Assert.True(Saw("HUD error: Please Switch On Your Data Connection !!!"));
        Assert.True(Saw("HUD error: Unable to Post Backup To Server!!!"));
        Assert.False(Directory.Exists(Path.Combine(data, "backup")));
        Run("network on", "tap btnsync");
        Assert.True(Saw("TOAST: All Data Sync To Server Successfully!!"));
        // With nothing pending, each of these seven parts reports its own empty toast, while the
        // overall sync still reports success.
        foreach (string part in new[] { "ATP Details", "Farmer Details", "Customer Details", "Meeting Details", "Office Work Details", "Employee Attandance", "Farmer Demo Follow Up Details" })
            Assert.Contains("TOAST: No Data In " + part + "!!", Device.Events);
    }

    void IDisposable.Dispose()
    {
        // Runs the inherited AppTest cleanup first, then stops the servers and clears the
        // environment that later tests would otherwise inherit.
        Dispose();
        service?.StopAsync().Wait();
        ftp?.Kill();
        ftp?.WaitForExit();
        ServiceAt(null);
        Environment.SetEnvironmentVariable("QUATENO_FTP_HOST", null);
        // An IOException from deleting the folder, such as a file still held open, is ignored.
        try { Directory.Delete(data, true); } catch (IOException) { }
    }
}
