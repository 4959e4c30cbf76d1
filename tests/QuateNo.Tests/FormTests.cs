using Android.Locations;
using AndroidStandIn;
using Xunit;

namespace QuateNo.Tests;

public class FormTests : AppTest
{
    /// <summary>
    /// Each entry is both the suffix of a master table, M_Follow_Up_&lt;entry&gt;, and that table's
    /// name column; the follow-up row keeps the choice in M_Follow_Up_&lt;entry&gt;_Id. The
    /// spellings must match the schema as they stand.
    /// </summary>
    static readonly string[] Ratings = { "Germination", "Vegetative", "Flowering_And_Fruiting", "Yield_Increase", "Root_Growth", "Irrigation", "Pesticide", "Labor", "Stem_Girth", "Qualtity_And_Tast" };
    static readonly string[] RatingSpinners = { "GerminationDenoFollowUp", "DemoVegetative", "Flowring", "YieldIncrease", "RootGrowth", "Irrigation", "Pesticide", "Labor", "StemGirth", "QualityTaste" };

    // One active row of a master table, through its DbHelper.insert_<table>_For_Offile_Access.
    static void Master(string table, string name, int id, string value) =>
        Assert.True((bool)typeof(DbHelper).GetMethod("insert_" + table + "_For_Offile_Access").Invoke(Db, new object[] {
            Table(table + "_Id," + name + ",Is_Active,Comments,Modified_Date", new object[] { id, value, "True", "", "" }) }));

    /// <summary>
    /// One state, Maharashtra (id 1, level 2), and its districts Pune (11) and Nashik (12), both
    /// level 3 with parent 1. The form tests pick these by list position and check these ids in the
    /// saved rows.
    /// </summary>
    static void States() => Assert.True(Db.insert_M_Jurisdiction_For_Offile_Access(Table("M_Jurisdiction_Id,M_Level_Id,Jurisdiction_Name_Eng,Parent_Jurisdiction_Id",
        new object[] { 1, 2, "Maharashtra", 0 }, new object[] { 11, 3, "Pune", 1 }, new object[] { 12, 3, "Nashik", 1 })));

    // Saves the open form and checks the dashboard it returns to shows the success HUD.
    static void Save(string button, string message)
    {
        Run("tap " + button);
        // Until never fails, so a form that stays open fails here only at the HUD check, after
        // both 15 s waits.
        Until(() => Device.Top is DashboardActivity);
        Assert.True(Saw("HUD success: " + message));
    }

    /// <summary>
    /// Taps a dashboard button, then the form's list button, and returns the screen text; the
    /// caller must be on the dashboard.
    /// </summary>
    static string Report(string form, string view)
    {
        Run("tap " + form, "tap " + view);
        return Device.Screen();
    }

    [Fact]
    public void AtpSavesOfflineAndReportShowsSynced()
    {
        LogIn();
        // Call points and distributor alone do not pass validation, so nothing is saved; the toast
        // text, spelling included, must match exactly.
        Run("tap btnATP", "type txt_CallPoints 5", "type txt_Distributor 2", "tap btnNext");
        Assert.True(Saw("TOAST: Please entre owner details!!"));
        // The date command answers the picker that the txtViewDate tap opens; chkDeviation makes
        // the plan deviational, which is stored with the typed reason.
        Run("tap txtViewDate", "date 2024-03-15", "tap chkDeviation", "type txt_DeviationalComment rain");
        Save("btnNext", "ATP Details Saved Successfully Offline!!!");
        // Saving closes the form, which must remove its listener from LocationManager's static
        // registry; every form test checks this for its own activity class.
        Assert.DoesNotContain(LocationManager.Registered, listener => listener is ATP1);
        // The picked 2024-03-15 is stored as '15/03/2024'; Created_By 11 is the person LogIn
        // seeds, and is_Synced 0 marks an offline save.
        Assert.Equal(1, Count("select count(*) from TBL_ATP where ATP_Date = '15/03/2024' and Call_Points = '5' and Atp_Type = 'Deviational' and Reason_For_Deviation = 'rain' and Created_By = 11 and is_Synced = 0"));
        // Report row [0] shows the unsynced row as No; after the direct update, reopening the list
        // (back to the form, then btnView) shows Yes.
        Assert.Contains("[0] 15/03/2024 | 5 | 2 |  |  |  | No", Report("btnATP", "btnView"));
        Db.WritableDatabase.ExecSQL("update TBL_ATP set is_Synced = 1");
        Run("back", "tap btnView");
        Assert.Contains("[0] 15/03/2024 | 5 | 2 |  |  |  | Yes", Device.Screen());
    }

