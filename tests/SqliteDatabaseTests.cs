/*
 * Checks SqliteDatabase on an unopened connection: reads return defaults and log to standard
 * error, a parameterized write throws, and a quiet one does not.
 */
#pragma warning disable 1591

namespace Tests
{
    using System;
    using System.IO;
    using Persistence;
    using Xunit;

    public class SqliteDatabaseTests
    {
        [Fact]
        public void ReadWithoutConnectionGivesDefaultsAndLogsTheError()
        {
            SqliteDatabase database = new SqliteDatabase();
            // Standard error is swapped for a StringWriter and restored in finally, so other tests
            // keep the real stream even if an assertion fails.
            TextWriter standardError = Console.Error;
            StringWriter log = new StringWriter();
            Console.SetError(log);
            try
            {
                Assert.Null(database.QueryScalarString("theme"));
                Assert.False(database.QueryBool("theme"));
                Assert.Equal(0, database.QueryInt("count"));
            }
            finally
            {
                Console.SetError(standardError);
            }
            // The captured text must name the method that failed.
            Assert.Contains("SqliteDatabase.QueryScalarString", log.ToString());
        }

        [Fact]
        public void FailedWriteReachesTheCallerUnlessQuiet()
        {
            SqliteDatabase database = new SqliteDatabase();
            Assert.ThrowsAny<Exception>(() => database.ExecuteParameterized("theme", "dark", true, "it's"));
            // Passes only if this call does not throw.
            database.ExecuteQuietly("theme");
        }
    }
}
