/*
 * Exercises DbOperationsSqlSCe against .sdf files in the TempDir folder. One fact builds
 * connection strings, creates a database and runs parameterized SQL on an open connection. It then
 * verifies, compacts, repairs and upgrades the file, reading a known row back from each result. A
 * theory writes synthetic headers to check how GetVersion maps the four bytes at offset 0x10 to a
 * version string, and a last fact checks that a short or missing file gives null.
 */
using System;
using System.IO;
using CyvaRia;
using Xunit;

namespace Tests
{
    public class DbOperationsTests : TempDir
    {
        /// <summary>
        /// Opens a separate connection from only the file path that SdfPath pulls out of the
        /// connection string, and returns the name of row 2. Disconnect sits in finally so the
        /// connection is closed even when the query throws.
        /// </summary>
        private static object ReadName(string connectionString)
        {
            var db = new DbOperationsSqlSCe(new SqlSCeConnParam { database = SqlSCeConnParam.SdfPath(connectionString) });
            db.Connect();
            try
            {
                return db.ExecuteScalar("SELECT name FROM people WHERE id = @p0", 2);
            }
            finally
            {
                db.Disconnect();
            }
        }

        [Fact]
        public void CreatesConnectsRunsSqlAndMaintainsTheDatabase()
        {
            string connStr = DbOperationsSqlSCe.BuildConnectionString(PathOf("data.sdf"), "secret");
            // SdfPath must recover exactly the path that BuildConnectionString put in, because
            // ReadName relies on that round trip.
            Assert.Equal(PathOf("data.sdf"), SqlSCeConnParam.SdfPath(connStr));
            Assert.True(DbOperationsSqlSCe.CreateDB(connStr));
            // A second CreateDB on the same path returns false instead of overwriting the database
            // made just before.
            Assert.False(DbOperationsSqlSCe.CreateDB(connStr));

            var db = new DbOperationsSqlSCe(connStr);
            db.Connect();
            db.Execute("CREATE TABLE people (id INTEGER, name TEXT)");
            // @p0 and @p1 are bound in order to the trailing arguments, and Execute returns the
            // affected row count.
            Assert.Equal(1, db.Execute("INSERT INTO people VALUES (@p0, @p1)", 1, "Ann"));
            // The apostrophe in "Bob's" would break SQL built by pasting text, so reading it back
            // later shows that values travel as parameters.
            Assert.Equal(1, db.Execute("INSERT INTO people VALUES (@p0, @p1)", 2, "Bob's"));
            // A null argument is stored as SQL NULL. The next line's count is therefore 2 of the 3
            // rows.
            Assert.Equal(1, db.Execute("INSERT INTO people VALUES (@p0, @p1)", 3, null));
            // COUNT(*) comes back boxed as a long, so the expected value needs the L suffix for
            // Assert.Equal to match the type.
            Assert.Equal(2L, db.ExecuteScalar("SELECT COUNT(*) FROM people WHERE name IS NOT NULL"));
            Assert.Equal(1, db.Execute("UPDATE people SET name = @p0 WHERE id = @p1", "Ann B", 1));
            Assert.Equal("Ann B", db.ExecuteScalar("SELECT name FROM people WHERE id = @p0", 1));
            db.Disconnect();

            Assert.True(DbOperationsSqlSCe.VerifyDB(connStr));
            // With one argument CompactDB works in place. The next call writes a separate copy,
            // opened later through a string built without a password.
            Assert.True(DbOperationsSqlSCe.CompactDB(connStr));
            Assert.True(DbOperationsSqlSCe.CompactDB(connStr, DbOperationsSqlSCe.BuildConnectionString(PathOf("compact.sdf"))));
            Assert.Equal("Bob's", ReadName(DbOperationsSqlSCe.BuildConnectionString(PathOf("compact.sdf"))));
            Assert.True(DbOperationsSqlSCe.RepairDB(connStr, DbOperationsSqlSCe.BuildConnectionString(PathOf("repaired.sdf"))));
            Assert.Equal("Bob's", ReadName(DbOperationsSqlSCe.BuildConnectionString(PathOf("repaired.sdf"))));
            Assert.True(DbOperationsSqlSCe.UpgradeDB(connStr, "4.0", DbOperationsSqlSCe.BuildConnectionString(PathOf("upgraded.sdf"))));
            Assert.Equal("Bob's", ReadName(DbOperationsSqlSCe.BuildConnectionString(PathOf("upgraded.sdf"))));
            // After the in-place compact and the three copies, the source file still holds the
            // inserted rows.
            Assert.Equal("Bob's", ReadName(connStr));

            // 4096 'x' characters are not a database, and VerifyDB reports this as false rather
            // than throwing.
            File.WriteAllText(PathOf("broken.sdf"), new string('x', 4096));
            Assert.False(DbOperationsSqlSCe.VerifyDB(DbOperationsSqlSCe.BuildConnectionString(PathOf("broken.sdf"))));
        }

        [Fact]
        public void CreateDBRefusesAnotherVersionThanTheEngine()
        {
            // Asking for "3.5" while the engine is another version fails without creating the
            // file. The following UpgradeDB on that absent file also returns false.
            Assert.False(DbOperationsSqlSCe.CreateDB(DbOperationsSqlSCe.BuildConnectionString(PathOf("old.sdf")), "3.5"));
            Assert.False(File.Exists(PathOf("old.sdf")));
            Assert.False(DbOperationsSqlSCe.UpgradeDB(DbOperationsSqlSCe.BuildConnectionString(PathOf("old.sdf")), "3.5"));
        }

        /// <summary>
        /// Each row pairs a header value with the version string GetVersion should report. An
        /// unrecognised header gives an empty string, which differs from the null of the next test.
        /// </summary>
        [Theory]
        [InlineData(0x73616261, "2.0")]
        [InlineData(0x2DD714, "3.0")]
        [InlineData(0x357B9D, "3.5")]
        [InlineData(0x3D0900, "4.0")]
        [InlineData(0x12345, "")]
        public void GetVersionReadsTheHeader(int header, string version)
        {
            var bytes = new byte[32];
            // The int is written in BitConverter's byte order at offset 0x10 of an otherwise
            // zeroed 32-byte file.
            BitConverter.GetBytes(header).CopyTo(bytes, 0x10);
            File.WriteAllBytes(PathOf("v.sdf"), bytes);
            Assert.Equal(version, DbOperationsSqlSCe.GetVersion(PathOf("v.sdf")));
        }

        [Fact]
        public void GetVersionOfAShortOrMissingFileIsNull()
        {
            // The four header bytes would span offsets 16 to 19, but an 18-byte file ends first,
            // so GetVersion yields null just as for a file that does not exist.
            File.WriteAllBytes(PathOf("short.sdf"), new byte[18]);
            Assert.Null(DbOperationsSqlSCe.GetVersion(PathOf("short.sdf")));
            Assert.Null(DbOperationsSqlSCe.GetVersion(PathOf("missing.sdf")));
        }
    }
}
