/*
 * Renders a weekly timetable grid as HTML for a chosen course, branch, semester and section.
 * Page_Load registers the class for Ajax calls and, on first load only, sets the master page
 * body's onload to ReportOnLoad. GetTimeTable reads a DataSet from CAPAdminDAL.GetTimeTable, using
 * table 2 for the period slots that form the columns and table 0 for scheduled subjects keyed by
 * DayId and Period. It returns the grid as a string, or an empty string when no tables or no
 * scheduled rows come back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using NsCAPDAL;
using System.Text;

public partial class General_rpttimetable : System.Web.UI.Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(General_rpttimetable));
        if (!IsPostBack)
        {
            // The master page must contain a control with the ID MasterBody for this cast and the
            // attribute call to succeed.
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            body.Attributes.Add("onload", "ReportOnLoad()");
        }
    }

    [Ajax.AjaxMethod]
    public string GetTimeTable(int CourseId, int BranchId, int SemesterId, int Section, string Course, string Branch, string Semester)
    {
        StringBuilder sb = new StringBuilder();
        CAPAdminDAL cmnadmin = new CAPAdminDAL();
        int ret = 0;
        DataSet ds = cmnadmin.GetTimeTable(CourseId, SemesterId, BranchId, Section, ref ret);
        if (ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                // The number of period slots in table 2 fixes the column count; the title and
                // spacer rows span columnscount + 1 so they also cover the Day column.
                int columnscount = ds.Tables[2].Rows.Count;
                sb.Append("<table width='100%' cellspacing='1' cellpadding='5' border='1' style='border-collapse:collapse;border-style:solid;border-color:black'>");
                sb.Append("<tr><td align='center' style='font-family:Arial;font-size:14px' colspan='" + Convert.ToString(columnscount + 1) + "'><b>" + HttpUtility.HtmlEncode(Course) + ", " + HttpUtility.HtmlEncode(Semester) + ", " + HttpUtility.HtmlEncode(Branch) + " Time Table </b></td></tr>");
                sb.Append("<tr><td colspan='" + Convert.ToString(columnscount + 1) + "'>&nbsp;</td></tr>");
                sb.Append("<tr align='left' style='font-family:Arial;font-size:12px;font-weight:bold' ><td style='width:10%'>Day</td>");
                for (int i = 0; i < columnscount; i++)
                {
                    sb.Append("<td align='center'>" + ds.Tables[2].Rows[i]["StartTime"].ToString() + "<br>" + ds.Tables[2].Rows[i]["EndTime"].ToString() + "</td>");
                }
                sb.Append("</tr>");
                // Days 1 through 6 are rendered, one row each, with the label taken from
                // General.GetDay.
                for (int j = 1; j < 7; j++)
                {
                    sb.Append("<tr align='left' style='font-family:verdana;font-size:12px'><td><b>" + General.GetDay(j) + "</b></td>");
                    // Sorting the day's rows by Period lets a single cursor k walk them in step
                    // with the columns.
                    DataRow[] rows = ds.Tables[0].Select("DayId=" + j.ToString(), "Period");
                    int rowscount = rows.Length;
                    int k = 0;
                    for (int l = 0; l < columnscount; l++)
                    {
                        // A cell is filled only when the next sorted row's Period text equals the
                        // 1-based column number; with periods 1 and 3 and four columns this gives
                        // subject, blank, subject, blank. A row whose period never matches halts
                        // the cursor, so every later cell in that day stays blank.
                        if (k < rowscount && rows[k]["Period"].ToString() == Convert.ToString(l + 1))
                        {
                            // Each filled cell's id is its 1-based period number.
                            sb.Append("<td id='" + Convert.ToString(l + 1) + "'><span id='spn'>" + rows[k]["SubjectCode"].ToString() + "</span></td>");
                            k = k + 1;
                        }
                        else
                        {
                            sb.Append("<td>&nbsp;</td>");
                        }
                    }
                    sb.Append("</tr>");
                }
                sb.Append("</tr>");
                sb.Append("</table>");
            }
        }
        return sb.ToString();
    }

}
