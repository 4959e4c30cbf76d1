/*
 * Customer report screen: ReportListActivity queries Get_CustomerDetails and shows eight columns
 * per row, from firm name to is_Synced, in the order of Columns.
 */
using Android.App;
using Android.Database;

namespace QuateNo.UReports
{
    /// <summary>
    /// Lists the saved agro customers.
    /// </summary>
    [Activity(Label = "Customer Report")]
    public class ReportCustomer : ReportListActivity
    {
        protected override string[] Columns => new[] { "Firm_Name", "Mobile_No", "Contact_Person_Name", "State", "District", "Village", "Taluka", "is_Synced" };

        protected override ICursor Query(DbHelper db) => db.Get_CustomerDetails();
    }
}
