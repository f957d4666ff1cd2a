/// <summary>
/// ASP.NET Web Forms master page exposing a public HeaderText field.
/// </summary>
public class Mobile_MobileMaster : System.Web.UI.MasterPage
{
    public string HeaderText;
}
