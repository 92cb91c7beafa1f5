/*
 * Prints, for each command-line argument, the value stored under that key in a SqliteDatabase,
 * read as text, as bool and as int.
 */
#pragma warning disable 1591

namespace Example
{
    using System;
    using Persistence;

    internal class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            SqliteDatabase database = new SqliteDatabase();
            // Queries without an open connection return defaults.
            database.OpenConnection();
            foreach (string key in args)
            {
                Console.WriteLine("{0}: text '{1}', bool {2}, int {3}", key, database.QueryScalarString(key), database.QueryBool(key), database.QueryInt(key));
            }
        }
    }
}
