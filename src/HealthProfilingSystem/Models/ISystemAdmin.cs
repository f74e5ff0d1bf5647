/*
 * Declares admin operations: adding, editing and deleting doctors and patients, a bool username
 * check, and fetching a patient record by id.
 */
namespace HealthProfilingSystem.Models
{
    public interface ISystemAdmin
    {
        void IConfirmDeleteDoctor(int id);
        void IConfirmDeletePatient(int id);
        void IConfirmEditDoctor(Doctor doc);
        void IConfirmEditPatient(Patient pt);
        void IConfirmAddDoctor(Doctor doc);
        void IConfirmAddPatient(Patient pt);
        bool ICheckUserName(string username);
        Patient ISearchPatientRecord(int id);
    }
}
