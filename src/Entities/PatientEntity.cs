/*
 * Patient record as read from the patients table, with an optional exact birth date alongside a
 * year string and an age.
 */
using System;

namespace Entities
{
    public class PatientEntity
    {
        private string year = "";

        public int Id { get; set; }
        public string FirstName { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 1: Nam
        /// </summary>
        public int Sex { get; set; }
        public DateTime? BirthDay { get; set; }
        /// <summary>
        /// Nam sinh, "" khi khong biet
        /// </summary>
        public string Year
        {
            get { return year; }
            // Null is stored as an empty string, so Year never returns null.
            set { year = value ?? ""; }
        }
        public int Age { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string MobiPhone { get; set; }
        public int ProfessionId { get; set; }

        public string FullName
        {
            // The parts are joined with one space; a null part becomes empty, so a patient with
            // only Name set gets a leading space.
            get { return FirstName + " " + Name; }
        }
    }
}
