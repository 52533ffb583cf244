<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="rptholidays.aspx.cs" Inherits="General_rptholidays" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
From <input type="text" id="txtFrom" /> To <input type="text" id="txtTo" /> (dd/mm/yyyy)
<input type="button" value="Show" onclick="General_rptholidays.ShowHolidaysList(txtFrom.value, txtTo.value, function (res) { divHolidays.innerHTML = res.value; })" />
<div id="divHolidays"></div>
</asp:Content>
