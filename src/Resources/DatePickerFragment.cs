using System;
using Android.App;
using Android.OS;

namespace QuateNo.Resources
{
    /// <summary>
    /// Shows a date picker set to today; the chosen date is handed to the action given to NewInstance.
    /// </summary>
    public class DatePickerFragment : DialogFragment
    {
        public static readonly string TAG = "X:" + typeof(DatePickerFragment).Name.ToUpper();

        Action<DateTime> _dateSelectedHandler = delegate { };

        public static DatePickerFragment NewInstance(Action<DateTime> onDateSelected)
        {
            DatePickerFragment frag = new DatePickerFragment();
            frag._dateSelectedHandler = onDateSelected;
            return frag;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            DateTime currently = DateTime.Now;
            return new DatePickerDialog(Activity, OnDateSet, currently.Year, currently.Month - 1, currently.Day);
        }

        void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            _dateSelectedHandler(e.Date);
        }
    }
}
