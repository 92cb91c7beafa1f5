/*
 * Holds one SQLite connection and runs every statement and query through it, so OpenConnection
 * must succeed before any other method is called. Write methods either join fixed SQL text with
 * values whose single quotes are doubled, or bind values as named parameters. Read methods fetch a
 * single scalar as a string and convert it to a bool or an int, treating a missing or empty result
 * as false or zero. Failures are handled differently: opening shows a message box,
 * QueryScalarString hands the error text to fc.ati, ExecuteQuietly discards it, and the other
 * methods let it reach the caller.
 */
#pragma warning disable 1591

namespace Persistence
{
    using System;
    using System.Data.SQLite;
    using System.Windows.Forms;
    using ar;
    using cb;

    internal class SqliteDatabase
    {
        /// <summary>
        /// Shared by every command below; it stays null until OpenConnection creates it.
        /// </summary>
        public SQLiteConnection Connection;

        ~SqliteDatabase()
        {
        }

        public void OpenConnection()
        {
            try
            {
                this.Connection = new SQLiteConnection(gr.brh(0x73ae));
                this.Connection.Open();
            }
            catch (Exception e)
            {
                // The exception is not rethrown, so the caller carries on with a connection that
                // may be null or unopened.
                MessageBox.Show(e.Message);
            }
        }

        public void ExecuteStatement(string key, string value)
        {
            // EscapeLiteral doubles single quotes in both value and key, so a value such as it's
            // is placed in the SQL as it''s.
            string sql = gr.brh(0x73de) + EscapeLiteral(value) + gr.brh(0x7426) + EscapeLiteral(key) + gr.brh(0x14ca);
            using (SQLiteCommand command = new SQLiteCommand(this.Connection))
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        public void ExecuteInsert(string key, string first, string second, string third)
        {
            string sql = gr.brh(0x744a) + EscapeLiteral(first) + gr.brh(0x7492) + EscapeLiteral(second) + gr.brh(0x74ac) + EscapeLiteral(third) + gr.brh(0x74cc) + EscapeLiteral(key) + gr.brh(0x14ca);
            using (SQLiteCommand command = new SQLiteCommand(this.Connection))
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        public void ExecuteWithFlag(string key, string first, bool flag, string third)
        {
            // The flag is inserted as bool.ToString, meaning the text True or False, with no
            // escaping.
            string sql = gr.brh(0x744a) + EscapeLiteral(first) + gr.brh(0x7492) + flag.ToString() + gr.brh(0x74ac) + EscapeLiteral(third) + gr.brh(0x74cc) + EscapeLiteral(key) + gr.brh(0x14ca);
            using (SQLiteCommand command = new SQLiteCommand(this.Connection))
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        public void ExecuteParameterized(string key, string first, bool flag, string third)
        {
            string sql = gr.brh(0x74f8);
            using (SQLiteCommand command = new SQLiteCommand(this.Connection))
            {
                command.CommandText = sql;
                command.Parameters.AddWithValue(gr.brh(0x75ac), key);
                command.Parameters.AddWithValue(gr.brh(0x75b6), first);
                // The flag is bound as the text True or False rather than as a boolean value.
                command.Parameters.AddWithValue(gr.brh(0x158a), flag.ToString());
                command.Parameters.AddWithValue(gr.brh(0x75c2), third);
                // Any failure is passed on, so the caller can tell that the row was not written.
                command.ExecuteNonQuery();
            }
        }

        public void ExecuteQuietly(string value)
        {
            string sql = gr.brh(0x75d8);
            using (SQLiteCommand command = new SQLiteCommand(this.Connection))
            {
                command.CommandText = sql;
                command.Parameters.AddWithValue(gr.brh(0x763e), value);
                // The second parameter is bound to the integer 0.
                command.Parameters.AddWithValue(gr.brh(0x764a), 0);
                // Any error from the statement is discarded, so the caller gets no sign of whether
                // it took effect.
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
            }
        }

        public SQLiteDataReader OpenReader()
        {
            string sql = gr.brh(0x765c);
            // The returned reader stays bound to this command and connection, and the caller owns
            // it.
            SQLiteCommand command = new SQLiteCommand(this.Connection);
            command.CommandText = sql;
            SQLiteDataReader reader = command.ExecuteReader();
            return reader;
        }

        public string QueryScalarString(string key)
        {
            string sql = gr.brh(0x768e) + EscapeLiteral(key) + gr.brh(0x4a22);
            using (SQLiteCommand command = new SQLiteCommand(this.Connection))
            {
                command.CommandText = sql;
                try
                {
                    object result = command.ExecuteScalar();
                    // A null scalar, meaning no row, falls through to return null. A DBNull value
                    // is not null, so its ToString returns an empty string.
                    if (result != null)
                    {
                        return result.ToString();
                    }
                }
                catch (Exception ex)
                {
                    // After the error text is passed on, null is returned, just as it is for a
                    // missing row.
                    fc.ati(ex.ToString());
                }
            }
            return null;
        }

        public bool QueryBool(string key)
        {
            string text = this.QueryScalarString(key);
            if (text == null)
            {
                return false;
            }
            if (text.Equals(""))
            {
                return false;
            }
            // Any other text goes to bool.Parse, which accepts true or false in any letter case
            // and throws on text such as 1.
            return bool.Parse(text);
        }

        public int QueryInt(string key)
        {
            string text = this.QueryScalarString(key);
            if (text == null)
            {
                return 0;
            }
            if (text.Equals(""))
            {
                return 0;
            }
            // Only non-empty text reaches bf.fq.fr.bhe; null and empty both return 0 above.
            return bf.fq.fr.bhe(text);
        }

        private static string EscapeLiteral(string value)
        {
            // A null value stays null, and string concatenation then adds it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