    [Fact]
    public void FarmerSavesChosenIdsAndPhotoAndRefusesKnownMobile()
    {
        States();
        Master("M_Farmer_Type", "Farmer_Type", 4, "Small");
        Master("M_Irrigation_Type", "Irrigation_Type", 5, "Drip");
        Master("M_Crop", "Crop_Name", 6, "Cotton");
        string photo = Path.Combine(DeviceDir, "leaf.jpg");
        // Four bytes of content, so the form later shows "[image 4 bytes]" for the picked photo.
        File.WriteAllText(photo, "jpeg");
        LogIn();
        Run("tap btnFarmer");
        // Spinners fill after the form opens, so the test waits for the crop name before picking.
        Until(() => Device.Screen().Contains("Cotton"));
        // With taluka and visit type still unset, Save stops at the validation toast.
        Run("pick spinner_State 1", "pick spinner_District 2", "pick spinner_FarmerType 1", "pick spinner_IrrigationType 1", "pick spinner_SelectCrop 1",
            "type Txt_Name Ramesh", "type Txt_Mobile 9876500001", "type Txt_Village Wagholi", "tap btnSave");
        Assert.True(Saw("TOAST: Please entre owner details!!"));
        // radDemoDome shows the camera button and radOnlyVisit hides it; switching back to demo
        // shows that the photo is still attached.
        Run("type Txt_Taluka Haveli", "tap radDemoDome", "tap btncamera", "photo " + photo, "tap radOnlyVisit");
        Assert.DoesNotContain("btncamera", Device.Screen());
        Run("tap radDemoDome");
        Assert.Contains("[image 4 bytes]", Device.Screen());
        // A non-numeric land value is refused: the toast is still the last event, so nothing else,
        // such as a HUD, was reported.
        Run("type Txt_LandOwned 2 acres", "tap btnSave");
        Assert.Equal("TOAST: Please entre owner details!!", Device.Events.Last());
        Run("type Txt_LandOwned 2");
        Save("btnSave", "Farmer Details Saved Successfully Offline!!!");
        Assert.DoesNotContain(LocationManager.Registered, listener => listener is Farmer);
        // The photo is copied to sdcard/Pictures/GPS in the device folder; Single requires exactly
        // one file there, and its content must equal the original's.
        string shot = Directory.GetFiles(Path.Combine(DeviceDir, "sdcard", "Pictures", "GPS")).Single();
        Assert.Equal("jpeg", File.ReadAllText(shot));
        // Image_Name1 holds the full path of that copy, bound to the ? placeholder; 11 is Pune,
        // and 4, 5 and 6 are the seeded master ids.
        Assert.Equal(1, Count("select count(*) from Tbl_Farmer where Farmer_Name = 'Ramesh' and M_Jurisdiction_App_Id = 11 and M_Farmer_Type_Id = 4 and M_Irrigation_Type_Id = 5 and M_Crop_Id = 6 and Image_Name1 = ?", shot));
        Assert.Contains("[0] Ramesh | 9876500001 | Maharashtra | Pune | Wagholi | Haveli | 0", Report("btnFarmer", "btnView"));
        // Typing a known mobile number is enough to raise the duplicate error, with no Save tap,
        // and the field is then cleared.
        Run("back", "type Txt_Mobile 9876500001");
        Assert.True(Saw("HUD error: Mobile Number already exists!!!!"));
        Assert.Equal("", Device.Find<Android.Widget.EditText>("Txt_Mobile").Text);
        // With the database's user_version changed, Save_Tbl_Farmer is expected to return false
        // rather than throw.
        Db.WritableDatabase.ExecSQL("PRAGMA user_version = 99");
        Assert.False(Db.Save_Tbl_Farmer(new CreateFormerDTO { Farmer_Name = "Sunil", Mobile_No = "9876500002" }));
    }

