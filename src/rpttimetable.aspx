<%@ Page Language="C#" MasterPageFile="~/Site.master" CodeFile="rpttimetable.aspx.cs" Inherits="General_rpttimetable" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
<script type="text/javascript">
function ReportOnLoad()
{
    var q = new URLSearchParams(location.search);
    General_rpttimetable.GetTimeTable(q.get('CourseId'), q.get('BranchId'), q.get('SemesterId'), q.get('Section'), q.get('Course'), q.get('Branch'), q.get('Semester'),
        function (res) { document.getElementById('divTimeTable').innerHTML = res.value; });
}
</script>
<div id="divTimeTable"></div>
</asp:Content>
