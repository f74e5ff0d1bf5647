CREATE TABLE Users (Id INTEGER PRIMARY KEY AUTOINCREMENT, Username TEXT, Password TEXT, Usertype TEXT);
CREATE TABLE Doctors (Id INTEGER PRIMARY KEY AUTOINCREMENT, User_id INT NOT NULL, Name TEXT, NIC TEXT, Email TEXT,
  Address TEXT, Phone TEXT, Qualification TEXT, Specialization TEXT, Image TEXT);
CREATE TABLE Patients (Id INTEGER PRIMARY KEY AUTOINCREMENT, User_id INT NOT NULL, Name TEXT, NIC TEXT, Email TEXT,
  Address TEXT, Phone TEXT, Domicile TEXT, Image TEXT);
CREATE TABLE MedicalRecords (Id INTEGER PRIMARY KEY AUTOINCREMENT, Patient_id INT NOT NULL, Symptoms TEXT, Diagnosis TEXT,
  Prescription TEXT, Medicine TEXT, Doctor TEXT, Clinic TEXT, Date DATETIME, Month INT, Year INT);
INSERT INTO Users (Username, Password, Usertype) VALUES ('admin', 'AOjG0v7HwYy0fl3V1R4Xu8tN1FWom8Y2J16ACqm0UGxQJJCAtWYvc1FlVuUdg5UPYg==', 'Admin');
