/*
 * Serves the admin area for managing doctor and patient accounts. Read-only pages load entities
 * straight from the controller's own context, while edits, deletes and profile inserts go through
 * the injected ISystemAdmin service, which writes through a separate context. Posted forms are
 * read field by field from Request rather than through model binding. After each write, a message
 * is put in TempData and the browser is redirected to a list or form page, where the message can
 * be shown once. Adding a doctor or patient first inserts a User row with a hashed password and
 * looks up its Id, then stores any uploaded images and finally inserts the profile that points at
 * that User.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using HealthProfilingSystem.Models;
using System.IO;
using System.Web.Helpers;

namespace HealthProfilingSystem.Controllers
{
    /// <summary>
    /// Every action needs the Admin role except those marked AllowAnonymous, which are AddPatient,
    /// ConfirmAddPatient and CheckUserName.
    /// </summary>
    [Authorize(Roles = "Admin")]
    public class AdminController : Controller
    {
        /// <summary>
        /// Used for the GET pages and for inserting User rows; profile writes go through sa
        /// instead.
        /// </summary>
        private SystemDBEntities db = new SystemDBEntities();
        /// <summary>
        /// Lower-case extensions accepted for uploads, compared against the lower-cased extension
        /// of each posted file.
        /// </summary>
        private static string[] imageTypes = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
        private ISystemAdmin sa;

        /// <summary>
        /// The concrete ESystemAdmin is taken here but kept only through its interface.
        /// </summary>
        public AdminController(ESystemAdmin isa)
        {
            sa = isa;
        }

        public ActionResult AdminHome()
        {
            return View();
        }

        /// <summary>
        /// Only shows the confirmation page; the removal happens in ConfirmDeleteDoctor on POST.
        /// Find returns null for an unknown id, so the view then gets a null model.
        /// </summary>
        public ActionResult DeleteDoctor(int id)
        {
            Doctor doc = db.Doctors.Find(id);
            
            return View(doc);
        }

        public ActionResult DeletePatient(int id)
        {
            Patient pt = db.Patients.Find(id);
            return View(pt);
        }

        public ActionResult EditDoctor(int id)
        {
            Doctor doc = db.Doctors.Find(id);
            return View(doc);
        }

        public ActionResult EditPatient(int id)
        {
            Patient pt = db.Patients.Find(id);
            return View(pt);
        }

        /// <summary>
        /// POST half of the delete flow; the anti-forgery token has to come from the form rendered
        /// by DeleteDoctor.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult ConfirmDeleteDoctor(int id)
        {
            sa.IConfirmDeleteDoctor(id);
            TempData["doctordeleted"] = "Doctor Deleted Successfully!";
            return RedirectToAction("ViewDoctors","Admin");

        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult ConfirmDeletePatient(int id)
        {
            sa.IConfirmDeletePatient(id);
            TempData["patientdeleted"] = "Patient Deleted Successfully!";
            return RedirectToAction("ViewPatients", "Admin");
        }

        /// <summary>
        /// Builds a detached Doctor holding only the posted fields; the service copies them onto
        /// the stored row, so Image and User_id keep their saved values.
        /// </summary>
        [HttpPost]
        public ActionResult ConfirmEditDoctor(int id)
        {
            Doctor doc = new Doctor();
            doc.Id = id;
            doc.Name = Request["Name"];
            doc.NIC = Request["NIC"];
            doc.Email = Request["Email"];
            doc.Address = Request["Address"];
            doc.Phone = Request["Phone"];
            doc.Qualification = Request["Qualification"];
            doc.Specialization = Request["Specialization"];
            sa.IConfirmEditDoctor(doc);
            TempData["doctoredited"] = "Doctor's Information Edited Successfully!";
            return RedirectToAction("ViewDoctors", "Admin");
        }

        /// <summary>
        /// Same pattern as ConfirmEditDoctor, with Domicile in place of the qualification fields.
        /// </summary>
        [HttpPost]
        public ActionResult ConfirmEditPatient(int id)
        {
            Patient pt = new Patient();
            pt.Id = id;
            pt.Name = Request["Name"];
            pt.NIC = Request["NIC"];
            pt.Email = Request["Email"];
            pt.Address = Request["Address"];
            pt.Phone = Request["Phone"];
            pt.Domicile = Request["Domicile"];
            sa.IConfirmEditPatient(pt);
            TempData["patientedited"] = "Patient's Information Edited Successfully!";
            return RedirectToAction("ViewPatients", "Admin");
        }

        public ActionResult ViewPatients()
        {
            return View(db.Patients.ToList());
        }

        public ActionResult ViewDoctors()
        {
            return View(db.Doctors.ToList());
        }

        public ActionResult SearchPatient()
        {
            return View();
        }
        public ActionResult SearchDoctor()
        {
            return View();
        }

        [AllowAnonymous]
        public ActionResult AddPatient()
        {
            return View();
        }
        public ActionResult AddDoctor()
        {
            return View();
        }

        /// <summary>
        /// Creates the login first because the Doctor row needs its User_id.
        /// </summary>
        [HttpPost]
        public ActionResult ConfirmAddDoctor()
        {
            User userr = new User();
            userr.Username = Request["Username"];
            // Only the hash is stored; HomeController.AuthenticateUser checks passwords against it
            // with Crypto.VerifyHashedPassword.
            userr.Password = Crypto.HashPassword(Request["Password"]);
            userr.Usertype = "Doctor";
            db.Users.Add(userr);
            // Saving here gives the new User row its database Id before the lookup below.
            db.SaveChanges();

            // Reads every user into memory and matches by username; the loop below leaves userr.Id
            // set to the last match.
            var user = from users in db.Users.ToArray()
                       where users.Username == userr.Username
                       select new User
                       {
                           Id = users.Id,
                           Username = users.Username,
                           Password = users.Password,
                           Usertype = users.Usertype
                       };
            foreach (var value in user)
            {
                userr.Id = value.Id;
            }
            // Builds a prefix for uploaded file names by splitting the culture-formatted current
            // time on '/' and ':'. With a format like month/day/year hour:minute:second AM/PM, the
            // pieces month, day, "year hour", minutes and "seconds AM/PM" are joined, so the space
            // stays in the result. A format with fewer than two '/' or two ':' makes the indexing
            // throw.
            var today1 = (DateTime.Now.ToString()).Split('/');
            string today = (today1[0]) + (today1[1]);
            string[] today2 = (today1[2]).Split(':');
            today = today + today2[0] + today2[1] + today2[2];

            // MapPath("../") resolves one level above the current request path, and the uploads
            // folder is appended to it.
            var imagePath = System.Web.HttpContext.Current.Server.MapPath("../") + "Images\\uploads\\";


            Doctor doc = new Doctor();

           


            // Every posted file with an allowed extension is saved; if several qualify, doc.Image
            // keeps the last name, and files of other types are ignored.
            for (int i = 0; i < Request.Files.Count; i++)
            {
                if (imageTypes.Contains(Path.GetExtension(Request.Files[i].FileName).ToLower()))
                {
                    // The stored name equals the name of the saved file, without the folder.
                    doc.Image = today + Path.GetFileName(Request.Files[i].FileName);
                    Request.Files[i].SaveAs(imagePath + today + Path.GetFileName(Request.Files[i].FileName));
                }
            }

           


            // Links the profile to the login inserted above.
            doc.User_id = userr.Id;
            doc.Name = Request["Name"];
            doc.NIC = Request["NIC"];
            doc.Email = Request["Email"];
            doc.Phone = Request["Phone"];
            doc.Address = Request["Address"];
            doc.Qualification = Request["Qualification"];
            doc.Specialization = Request["Specialization"];
            sa.IConfirmAddDoctor(doc);
            TempData["doctoradded"] = "Doctor Added Successfully!";
            // Returns to the empty add form, where TempData carries the success message.
            return RedirectToAction("AddDoctor", "Admin");
        }

        /// <summary>
        /// Mirrors ConfirmAddDoctor with user type "Patient" and Domicile in place of the
        /// qualification fields, and can be reached without logging in.
        /// </summary>
        [HttpPost, AllowAnonymous]
        public ActionResult ConfirmAddPatient()
        {
            User userr = new User();
            userr.Username = Request["Username"];
            userr.Password = Crypto.HashPassword(Request["Password"]);
            userr.Usertype = "Patient";
            db.Users.Add(userr);
            db.SaveChanges();

            var user = from users in db.Users.ToArray()
                       where users.Username == userr.Username
                       select new User
                       {
                           Id = users.Id,
                           Username = users.Username,
                           Password = users.Password,
                           Usertype = users.Usertype
                       };
            foreach (var value in user)
            {
                userr.Id = value.Id;
            }

            // Same time-stamp prefix as in ConfirmAddDoctor, with the same requirement on the date
            // format.
            var today1 = (DateTime.Now.ToString()).Split('/');
            string today = (today1[0]) + (today1[1]);
            string[] today2 = (today1[2]).Split(':');
            today = today + today2[0] + today2[1] + today2[2];

                

            var imagePath = System.Web.HttpContext.Current.Server.MapPath("../") + "Images\\uploads\\";


            Patient pat = new Patient();




            // As for doctors, the last allowed image wins for pat.Image.
            for (int i = 0; i < Request.Files.Count; i++)
            {
                if (imageTypes.Contains(Path.GetExtension(Request.Files[i].FileName).ToLower()))
                {
                    pat.Image = today + Path.GetFileName(Request.Files[i].FileName);
                    Request.Files[i].SaveAs(imagePath + today + Path.GetFileName(Request.Files[i].FileName));
                }
            }



            pat.User_id = userr.Id;
            pat.Name = Request["Name"];
            pat.NIC = Request["NIC"];
            pat.Email = Request["Email"];
            pat.Phone = Request["Phone"];
            pat.Address = Request["Address"];
            pat.Domicile = Request["Domicile"];
            sa.IConfirmAddPatient(pat);
            TempData["patientadded"] = "Patient Added Successfully!";
            return RedirectToAction("AddPatient", "Admin");
        }

        /// <summary>
        /// Answers with JSON true when a User with the posted UserName already exists, false
        /// otherwise; AllowGet lets a GET request receive the JSON.
        /// </summary>
        [AllowAnonymous]
        public JsonResult CheckUserName()
        {
           
            string username = Request["UserName"];
            return Json(sa.ICheckUserName(username), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the patient with that primary key as JSON.
        /// </summary>
        public JsonResult SearchPatientRecord(int id)
        {
            Patient p = sa.ISearchPatientRecord(id);
            return Json(p, JsonRequestBehavior.AllowGet);
        }
    }
}
