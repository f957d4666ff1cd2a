/*
 * Maps customers, workloads and workload bags to tables through an Entity Framework Core context
 * that connects to PostgreSQL.
 */
using System.Configuration;
using Microsoft.EntityFrameworkCore;

namespace Common
{
    public enum WorkloadStatuses { Progress = 1 }

    public enum CustomerWorkloadBagOperatorLogins { Default = 0 }

    public class Customer
    {
        public int CustomerId { get; set; }
        public string Name { get; set; }
    }

    public class Workload
    {
        public int WorkloadId { get; set; }
        public int CustomerId { get; set; }
        public int WorkloadStatusId { get; set; }
    }

    public class CustomerWorkloadBag
    {
        public int CustomerWorkloadBagId { get; set; }
        public int WorkloadId { get; set; }
        /// <summary>
        /// Navigation to the owning workload; by convention EF Core uses WorkloadId as its foreign
        /// key.
        /// </summary>
        public Workload Workload { get; set; }
        public int OperatorLoginId { get; set; }
    }

    public class DataModel : DbContext
    {
        public DbSet<Customer> Customers { get; set; }
        public DbSet<Workload> Workloads { get; set; }
        public DbSet<CustomerWorkloadBag> CustomerWorkloadBags { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder options)
        {
            // The connection string comes from the application's config file under the name
            // DataModel; if that entry is missing the lookup yields null and this line throws.
            options.UseNpgsql(ConfigurationManager.ConnectionStrings["DataModel"].ConnectionString);
        }
    }
}
