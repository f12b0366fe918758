<%@ Page Language="C#" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>搜索</title></head>
<body>
<form id="form1" runat="server">
<p><asp:TextBox ID="Textbox1" runat="server" /> <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" /></p>
<p><%# Summary %></p>
<asp:Repeater ID="ResultsRepeater" runat="server" DataSource="<%# Results %>">
<ItemTemplate>
<p><a href="<%# Eval("J_URL_bai") %>"><%# Eval("J_title_bai") %></a><br />
<%# Eval("J_msgContent_bai") %><br />
<%# Eval("J_addtime_bai") %></p>
</ItemTemplate>
</asp:Repeater>
<p><asp:Repeater ID="PagingRepeater" runat="server" DataSource="<%# Paging %>"><ItemTemplate><%# Eval("html") %> </ItemTemplate></asp:Repeater></p>
<p><asp:TextBox ID="Searchtext" runat="server" /> <asp:Button ID="ButtonSearch" runat="server" Text="搜索" OnClick="ButtonSearch_Click" /></p>
</form>
</body>
</html>
