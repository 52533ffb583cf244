/*
 * Builds an HTML report of holidays between two dates for the page's client script. Page_Load
 * registers this page class and AjaxGeneral with the Ajax library so ShowHolidaysList can be
 * called from the browser. That method converts both dates with General.DateConversion, fetches
 * rows from CAPAdminDAL.GetHolidaysList, and returns a table, a no-holidays message or an error
 * message as one string.
 */
using System;
using System.Data;
using System.Web;
using NsCAPDAL;
using System.Text;
public partial class General_rptholidays : System.Web.UI.Page
{
   protected void Page_Load(object sender, System.EventArgs e)
   {
       Ajax.Utility.RegisterTypeForAjax(typeof(General_rptholidays));
       Ajax.Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
   }
   #region ShowHolidaysList

   /// <summary>
   /// The attribute, with the registration in Page_Load, lets client script call this method; what
   /// it returns is finished HTML markup for direct insertion, not data.
   /// </summary>
   [Ajax.AjaxMethod]
   public string ShowHolidaysList(string fromdate, string todate)
   {
       StringBuilder sbHolidaysList = new StringBuilder();
       CAPAdminDAL cmnadmin = new CAPAdminDAL();
       // Both dates are converted before the query, and the converted form is also what appears in
       // the empty-result message.
       fromdate = General.DateConversion(fromdate);
       todate = General.DateConversion(todate);
       DataTable dt = cmnadmin.GetHolidaysList(fromdate, todate);
       // A null table is taken as a failed lookup and yields the error span, while a table with no
       // rows yields the no-holidays span.
       if (dt != null)
       {
           if (dt.Rows.Count > 0)
           {
               sbHolidaysList.Append("<table class='popupTable' width='60%' cellpadding='2' cellspacing='0' id='tblholidays'>");
               sbHolidaysList.Append("<tr class='gvHeaderStyle'>");
               sbHolidaysList.Append("<td align='left'>Reason</td>");
               sbHolidaysList.Append("<td align='center'>From</td>");
               sbHolidaysList.Append("<td align='center'>To</td>");
               sbHolidaysList.Append("<td align='right'>No.Of Days</td>");               
               sbHolidaysList.Append("</tr>");
               int leaves = 0;
               foreach (DataRow dr in dt.Rows)
               {
                   sbHolidaysList.Append("<tr>");
                   sbHolidaysList.Append("<td align='left'>" + dr["holidayname"].ToString() + "</td>");
                   sbHolidaysList.Append("<td align='center'>" + dr["HDDate"].ToString() + "</td>");
                   sbHolidaysList.Append("<td align='center'>" + dr["todate"].ToString() + "</td>");
                   sbHolidaysList.Append("<td align='right'>" + dr["noofdays"].ToString() + "</td>");
                   sbHolidaysList.Append("</tr>");
                   // Sums noofdays for the Total row, so rows of 2 and 3 days give 5;
                   // Convert.ToInt16 throws if a value is DBNull or outside the Int16 range.
                   leaves = leaves + Convert.ToInt16(dr["noofdays"]);
               }
               sbHolidaysList.Append("<tr><td align='right' colspan='3'><b>Total</b></td><td align='right'><b>" + leaves + "</b></td></tr>");
               sbHolidaysList.Append("</table>");
           }
           else
           {
               sbHolidaysList.Append("<span class='style24'>No holidays between " + HttpUtility.HtmlEncode(fromdate) + " and " + HttpUtility.HtmlEncode(todate) + "</span>");
           }
       }
       else
           sbHolidaysList.Append("<span class='style24'>Error while getting holodays list</span>");
       return sbHolidaysList.ToString();
   }
   #endregion ShowHolidaysList
}
