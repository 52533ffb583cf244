/*
 * Reads holiday and timetable data from the SQLite database named by the CAP connection string.
 * Each method fills its result through a parameterized SqliteDataAdapter. A SqliteException
 * becomes a null table for holidays, or an emptied DataSet with ret set to -1 for the timetable.
 */
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

namespace NsCAPDAL
{
    public class CAPAdminDAL
    {
        private static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["CAP"].ConnectionString; }
        }

        public DataTable GetHolidaysList(string fromdate, string todate)
        {
            DataTable dt = new DataTable();
            try
            {
                // noofdays counts both end days, so a holiday ending two days after HDDate gives 2
                // + 1 = 3. The between filter compares the parameters as given, so they must match
                // the stored date format.
                SqliteDataAdapter da = new SqliteDataAdapter("select holidayname, strftime('%d/%m/%Y', HDDate) as HDDate, strftime('%d/%m/%Y', todate) as todate,"
                    + " cast(julianday(todate) - julianday(HDDate) + 1 as integer) as noofdays from Holidays h"
                    + " where h.HDDate between @fromdate and @todate order by h.HDDate", ConnectionString);
                da.SelectCommand.Parameters.AddWithValue("@fromdate", fromdate);
                da.SelectCommand.Parameters.AddWithValue("@todate", todate);
                da.Fill(dt);
            }
            catch (SqliteException)
            {
                // Null marks a database error; no matching holidays still gives an empty table.
                return null;
            }
            return dt;
        }

        public DataSet GetTimeTable(int CourseId, int SemesterId, int BranchId, int Section, ref int ret)
        {
            DataSet ds = new DataSet();
            // The trailing semicolon lets the three queries run as one batch. Fill yields Table
            // (slots), Table1 (distinct subjects) and Table2 (period times), in that order.
            string where = " from TimeTable where CourseId = @CourseId and SemesterId = @SemesterId and BranchId = @BranchId and Section = @Section;";
            try
            {
                SqliteDataAdapter da = new SqliteDataAdapter("select DayId, Period, SubjectCode" + where + " select distinct SubjectCode" + where
                    + " select Period, StartTime, EndTime from Periods order by Period", ConnectionString);
                da.SelectCommand.Parameters.AddWithValue("@CourseId", CourseId);
                da.SelectCommand.Parameters.AddWithValue("@SemesterId", SemesterId);
                da.SelectCommand.Parameters.AddWithValue("@BranchId", BranchId);
                da.SelectCommand.Parameters.AddWithValue("@Section", Section);
                da.Fill(ds);
                ret = 0;
            }
            catch (SqliteException)
            {
                // Drops any tables filled before the error, so callers get an empty set with ret =
                // -1.
                ds.Tables.Clear();
                ret = -1;
            }
            return ds;
        }
    }
}
