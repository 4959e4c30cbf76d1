// Stand-in for Android.Database.ICursor (Mono.Android): the rows a query returned, read one position at a time.
namespace Android.Database
{
    public interface ICursor
    {
        bool MoveToFirst();

        bool MoveToNext();

        // The index of the named column ("table.column" counts as "column"), or -1 if there is none.
        int GetColumnIndex(string columnName);

        int GetInt(int columnIndex);

        string GetString(int columnIndex);

        void Close();
    }
}
