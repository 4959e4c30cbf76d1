// Stand-in for Android.Database.Sqlite.SQLiteOpenHelper (Mono.Android): opens the app's database file under the device's
// databases/ folder and creates or upgrades it by its PRAGMA user_version.
using Android.Content;
using AndroidStandIn;
using Microsoft.Data.Sqlite;

namespace Android.Database.Sqlite
{
    public abstract class SQLiteOpenHelper : Java.Lang.Object
    {
        readonly string name;
        readonly int version;
        SQLiteDatabase database;

        protected SQLiteOpenHelper(Context context, string name, SQLiteDatabase.ICursorFactory factory, int version)
        {
            this.name = name;
            this.version = version;
        }

        public abstract void OnCreate(SQLiteDatabase db);

        public abstract void OnUpgrade(SQLiteDatabase db, int oldVersion, int newVersion);

        // Both give the same open database, as on Android when it can be written.
        public SQLiteDatabase ReadableDatabase => WritableDatabase;

        public SQLiteDatabase WritableDatabase
        {
            get
            {
                lock (this)
                {
                    if (database == null) database = Open();
                    return database;
                }
            }
        }

        // Opens the file; at version 0 runs OnCreate, at an older one OnUpgrade, then records the helper's version,
        // all in one transaction. Nothing is kept if that fails, so the next access tries again.
        SQLiteDatabase Open()
        {
            string dir = System.IO.Path.Combine(Device.Dir, "databases");
            System.IO.Directory.CreateDirectory(dir);
            var db = new SQLiteDatabase(System.IO.Path.Combine(dir, name));
            int current = db.Version;
            if (current == version) return db;
            if (current > version) throw new SqliteException("Can't downgrade database from version " + current + " to " + version, 1);
            db.ExecSQL("BEGIN IMMEDIATE");
            try
            {
                if (current == 0) OnCreate(db);
                else OnUpgrade(db, current, version);
                db.Version = version;
                db.ExecSQL("COMMIT");
            }
            catch
            {
                db.ExecSQL("ROLLBACK");
                throw;
            }
            return db;
        }
    }
}
