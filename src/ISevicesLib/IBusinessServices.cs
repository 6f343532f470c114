using System.Collections.Generic;
using Entities;

namespace ISevicesLib
{
    /// <summary>
    /// Cac danh sach benh nhan deu theo thu tu Id tang dan
    /// </summary>
    public interface IBusinessServices
    {
        /// <summary>
        /// "max" benh nhan moi nhat, khong kem hinh anh
        /// </summary>
        IList<PatientEntity> SelectAllNotPictureByResulftMax(int max, bool isActive);
        IList<PatientEntity> SelectAllPatient(bool isActive);
        /// <summary>
        /// professionID 0 (nghe nghiep trong): moi benh nhan
        /// </summary>
        IList<PatientEntity> SelectAllPatientByProfesionalID(int professionID);
        IList<PatientEntity> SelectAllPatientByBirthDay(int day, int month, int year);
    }
}
