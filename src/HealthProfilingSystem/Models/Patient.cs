/*
 * One patient's record: contact details and domicile, with User_id tying it to a User;
 * ISystemAdmin adds, edits and searches these.
 */
namespace HealthProfilingSystem.Models
{
    public class Patient
    {
        public int Id { get; set; }
        public int User_id { get; set; }
        public string Name { get; set; }
        public string NIC { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Domicile { get; set; }
        public string Image { get; set; }
    }
}
