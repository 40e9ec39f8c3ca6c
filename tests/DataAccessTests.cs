/*
 * Xunit tests that run the generated table class WtPackage, the query builder WtSqlSelect and
 * plain SQL against a TestDatabase built from the "PackageTrackerTr" schema, and through it
 * against the SqlServerCe classes that rewrite SQL Compact forms for SQLite. Each test opens its
 * own TestDatabase in a using block, fills it with rows through db.Execute or Insert, then checks
 * what reads back. The tests cover parameters and uniqueidentifier matching as well as the
 * rewritten dialect forms.
 */
using System;
using System.Collections;
using System.Data.SqlServerCe;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Xunit;

namespace Pelmevia.Tests
{
    public class DataAccessTests
    {
        [Fact]
        public void TableObjectInsertRetrieveUpdateDelete()
        {
            using (TestDatabase db = new TestDatabase("PackageTrackerTr"))
            {
                // A negative key keeps this row apart from any row the test writes with positive
                // ids.
                WtPackage package = new WtPackage();
                package.PackageId = -1;
                package.TrackNumber = "1Z999";
                package.Description = "Box";
                package.CompanyId = 1;
                package.EditStatus = 2;
                package.Insert(db.Connection, null);

                WtPackage read = new WtPackage();
                read.AddKeyField(WtPackage.DBField.PackageId);
                read.PackageId = -1;
                Assert.True(read.Retrieve(db.Connection));
                Assert.Equal("1Z999", read.TrackNumber);
                // The row_id was filled by the column's newid() default, rewritten into hex of 4,
                // 2, 2, 2 and 6 random bytes: 8+4+4+4+12 digits plus 4 hyphens gives 36
                // characters.
                Assert.Equal(36, read.RowId.Length);

                // Only the field that was set is written: the description stays.
                WtPackage change = new WtPackage();
                change.AddKeyField(WtPackage.DBField.PackageId);
                change.PackageId = -1;
                change.TrackNumber = "1Z000";
                change.Update(db.Connection, null);
                // The second overload is called with a null transaction, so both Retrieve forms
                // get used.
                Assert.True(read.Retrieve(db.Connection, null));
                Assert.Equal("1Z000", read.TrackNumber);
                Assert.Equal("Box", read.Description);

                change.Delete(db.Connection);
                Assert.False(read.Retrieve(db.Connection));
            }
        }

        [Fact]
        public void SelectWithMaxRowsLikeAndJoin()
        {
            using (TestDatabase db = new TestDatabase("PackageTrackerTr"))
            {
                // The doubled quote in 'O''Neil' stays inside one quoted part when the statement
                // is split for rewriting, so the '+' and TOP rewrites never touch it.
                db.Execute("INSERT INTO recipient (recipient_id, first_name, last_name, company_id) VALUES (1, 'Ann', 'O''Neil', 1)");
                for (int i = 1; i <= 3; i++)
                {
                    db.Execute("INSERT INTO package (package_id, track_number, recipient_id, company_id) VALUES (@p0, @p1, 1, 1)", i, "TRK" + i);
                }
                db.Execute("INSERT INTO package (package_id, track_number, recipient_id, company_id) VALUES (4, 'OTHER', 1, 1)");

                WtSqlSelect select = new WtSqlSelect();
                select.AddSelectColumn(WtPackage.ObjectName + "." + WtPackage.DBField.TrackNumber);
                select.AddSelectColumn(WtRecipient.DBField.LastName);
                select.AddFromTable(WtPackage.ObjectName);
                select.AddFromTable(WtRecipient.ObjectName);
                select.AddWhereCriteria(WtPackage.ObjectName + "." + WtPackage.DBField.RecipientId + " = " + WtRecipient.ObjectName + "." + WtRecipient.DBField.RecipientId);
                // "trk%" matches TRK1, TRK2 and TRK3 despite the case, and not OTHER; ordered by
                // track number with MaxRows 2, the rows are TRK1 and TRK2.
                select.AddWhereCriteria(WtPackage.DBField.TrackNumber, "like", "trk%");
                select.AddWhereCriteria(WtRecipient.DBField.LastName, SqlOp.Equals, "O'Neil");
                select.SetOrderBy(WtPackage.DBField.TrackNumber);
                select.MaxRows = 2;
                // Values go as parameters, not into the statement's text.
                Assert.DoesNotContain("Neil", select.ToSqlString());
                WtSqlResults results = select.ExecuteSql(db.Connection);

                Assert.Equal(2, results.RowCount);
                Assert.Equal("TRK1", results.GetValueAsString(WtPackage.DBField.TrackNumber, 0));
                // Column index 1 is the second select column, last_name, and row 1 is the TRK2
                // row, whose recipient is also O'Neil.
                Assert.Equal("O'Neil", results.GetValueAsString(1, 1));

                WtSqlSelect inList = new WtSqlSelect();
                inList.AddSelectColumn(WtPackage.DBField.PackageId);
                inList.AddFromTable(WtPackage.ObjectName);
                // The IN list matches the rows with TRK2 and OTHER, package ids 2 and 4, giving 2
                // rows.
                inList.AddWhereCriteria(WtPackage.DBField.TrackNumber, SqlOp.In, new ArrayList { "TRK2", "OTHER" }, true);
                Assert.Equal(2, inList.ExecuteSql(db.Connection, null).RowCount);
            }
        }

