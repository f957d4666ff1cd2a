/*
 * Shows one customer's bags for a mobile page, taking the customer id from the route. It loads the
 * customer, sets the page title and master header to its name, then gathers bags from that
 * customer's in-progress workloads. Bags are split by operator login between the BagsWaiting and
 * BagsCollected repeaters, and any empty repeater is hidden.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Common;

public class Mobile_Customer : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.Repeater BagsWaiting;
    protected System.Web.UI.WebControls.Repeater BagsCollected;

    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

    public string UserId
    {
        get
        {
            // Anonymous visitors get an empty string rather than a name.
            if (!Page.User.Identity.IsAuthenticated) return string.Empty;
            return Page.User.Identity.Name;
        }
    }

    public int CustomerId;
    protected void Page_Load(object sender, EventArgs e)
    {
        // TryParse writes straight into the field, leaving 0 on failure, and the page then renders
        // without redirecting.
        if (Page.RouteData.Values["id"] == null || !int.TryParse(Page.RouteData.Values["id"].ToString(), out CustomerId)) return;

        using (var db = new DataModel())
        {
            var customer = db.Customers.FirstOrDefault(f => f.CustomerId == CustomerId);
            if (customer == null)
            {
                Response.Redirect("/Mobile/");
                return;
            }
            Page.Title = customer.Name;
            ((Mobile_MobileMaster)Master).HeaderText = customer.Name;

            var workloads = db.Workloads
                .Where(c => c.CustomerId == customer.CustomerId && c.WorkloadStatusId == (int)WorkloadStatuses.Progress)
                .ToList();

            // With no in-progress workloads, both repeaters stay visible but unbound, and the
            // trace line below is skipped.
            if (workloads.Count <= 0) return;

            // Filters on workload status again through the navigation property instead of reusing
            // the list above.
            var allBags = db.CustomerWorkloadBags
                .Where(w => w.Workload.CustomerId == customer.CustomerId && w.Workload.WorkloadStatusId == (int)WorkloadStatuses.Progress)
                .ToList();

            if (allBags.Count == 0)
            {
                BagsWaiting.Visible = false;
                BagsCollected.Visible = false;
                return;
            }

            // The two filters are complements, so each bag lands in exactly one repeater: Default
            // goes to waiting, anything else to collected.
            var filtered = allBags.Where(w => w.OperatorLoginId == (int)CustomerWorkloadBagOperatorLogins.Default).ToList();
            if (filtered.Count == 0) 
                BagsWaiting.Visible = false;
            else
            {
                BagsWaiting.DataSource = filtered;
                BagsWaiting.DataBind();
            }


            filtered = allBags.Where(w => w.OperatorLoginId != (int)CustomerWorkloadBagOperatorLogins.Default).ToList();
            if (filtered.Count == 0) 
                BagsCollected.Visible = false;
            else
            {
                BagsCollected.DataSource = filtered;
                BagsCollected.DataBind();
            }
        }

        // Only reached when the bags were split; every earlier return skips it.
        Trace.Warn("Customer", CustomerId.ToString());

    }
}