    [Fact]
    public void CustomerNeedsDistrictSavesAndRefusesKnownMobile()
    {
        States();
        LogIn();
        // A state is picked but no district, so Save stops at the toast.
        Run("tap btnAgro", "type Customer_txt_FirmName Shree Krishi", "type Customer_txt_Mobile 9822000011", "type Customer_txt_Taluka Haveli",
            "type Customer_txt_Panchayat Lonikand", "tap Customer_txt_MeetingDate", "date 2024-03-18", "type Customer_txt_Name Suresh", "pick Customer_spinner_State 1", "tap btn_Save");
        Assert.True(Saw("TOAST: Please entre owner details!!"));
        // An order of 2.5 is refused like the land value above; typing 2 then passes.
        Run("pick Customer_spinner_District 1", "type Customer_txt_Order 2.5", "tap btn_Save");
        Assert.Equal("TOAST: Please entre owner details!!", Device.Events.Last());
        Run("type Customer_txt_Order 2");
        Save("btn_Save", "Customer Details Saved Successfully Offline!!!!");
        Assert.DoesNotContain(LocationManager.Registered, listener => listener is Customer);
        // District row 1 on this form gives Nashik (12), while the farmer form needed row 2 for
        // Pune (11).
        Assert.Equal(1, Count("select count(*) from Tbl_Agro_Customer where Firm_Name = 'Shree Krishi' and M_Jurisdiction_App_Id = 12 and Meeting_Date = '18/03/2024' and Contact_Person_Name = 'Suresh'"));
        Assert.Contains("[0] Shree Krishi | 9822000011 | Suresh | Maharashtra | Nashik | Lonikand | Haveli | 0", Report("btnAgro", "btn_View"));
        Run("back", "type Customer_txt_Mobile 9822000011");
        Assert.True(Saw("HUD error: Mobile Number already exists!!!!"));
    }

    // A district picked under one state is not kept for another; saving also works with GPS and network off.
    [Fact]
    public void FarmerAndCustomerDropDistrictOfOldState()
    {
        States();
        // Punjab (id 3) is a second state with no districts under it, so picking state 2 leaves no
        // district to choose.
        Assert.True(Db.insert_M_Jurisdiction_For_Offile_Access(Table("M_Jurisdiction_Id,M_Level_Id,Jurisdiction_Name_Eng,Parent_Jurisdiction_Id", new object[] { 3, 2, "Punjab", 0 })));
        LogIn();
        Run("gps off", "network off", "tap btnFarmer");
        Until(() => Device.Screen().Contains("Punjab"));
        Run("pick spinner_State 1", "pick spinner_District 2", "pick spinner_State 2",
            "type Txt_Name Ramesh", "type Txt_Mobile 9876500001", "type Txt_Village Wagholi", "type Txt_Taluka Haveli", "tap radOnlyVisit");
        Save("btnSave", "Farmer Details Saved Successfully Offline!!!");
        // The farmer form saves without a district, storing 0 rather than Pune's 11 from the old
        // state.
        Assert.Equal(1, Count("select count(*) from Tbl_Farmer where Farmer_Name = 'Ramesh' and M_Jurisdiction_App_Id = 0"));
        Run("press Cancel", "tap btnAgro", "type Customer_txt_FirmName Shree Krishi", "type Customer_txt_Mobile 9822000011", "type Customer_txt_Taluka Haveli",
            "type Customer_txt_Panchayat Lonikand", "tap Customer_txt_MeetingDate", "date 2024-03-18", "type Customer_txt_Name Suresh",
            "pick Customer_spinner_State 1", "pick Customer_spinner_District 1", "pick Customer_spinner_State 2", "tap btn_Save");
        // The customer form refuses to save once its district was dropped; re-picking Maharashtra
        // and district 1 lets it save with Nashik (12).
        Assert.True(Saw("TOAST: Please entre owner details!!"));
        Run("pick Customer_spinner_State 1", "pick Customer_spinner_District 1");
        Save("btn_Save", "Customer Details Saved Successfully Offline!!!!");
        Assert.Equal(1, Count("select count(*) from Tbl_Agro_Customer where Firm_Name = 'Shree Krishi' and M_Jurisdiction_App_Id = 12"));
    }