        [Fact]
        public void SqlCompactFormsAreAccepted()
        {
            using (TestDatabase db = new TestDatabase("PackageTrackerTr"))
            {
                db.Execute("INSERT INTO recipient (recipient_id, first_name, last_name, email, edit_status) VALUES (1, 'Ann', 'Lee', '', 2)");
                db.Execute("INSERT INTO recipient (recipient_id, first_name, last_name, email, edit_status) VALUES (2, 'Bob', 'Ray', 'bob@example.org', 0)");

                // COUNT reads back as Int32, as PTSync casts it.
                Assert.IsType<int>(db.Execute("select count(*) from recipient where edit_status <> 0"));
                // Text compares without regard to case.
                Assert.Equal(1, db.Execute("SELECT COUNT(*) FROM recipient WHERE first_name = 'ANN'"));
                // TOP n, len() and '+' beside a quoted string.
                Assert.Equal("Bob Ray", db.Execute("SELECT TOP 1 first_name + ' ' + last_name FROM recipient WHERE len(email) > 0"));

                WtSqlSelect tables = new WtSqlSelect();
                tables.AddFromTable("information_schema.tables");
                tables.AddSelectColumn("TABLE_NAME");
                WtSqlResults results = tables.ExecuteSql(db.Connection);
                // The rewritten information_schema.tables lists only sqlite_master tables whose
                // names do not start with "sqlite", so SQLite's internal tables are not counted.
                Assert.Equal(9, results.GetRowCount());

                // A uniqueidentifier parameter matches the row_id given on insert.
                string sRowId = Convert.ToString(db.Execute("SELECT row_id FROM recipient WHERE recipient_id = 1"));
                using (SqlCeCommand cmd = db.Connection.CreateCommand())
                {
                    cmd.CommandText = "update [recipient] set edit_status = @edit_status where row_id = @row_id";
                    // The Guid is sent as its lower-case text, the same form the newid() default
                    // wrote into row_id, so the text comparison matches.
                    cmd.Parameters.Add(new SqlCeParameter("@row_id", System.Data.SqlDbType.UniqueIdentifier) { Value = new Guid(sRowId) });
                    cmd.Parameters.Add(new SqlCeParameter("@edit_status", System.Data.SqlDbType.Int) { Value = 0 });
                    // ExecuteNonQuery passes on SQLite's count of changed rows: one recipient has
                    // this row_id.
                    Assert.Equal(1, cmd.ExecuteNonQuery());
                }
            }
        }
    }
}
