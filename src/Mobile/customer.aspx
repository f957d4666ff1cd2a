<%@ Page Language="C#" MasterPageFile="~/Mobile/Mobile.master" Src="customer.aspx.cs" Inherits="Mobile_Customer" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
    <asp:Repeater ID="BagsWaiting" runat="server">
        <HeaderTemplate><h2>Bags waiting</h2></HeaderTemplate>
        <ItemTemplate><p>Bag <%# Eval("CustomerWorkloadBagId") %></p></ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="BagsCollected" runat="server">
        <HeaderTemplate><h2>Bags collected</h2></HeaderTemplate>
        <ItemTemplate><p>Bag <%# Eval("CustomerWorkloadBagId") %></p></ItemTemplate>
    </asp:Repeater>
</asp:Content>