    // Server save mode with the service down: each form shows its service error instead of ending the app.
    [Fact]
    public void FormsShowServiceErrorWhenServiceIsDown()
    {
        // The variable is restored in finally so that later tests see the original service URL,
        // null included.
        string url = Environment.GetEnvironmentVariable("QUATENO_SERVICE_URL");
        // Port 1 on the loopback address, where the test expects no listener.
        Environment.SetEnvironmentVariable("QUATENO_SERVICE_URL", "http://127.0.0.1:1/");
        try
        {
            States();
            LogIn();
            ((GlobalApp)Device.Application).dataSaveModeOnServer = true;
            // ATP, farmer and customer are each filled and saved; back returns to the dashboard
            // after the first two, so the customer form stays open.
            Run("tap btnATP", "type txt_CallPoints 5", "tap chkPlanned", "tap btnNext", "back",
                "tap btnFarmer", "type Txt_Name Ramesh", "type Txt_Mobile 9876500001", "type Txt_Village Wagholi", "type Txt_Taluka Haveli", "tap radOnlyVisit", "tap btnSave", "back",
                "tap btnAgro", "type Customer_txt_FirmName Shree Krishi", "type Customer_txt_Mobile 9822000011", "type Customer_txt_Taluka Haveli",
                "type Customer_txt_Panchayat Lonikand", "tap Customer_txt_MeetingDate", "date 2024-03-18", "type Customer_txt_Name Suresh",
                "pick Customer_spinner_State 1", "pick Customer_spinner_District 1", "tap btn_Save");
            // Exactly one service error per form, and Customer still on top shows that the app
            // kept running.
            Assert.Equal(3, Device.Events.Count(e => e == "HUD error: Unable To Communicate With Service...!!!"));
            Assert.True(Device.Top is Customer);
        }
        finally
        {
            Environment.SetEnvironmentVariable("QUATENO_SERVICE_URL", url);
        }
    }

    [Fact]
    public void FollowUpFindsLocalFarmerAndSavesTenRatings()
    {
        States();
        // One row per rating table, with id i + 1 and name r<i>, so picking row 1 on each spinner
        // should store ids 1 through 10.
        for (int i = 0; i < Ratings.Length; i++) Master("M_Follow_Up_" + Ratings[i], Ratings[i], i + 1, "r" + i);
        // Seeded straight through DbHelper, this farmer becomes Tbl_Farmer_Id 1, and its
        // DistrictId 11 shows as Pune on the form.
        Assert.True(Db.Save_Tbl_Farmer(new CreateFormerDTO { Farmer_Name = "Ramesh", Mobile_No = "9876500001", DistrictId = 11, Village = "Wagholi", taluka = "Haveli" }));
        LogIn();
        Run("tap btnFollowUp");
        // The mobile number dialog opens with the form; back closes it so that Save can be tried
        // with no number.
        Until(() => Device.Find<Android.Views.View>("btnSubmitDialog") != null);
        Run("back", "tap btn_Save");
        Assert.True(Saw("TOAST: Please Entre Mobile Number!!"));
        // Submitting the reopened dialog with no number leaves it open.
        Run("tap Btn_Mobile", "tap btnSubmitDialog");
        Assert.NotNull(Device.Find<Android.Views.View>("btnSubmitDialog"));
        Run("type txt_Mobile 9876500001", "tap btnSubmitDialog");
        Until(() => Device.Screen().Contains("Ramesh"));
        Assert.Contains("txt_District EditText: \"Pune\" (disabled)", Device.Screen());
        foreach (string spinner in RatingSpinners) Run("pick spinner_" + spinner + " 1");
        Save("btn_Save", "Demo Follow Up Details Saved Successfully Offline!!!!");
        // Builds, for example, M_Follow_Up_Germination_Id = 1 and ... and
        // M_Follow_Up_Qualtity_And_Tast_Id = 10.
        Assert.Equal(1, Count("select count(*) from Tbl_Farmer_Demo_Follow_Up where Tbl_Farmer_Id = 1 and "
            + string.Join(" and ", Ratings.Select((r, i) => "M_Follow_Up_" + r + "_Id = " + (i + 1)))));
        Assert.DoesNotContain(LocationManager.Registered, listener => listener is FollowUp);
    }

    [Fact]
    public void MeetingNeedsTypeAndDate()
    {
        Master("M_Meeting_Type", "Meeting_Type", 3, "Field Day");
        LogIn();
        Run("tap btnMeeting");
        Until(() => Device.Screen().Contains("Field Day"));
        // Validation runs in order: meeting type first, then date.
        Run("tap btn_Save");
        Assert.True(Saw("TOAST: Please Select Meeting Type !!!!"));
        Run("pick spinner_TypeMeeting 1", "tap btn_Save");
        Assert.True(Saw("TOAST: Please Select Date !!!!"));
        Run("tap change_date_button", "date 2024-04-05", "type txt_LocationMeeting Hadapsar", "type txt_Delears 3", "type txt_NumberFarmer 40");
        Save("btn_Save", "Meeting Details Saved Successfully Offline!!!!");
        Assert.DoesNotContain(LocationManager.Registered, listener => listener is Meeting);
        Assert.Equal(1, Count("select count(*) from Tbl_Meetings where M_Meeting_Type_Id = 3 and Meeting_Date = '05/04/2024' and Number_Of_Farmers = 40"));
        Assert.Contains("[0] 05/04/2024 | Hadapsar | 3 | 40 | 0", Report("btnMeeting", "btn_View"));
    }

