/*
 * Holds view models for external login, the Admin entity, and ESystemAdmin, which carries out
 * AdminController's database writes through its own SystemDBEntities context. Deletes find a row
 * by primary key and remove it, adds insert the given entity, and edits load the stored row and
 * copy selected fields onto it. Every write method calls SaveChanges at once, so each call is its
 * own save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using HealthProfilingSystem.Models;
using System.ComponentModel.DataAnnotations;

namespace HealthProfilingSystem.Models
{
    public class ExternalLoginConfirmationViewModel
    {
        [Required]
        [EmailAddress]
        [Display(Name = "Email")]
        public string Email { get; set; }
    }
    public class ExternalLoginListViewModel
    {
        public string Action { get; set; }

        public string ReturnUrl { get; set; }
    }
    /// <summary>
    /// Entity for an admin profile, tied to its login through User_id and the User navigation
    /// property.
    /// </summary>
    public class Admin
    {
        public int Id { get; set; }
        public int User_id { get; set; }
        public string Name { get; set; }
        public Nullable<decimal> Phone { get; set; }
        public string Email { get; set; }
        public Nullable<decimal> NIC { get; set; }
    
        public virtual User User { get; set; }
    }

    
    public class ESystemAdmin :ISystemAdmin
    {

        private SystemDBEntities db = new SystemDBEntities();
        /// <summary>
        /// An unknown id makes Find return null, which is then passed to Remove.
        /// </summary>
        public void IConfirmDeleteDoctor(int id)
        {


            var doctobedel = db.Doctors.Find(id);
            db.Doctors.Remove(doctobedel);
            db.SaveChanges();

        }

        public void IConfirmDeletePatient(int id)
        {
            var patientobedel = db.Patients.Find(id);
            db.Patients.Remove(patientobedel);
            db.SaveChanges();
        }

        /// <summary>
        /// Only these seven fields are copied, so Image and User_id keep their stored values
        /// whatever the incoming object holds.
        /// </summary>
        public void IConfirmEditDoctor(Doctor doc)
        {
            Doctor doctor = db.Doctors.Find(doc.Id);
            doctor.Name = doc.Name;
            doctor.NIC = doc.NIC;
            doctor.Email = doc.Email;
            doctor.Address = doc.Address;
            doctor.Phone = doc.Phone;
            doctor.Qualification = doc.Qualification;
            doctor.Specialization = doc.Specialization;
            db.SaveChanges();
        }

        /// <summary>
        /// Copies six fields; Image and User_id are left as stored.
        /// </summary>
        public void IConfirmEditPatient(Patient pt)
        {
            Patient patient = db.Patients.Find(pt.Id);
            patient.Name = pt.Name;
            patient.NIC = pt.NIC;
            patient.Domicile= pt.Domicile;
            patient.Email = pt.Email;
            patient.Address = pt.Address;
            patient.Phone = pt.Phone;
            db.SaveChanges();
        }

        public void IConfirmAddDoctor(Doctor doc)
        {
            db.Doctors.Add(doc);
            db.SaveChanges();
        }

        public void IConfirmAddPatient(Patient pt)
        {
            db.Patients.Add(pt);
            db.SaveChanges();
        }

        /// <summary>
        /// True means the name is already taken; the comparison runs in the database query.
        /// </summary>
        public bool ICheckUserName(string username)
        {
            var user = db.Users.FirstOrDefault(x => x.Username == username);
            if (user!=null)
            {
                return true;
            }
            return false;
        }

        public Patient ISearchPatientRecord(int id)
        {
            return db.Patients.Find(id); 
        }
    }
}
