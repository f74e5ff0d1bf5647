/*
 * Entity for one medical record, linked to its patient through Patient_id and the Patient
 * navigation property; PatientController.ViewHistory filters on Patient_id. Date, Month and Year
 * are all nullable.
 */
using System;
using System.Web;

namespace HealthProfilingSystem.Models
{
    public class MedicalRecord
    {
        public int Id { get; set; }
        public int Patient_id { get; set; }
        public string Symptoms { get; set; }
        public string Diagnosis { get; set; }
        public string Prescription { get; set; }
        public string Medicine { get; set; }
        public string Doctor { get; set; }
        public string Clinic { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<int> Month { get; set; }
        public Nullable<int> Year { get; set; }
    
        public virtual Patient Patient { get; set; }
    }
    
}