    [Fact]
    public void OfficeWorkNeedsDateAndStatus()
    {
        LogIn();
        Run("tap btnOfficeWork", "tap btn_Save");
        Assert.True(Saw("TOAST: Please Select Date!!"));
        // Date comes before status: the status toast shows only once a date is picked.
        Run("tap txtViewDate", "date 2024-04-08", "tap btn_Save");
        Assert.True(Saw("TOAST: Please Enter Status of Work!!"));
        Run("type txt_SatusOfWork Stock report");
        Save("btn_Save", "Office Work Details Saved Successfully Offline!!!!");
        Assert.DoesNotContain(LocationManager.Registered, listener => listener is OfficeMeeting);
        Assert.Equal(1, Count("select count(*) from M_Office_Work where Work_Date = '08/04/2024' and Detail_Of_Work_Done = 'Stock report' and Created_By = 11"));
        Assert.Contains("[0] 08/04/2024 | Stock report | 0", Report("btnOfficeWork", "btn_View"));
    }

    [Fact]
    public void AttendanceNeedsChoiceAndSavesOneOrZero()
    {
        LogIn();
        Run("tap btnAttendence", "tap btn_Save");
        Assert.True(Saw("TOAST: Please Select Attendence!!!"));
        // Present is stored as '1' and Absent as '0', with ids 1 and 2 in save order.
        Run("tap radio_Present");
        Save("btn_Save", "Attendence Marked Successfully Offline!!");
        Assert.DoesNotContain(LocationManager.Registered, listener => listener is Attendence);
        // The second save is waited for only by the return to the dashboard; its HUD is not
        // checked.
        Run("tap btnAttendence", "tap radio_Absent", "tap btn_Save");
        Until(() => Device.Top is DashboardActivity);
        Assert.Equal(1, Count("select count(*) from Tbl_EMployee_Attandance where Tbl_EMployee_Attandance_ID = 1 and Attendance_Status = '1' and Employee_ID = 11"));
        Assert.Equal(1, Count("select count(*) from Tbl_EMployee_Attandance where Tbl_EMployee_Attandance_ID = 2 and Attendance_Status = '0'"));
        // Attendance carries today's date as yyyy-MM-dd, unlike the dd/MM/yyyy dates of the other
        // forms; row [1] is the Absent entry.
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        Assert.Contains("[1] " + today + " | 0 | 0", Report("btnAttendence", "btn_View"));
    }

    [Fact]
    public void AtpFollowUpMeetingOfficeWorkAndAttendanceSaveWithGpsAndNetworkOff()
    {
        States();
        Master("M_Meeting_Type", "Meeting_Type", 3, "Field Day");
        Assert.True(Db.Save_Tbl_Farmer(new CreateFormerDTO { Farmer_Name = "Ramesh", Mobile_No = "9876500001", DistrictId = 11, Village = "Wagholi", taluka = "Haveli" }));
        // Set after the constructor's reset and before LogIn, so the app runs with both off from
        // the start.
        Device.GpsOn = false;
        Device.NetworkOn = false;
        LogIn();
        // The forms are saved with few fields: ATP with call points and planned only, follow-up
        // with no ratings, meeting with no place or counts.
        Run("press Cancel", "tap btnATP", "type txt_CallPoints 5", "tap chkPlanned");
        Save("btnNext", "ATP Details Saved Successfully Offline!!!");
        Run("press Cancel", "tap btnFollowUp");
        Until(() => Device.Find<Android.Views.View>("btnSubmitDialog") != null);
        Run("type txt_Mobile 9876500001", "tap btnSubmitDialog");
        Until(() => Device.Screen().Contains("Ramesh"));
        Save("btn_Save", "Demo Follow Up Details Saved Successfully Offline!!!!");
        Run("press Cancel", "tap btnMeeting");
        Until(() => Device.Screen().Contains("Field Day"));
        Run("pick spinner_TypeMeeting 1", "tap change_date_button", "date 2024-04-05");
        Save("btn_Save", "Meeting Details Saved Successfully Offline!!!!");
        Run("press Cancel", "tap btnOfficeWork", "tap txtViewDate", "date 2024-04-08", "type txt_SatusOfWork Stock report");
        Save("btn_Save", "Office Work Details Saved Successfully Offline!!!!");
        Run("press Cancel", "tap btnAttendence", "tap radio_Present");
        Save("btn_Save", "Attendence Marked Successfully Offline!!");
    }
}
