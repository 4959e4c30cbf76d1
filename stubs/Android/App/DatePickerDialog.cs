// Stand-in for Android's Android.App.DatePickerDialog (Mono.Android): picks a date (months 0-based, as Android); OK hands it to the listener.
using System;
using Android.Content;

namespace Android.App
{
    public class DatePickerDialog : AlertDialog
    {
        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            Date = new DateTime(year, monthOfYear + 1, dayOfMonth);
            SetButton("OK", (s, e) => callBack?.Invoke(this, new DateSetEventArgs(Date.Year, Date.Month - 1, Date.Day)));
            SetButton2("Cancel", null);
        }

        internal DateTime Date { get; private set; }

        // The user sets the picker to a date and presses OK.
        internal void Pick(DateTime date)
        {
            Date = date;
            Press(Positive);
        }

        public class DateSetEventArgs : EventArgs
        {
            readonly int year, monthOfYear, dayOfMonth;

            public DateSetEventArgs(int year, int monthOfYear, int dayOfMonth)
            {
                this.year = year;
                this.monthOfYear = monthOfYear;
                this.dayOfMonth = dayOfMonth;
            }

            public DateTime Date => new DateTime(year, monthOfYear + 1, dayOfMonth);
        }
    }
}
