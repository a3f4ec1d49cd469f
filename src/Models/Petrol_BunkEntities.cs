/*
 * Entity Framework context over the Petrol_Bunk tables with one DbSet per entity class; a LINQ
 * query on a set runs against the database when it is enumerated, as with FirstOrDefault.
 */
namespace Petrol_Bunk.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class Petrol_BunkEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes EF read this connection string from the config file and throw if
        /// it is missing.
        /// </summary>
        public Petrol_BunkEntities() : base("name=Petrol_BunkEntities") {
        }
        protected override void OnModelCreating(DbModelBuilder modelBuilder) {
            // Throwing here stops EF from building the model by Code First conventions, so the
            // mapping must come from the model metadata named in the connection string.
            throw new UnintentionalCodeFirstException();
        }
        public virtual DbSet<TblAdmin> TblAdmins { get; set; }
        public virtual DbSet<TblAttedance> TblAttedances { get; set; }
        public virtual DbSet<TblCompany> TblCompanies { get; set; }
        public virtual DbSet<TblCreadit> TblCreadits { get; set; }
        public virtual DbSet<TblCustomer> TblCustomers { get; set; }
        public virtual DbSet<TblEmployee> TblEmployees { get; set; }
        public virtual DbSet<TblExpensive> TblExpensives { get; set; }
        public virtual DbSet<TblMachine> TblMachines { get; set; }
        public virtual DbSet<TblMachineReading> TblMachineReadings { get; set; }
        public virtual DbSet<TblMachineReadingDetail> TblMachineReadingDetails { get; set; }
        public virtual DbSet<TblParticular> TblParticulars { get; set; }
    }
}
