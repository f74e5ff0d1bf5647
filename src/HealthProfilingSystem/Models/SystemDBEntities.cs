/*
 * Entity Framework context bound to the SystemDBEntities connection string, with one set per
 * table. OnModelCreating throws UnintentionalCodeFirstException, so the model must come from the
 * mapping named in that connection string rather than from code-first conventions.
 */
using System.Web;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace HealthProfilingSystem.Models
{
    public class SystemDBEntities : DbContext
    {
        public SystemDBEntities()
            : base("name=SystemDBEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<Admin> Admins { get; set; }
        public virtual DbSet<Doctor> Doctors { get; set; }
        public virtual DbSet<MedicalRecord> MedicalRecords { get; set; }
        public virtual DbSet<Patient> Patients { get; set; }
        public virtual DbSet<User> Users { get; set; }
    }


}
