<%@ Application Language="C#" %>
<script runat="server">
    void Application_Start(object sender, EventArgs e)
    {
        System.Web.Routing.RouteTable.Routes.MapPageRoute("MobileCustomer", "Mobile/Customer/{id}", "~/Mobile/customer.aspx");
    }
</script>
