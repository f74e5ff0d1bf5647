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
            var query = db.Patients.First(x => x.User_id == id);
            return View(query);
        }

        public ActionResult ViewHistory(int id)
        {
            return View(db.MedicalRecords.Where(x => x.Patient_id == id).ToList());
        }
    }
}
