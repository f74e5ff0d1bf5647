/*
 * One doctor's record with contact, qualification and specialization fields; User_id ties it to a
 * User, and ISystemAdmin accepts it when adding or editing doctors.
 */
namespace HealthProfilingSystem.Models
{
    public class Doctor
    {
        public int Id { get; set; }
        public int User_id { get; set; }
        public string Name { get; set; }
        public string NIC { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Qualification { get; set; }
        public string Specialization { get; set; }
        public string Image { get; set; }
    }
}
