/*
 * Shows patient pages only to the logged-in patient, whose forms-authentication name is their user
 * Id. PatientHome takes a user Id, while ViewHistory takes a patient Id and checks it through that
 * patient's User_id.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using HealthProfilingSystem.Models;

namespace HealthProfilingSystem.Controllers
{
    public class PatientController : Controller
    {
        private SystemDBEntities db = new SystemDBEntities();
        // GET: Patient
        public ActionResult PatientHome(int id)
        {
            if (User.Identity.Name != id.ToString()) return new HttpUnauthorizedResult();
            var query = db.Patients.First(x => x.User_id == id);
            return View(query);
        }

        public ActionResult ViewHistory(int id)
        {
            // An unknown patient id yields null, which never equals the name, so the request is
            // refused.
            if (db.Patients.Find(id)?.User_id.ToString() != User.Identity.Name) return new HttpUnauthorizedResult();
            return View(db.MedicalRecords.Where(x => x.Patient_id == id).ToList());
        }
    }
}
