/*
 * Implements every data query over MySQL and maps the rows to entities. Each query goes through
 * Select, which opens a fresh connection, binds the arguments by position as @p0, @p1 and so on,
 * and reads all rows into a list before closing. Text columns pass through getString, so SQL NULL
 * becomes an empty string, while numeric columns are converted directly. Single-row lookups return
 * the first match or null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Entities;
using ISevicesLib;
using MySqlConnector;

namespace MySQLServices
{
    public class MySQLServices : IBusinessServices, IParamServices, IModuleComponentServices
    {
        /// <summary>
        /// The column list ends in a space, so callers append a WHERE clause directly; ReadPatient
        /// reads exactly these column names.
        /// </summary>
        private const string PATIENT_SELECT = "SELECT Id, FirstName, Name, Sex, BirthDay, Year, Age, Address, Phone, MobiPhone, ProfessionId FROM patients ";
        private string connectionString;

        public MySQLServices(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public MySqlConnection getConnection()
        {
            // Returns a new connection that is not yet open; the caller owns it and must dispose
            // it.
            return new MySqlConnection(connectionString);
        }

        private List<T> Select<T>(string sql, Func<IDataRecord, T> read, params object[] values)
        {
            List<T> list = new List<T>();
            using (MySqlConnection connection = getConnection())
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                // Parameters are added before the connection opens; the connection, command and
                // reader are all disposed when the using blocks end, even if read throws.
                connection.Open();
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read()) list.Add(read(reader));
                }
            }
            return list;
        }

        private static string getString(IDataRecord record, string name)
        {
            object value = record[name];
            // Database strings therefore reach the entities as "" and never as null.
            return value == DBNull.Value ? "" : value.ToString();
        }

        #region IBusinessServices Members

        /// <summary>
        /// The column names must match PATIENT_SELECT. Id, Sex, Age and ProfessionId are expected
        /// to be non-NULL, because Convert.ToInt32 rejects DBNull.
        /// </summary>
        private static PatientEntity ReadPatient(IDataRecord record)
        {
            PatientEntity patient = new PatientEntity();
            patient.Id = Convert.ToInt32(record["Id"]);
            patient.FirstName = getString(record, "FirstName");
            patient.Name = getString(record, "Name");
            patient.Sex = Convert.ToInt32(record["Sex"]);
            // BirthDay stays null for a NULL column, which leaves Year and Age as the only age
            // information.
            if (record["BirthDay"] != DBNull.Value) patient.BirthDay = Convert.ToDateTime(record["BirthDay"]);
            patient.Year = getString(record, "Year");
            patient.Age = Convert.ToInt32(record["Age"]);
            patient.Address = getString(record, "Address");
            patient.Phone = getString(record, "Phone");
            patient.MobiPhone = getString(record, "MobiPhone");
            patient.ProfessionId = Convert.ToInt32(record["ProfessionId"]);
            return patient;
        }

        public IList<PatientEntity> SelectAllNotPictureByResulftMax(int max, bool isActive)
        {
            // The inner query takes the max highest Ids and the outer query puts them back in
            // ascending order. For example, Ids 1 to 10 with max 3 give 8, 9, 10. Active >= 1
            // keeps only active rows when isActive is true, and with false Active >= 0 admits
            // every non-negative Active value.
            return Select("SELECT * FROM (" + PATIENT_SELECT + "WHERE Active >= @p0 ORDER BY Id DESC LIMIT @p1) newest ORDER BY Id",
                ReadPatient, isActive ? 1 : 0, max);
        }

        public IList<PatientEntity> SelectAllPatient(bool isActive)
        {
            // Uses the same Active filter as above: true keeps Active >= 1, false keeps Active >=
            // 0.
            return Select(PATIENT_SELECT + "WHERE Active >= @p0 ORDER BY Id", ReadPatient, isActive ? 1 : 0);
        }

        public IList<PatientEntity> SelectAllPatientByProfesionalID(int professionID)
        {
            // @p0 = 0 turns the profession filter off, so professionID 0 returns all active
            // patients; any other value must equal ProfessionId exactly.
            return Select(PATIENT_SELECT + "WHERE Active = 1 AND (@p0 = 0 OR ProfessionId = @p0) ORDER BY Id", ReadPatient, professionID);
        }

        public IList<PatientEntity> SelectAllPatientByBirthDay(int day, int month, int year)
        {
            // new DateTime throws ArgumentOutOfRangeException for an impossible date such as day
            // 31 of month 2, before any query runs. The value is at midnight, so only birth dates
            // stored without a time part match.
            return Select(PATIENT_SELECT + "WHERE Active = 1 AND BirthDay = @p0 ORDER BY Id", ReadPatient, new DateTime(year, month, day));
        }

        #endregion

        #region IParamServices Members

        public List<ProfessionEntity> SelectAllProfession()
        {
            // Returns all professions with no Active filter, ordered by Id.
            return Select("SELECT Id, ProfessionName FROM professions ORDER BY Id", delegate(IDataRecord record)
            {
                ProfessionEntity profession = new ProfessionEntity();
                profession.Id = Convert.ToInt32(record["Id"]);
                profession.ProfessionName = getString(record, "ProfessionName");
                return profession;
            });
        }

        public UserEntity SelectUserByUserName(string userName)
        {
            List<UserEntity> users = Select("SELECT UserName, Password, FullName, IsAdmin FROM users WHERE UserName = @p0", delegate(IDataRecord record)
            {
                UserEntity user = new UserEntity();
                user.UserName = getString(record, "UserName");
                user.Password = getString(record, "Password");
                user.FullName = getString(record, "FullName");
                // Convert.ToBoolean maps a numeric flag 0 to false and any non-zero value to true.
                user.IsAdmin = Convert.ToBoolean(record["IsAdmin"]);
                return user;
            }, userName);
            // If several rows share the user name, the first returned wins; no match gives null.
            return users.Count > 0 ? users[0] : null;
        }

        public ConfigurationEntity SelectConfigurationByName(string name)
        {
            List<ConfigurationEntity> configurations = Select("SELECT ConfigurationValue FROM configurations WHERE ConfigurationName = @p0", delegate(IDataRecord record)
            {
                ConfigurationEntity configuration = new ConfigurationEntity();
                configuration.ConfigurationValue = getString(record, "ConfigurationValue");
                return configuration;
            }, name);
            // Like the user lookup, several rows with the same name yield the first one and no row
            // yields null.
            return configurations.Count > 0 ? configurations[0] : null;
        }

        #endregion

        #region IModuleComponentServices Members

        public IList<ModuleEntity> SelectAllModule(bool isActive)
        {
            // Rows are ordered by the OrderNo column rather than by Id.
            return Select("SELECT Id, ModuleName FROM modules WHERE Active >= @p0 ORDER BY OrderNo", delegate(IDataRecord record)
            {
                ModuleEntity module = new ModuleEntity();
                module.Id = getString(record, "Id");
                module.ModuleName = getString(record, "ModuleName");
                return module;
            }, isActive ? 1 : 0);
        }

        public IList<FunctionEntity> SelectAllFunctionByModuleIDList(string moduleIDList)
        {
            // moduleIDList is inserted into the SQL text unchanged rather than bound as a
            // parameter, so it must already be quoted and comma-separated. An empty string
            // produces IN (), which MySQL rejects as a syntax error.
            return Select("SELECT Id, FunctionName, Displayed FROM functions WHERE ModuleId IN (" + moduleIDList + ") ORDER BY OrderNo", delegate(IDataRecord record)
            {
                FunctionEntity function = new FunctionEntity();
                function.Id = getString(record, "Id");
                function.FunctionName = getString(record, "FunctionName");
                // Displayed must be non-NULL here, because it is converted without a DBNull check.
                function.Displayed = Convert.ToInt32(record["Displayed"]);
                return function;
            });
        }

        #endregion
    }
}
