/*
 * Runs a dialog where staff pick patients and print envelopes for them. On load, the upper list is
 * filled from the business service and the profession combo from the parameter service. A name or
 * code search, a profession choice or a birth-date entry each rebuilds the upper list through
 * LoadListViewPatient. Select and remove move one highlighted row at a time between the upper and
 * lower lists, checking Id so a patient lands at most once in the target list. Printing copies
 * name and address from every lower row, plus the shared note, into a dataset that a report sends
 * to the printer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Communication.Commons.Defines;
using AppcationExceptions;
using ISevicesLib.Factories;
using Entities;
using Communication.Supports;

namespace PKNKApplication.Forms
{
    public partial class frmInPhongBi : Form
    {
        /// <summary>
        /// True only while btSearch_Click runs SearchPatients; while it is false, the list builders
        /// show only the last 12 entries of any list holding 12 or more.
        /// </summary>
        private bool searchClick = false;
        /// <summary>
        /// Holds the last list fetched by LoadData or SearchPatients; a failed fetch leaves the
        /// previous value in place.
        /// </summary>
        private IList<PatientEntity> listPatient = null;
        public frmInPhongBi()
        {
            InitializeComponent();
        }

        private void bntClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmInPhongBi_Load(object sender, EventArgs e)
        {
            LoadData();
            
        }

        /// <summary>
        /// Fetches patients and then fills both the upper list and the profession combo; Cancel
        /// also calls it to reset the form.
        /// </summary>
        private void LoadData()
        {
            AbstractServiceFactory Factory = AbstractServiceFactory.getServiceFactory();
            // A new factory and service are obtained on every call; the form caches neither.
            ISevicesLib.IBusinessServices Services = Factory.CreateBusinessServices();
            try
            {
                listPatient = Services.SelectAllNotPictureByResulftMax(12, true);
            }
            catch (CommonException ex)
            {
                MessageBox.Show(Translator.ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Runs even after a failed fetch: listPatient still holds its earlier value, so the
            // view shows that list again, or stays empty on first load while the field is null.
            LoadListViewPatient(listPatient);
            LoadProfession();

        }

        /// <summary>
        /// Clears and rebuilds the upper list; a null or empty list leaves it empty. Columns are
        /// Id, full name, sex, age, address, fixed phone and mobile, in that order, and
        /// bntPrint_Click relies on indexes 1 and 4 of this layout.
        /// </summary>
        private void LoadListViewPatient(IList<PatientEntity> listPatient)
        {
            try
            {
                lv_Patient.Items.Clear();
                if (listPatient != null && listPatient.Count > 0)
                {
                    ListViewItem lvi = null;
                    // Outside a button search, a list of 12 or more is cut to its last 12 items;
                    // with 30 patients, indexes 18 to 29 are shown.
                    if (listPatient.Count >= 12 && !searchClick)
                    {
                        for (int i = listPatient.Count - 12; i < listPatient.Count; i++)
                        {
                            lvi = new ListViewItem(FunctionCommon.IntIdToString(listPatient[i].Id));
                            lvi.SubItems.Add(listPatient[i].FirstName + " " + listPatient[i].Name);
                            // Sex value 1 shows the male text; every other value, 0 included,
                            // shows the female text.
                            if (listPatient[i].Sex == 1) lvi.SubItems.Add("Nam");
                            else lvi.SubItems.Add("Nữ");
                            // A non-empty Year gives the age as the current calendar year minus
                            // Year, ignoring month and day. When Year is empty, the stored Age is
                            // shown, and an Age of 0 is shown as a blank cell.
                            if (listPatient[i].Year != "")
                            {
                                // A Year that is not numeric makes Convert.ToInt32 throw
                                // FormatException, which the catch below turns into a message.
                                int age = DateTime.Now.Year - Convert.ToInt32(listPatient[i].Year);
                                lvi.SubItems.Add(age.ToString());
                            }
                            else
                            {
                                if (listPatient[i].Age != 0)
                                {
                                    lvi.SubItems.Add(listPatient[i].Age.ToString());
                                }
                                else
                                {
                                    lvi.SubItems.Add("");
                                }
                            }
                            lvi.SubItems.Add(listPatient[i].Address);
                            lvi.SubItems.Add(listPatient[i].Phone);
                            lvi.SubItems.Add(listPatient[i].MobiPhone);
                            // The entity travels in Tag so PatientChoice and RemoveChoicePatient
                            // can read its Id for their duplicate checks.
                            lvi.Tag = listPatient[i];
                            // In this branch i starts at Count - 12, so this is true only when the
                            // list has exactly 12 entries.
                            if (i == 0)
                            {
                                lvi.Selected = true;
                            }
                            lv_Patient.Items.Add(lvi);

                        }
                    }
                    else
                    {
                        for (int i = 0; i < listPatient.Count; i++)
                        {
                            lvi = new ListViewItem(FunctionCommon.IntIdToString(listPatient[i].Id));
                            lvi.SubItems.Add(listPatient[i].FirstName + " " + listPatient[i].Name);
                            if (listPatient[i].Sex == 1) lvi.SubItems.Add("Nam");
                            else lvi.SubItems.Add("Nữ");
                            if (listPatient[i].Year != "")
                            {
                                int age = DateTime.Now.Year - Convert.ToInt32(listPatient[i].Year);
                                lvi.SubItems.Add(age.ToString());
                            }
                            else
                            {
                                if (listPatient[i].Age != 0)
                                {
                                    lvi.SubItems.Add(listPatient[i].Age.ToString());
                                }
                                else
                                {
                                    lvi.SubItems.Add("");
                                }
                            }
                            lvi.SubItems.Add(listPatient[i].Address);
                            lvi.SubItems.Add(listPatient[i].Phone);
                            lvi.SubItems.Add(listPatient[i].MobiPhone);
                            lvi.Tag = listPatient[i];
                            // Marks the first row selected; MultiSelect is off, so it is the only
                            // selected row.
                            if (i == 0)
                            {
                                lvi.Selected = true;
                            }
                            lv_Patient.Items.Add(lvi);
                        }
                    }
                }
            }
            catch (CommonException ex)
            {
                // When a row fails mid-loop, the rows already added stay visible.
                MessageBox.Show(Translator.ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        /// <summary>
        /// Appends rows to the lower list without clearing it, with the same columns and the same
        /// 12-row rule as LoadListViewPatient. AddPatient passes a one-item list, so the else
        /// branch runs and the new row, at i == 0, becomes the selected row.
        /// </summary>
        private void LoadListViewPatientSelected(IList<PatientEntity> listPatient)
        {
            try
            {
                if (listPatient != null && listPatient.Count > 0)
                {
                    ListViewItem lvi = null;
                    if (listPatient.Count >= 12 && !searchClick)
                    {
                        for (int i = listPatient.Count - 12; i < listPatient.Count; i++)
                        {
                            lvi = new ListViewItem(FunctionCommon.IntIdToString(listPatient[i].Id));
                            lvi.SubItems.Add(listPatient[i].FirstName + " " + listPatient[i].Name);
                            if (listPatient[i].Sex == 1) lvi.SubItems.Add("Nam");
                            else lvi.SubItems.Add("Nữ");
                            if (listPatient[i].Year != "")
                            {
                                int age = DateTime.Now.Year - Convert.ToInt32(listPatient[i].Year);
                                lvi.SubItems.Add(age.ToString());
                            }
                            else
                            {
                                if (listPatient[i].Age != 0)
                                {
                                    lvi.SubItems.Add(listPatient[i].Age.ToString());
                                }
                                else
                                {
                                    lvi.SubItems.Add("");
                                }
                            }
                            lvi.SubItems.Add(listPatient[i].Address);
                            lvi.SubItems.Add(listPatient[i].Phone);
                            lvi.SubItems.Add(listPatient[i].MobiPhone);
                            lvi.Tag = listPatient[i];
                            if (i == 0)
                            {
                                lvi.Selected = true;
                            }
                            lv_Patient_Selected.Items.Add(lvi);

                        }
                    }
                    else
                    {
                        for (int i = 0; i < listPatient.Count; i++)
                        {
                            lvi = new ListViewItem(FunctionCommon.IntIdToString(listPatient[i].Id));
                            lvi.SubItems.Add(listPatient[i].FirstName + " " + listPatient[i].Name);
                            if (listPatient[i].Sex == 1) lvi.SubItems.Add("Nam");
                            else lvi.SubItems.Add("Nữ");
                            if (listPatient[i].Year != "")
                            {
                                int age = DateTime.Now.Year - Convert.ToInt32(listPatient[i].Year);
                                lvi.SubItems.Add(age.ToString());
                            }
                            else
                            {
                                if (listPatient[i].Age != 0)
                                {
                                    lvi.SubItems.Add(listPatient[i].Age.ToString());
                                }
                                else
                                {
                                    lvi.SubItems.Add("");
                                }
                            }
                            lvi.SubItems.Add(listPatient[i].Address);
                            lvi.SubItems.Add(listPatient[i].Phone);
                            lvi.SubItems.Add(listPatient[i].MobiPhone);
                            lvi.Tag = listPatient[i];
                            if (i == 0)
                            {
                                lvi.Selected = true;
                            }
                            lv_Patient_Selected.Items.Add(lvi);
                        }
                    }
                }
            }
            catch (CommonException ex)
            {
                MessageBox.Show(Translator.ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Appends rows to the upper list without clearing it, using the same layout, to put a
        /// removed patient back. It has no try/catch, so an exception reaches the event handler
        /// that called it.
        /// </summary>
        private void LoadListViewPatientRemove(IList<PatientEntity> listPatient)
        {
            if (listPatient != null && listPatient.Count > 0)
            {
                ListViewItem lvi = null;
                if (listPatient.Count >= 12 && !searchClick)
                {
                    for (int i = listPatient.Count - 12; i < listPatient.Count; i++)
                    {
                        lvi = new ListViewItem(FunctionCommon.IntIdToString(listPatient[i].Id));
                        lvi.SubItems.Add(listPatient[i].FirstName + " " + listPatient[i].Name);
                        if (listPatient[i].Sex == 1) lvi.SubItems.Add("Nam");
                        else lvi.SubItems.Add("Nữ");
                        if (listPatient[i].Year != "")
                        {
                            int age = DateTime.Now.Year - Convert.ToInt32(listPatient[i].Year);
                            lvi.SubItems.Add(age.ToString());
                        }
                        else
                        {
                            if (listPatient[i].Age != 0)
                            {
                                lvi.SubItems.Add(listPatient[i].Age.ToString());
                            }
                            else
                            {
                                lvi.SubItems.Add("");
                            }
                        }
                        lvi.SubItems.Add(listPatient[i].Address);
                        lvi.SubItems.Add(listPatient[i].Phone);
                        lvi.SubItems.Add(listPatient[i].MobiPhone);
                        lvi.Tag = listPatient[i];
                        if (i == 0)
                        {
                            lvi.Selected = true;
                        }
                        lv_Patient.Items.Add(lvi);

                    }
                }
                else
                {
                    for (int i = 0; i < listPatient.Count; i++)
                    {
                        lvi = new ListViewItem(FunctionCommon.IntIdToString(listPatient[i].Id));
                        lvi.SubItems.Add(listPatient[i].FirstName + " " + listPatient[i].Name);
                        if (listPatient[i].Sex == 1) lvi.SubItems.Add("Nam");
                        else lvi.SubItems.Add("Nữ");
                        if (listPatient[i].Year != "")
                        {
                            int age = DateTime.Now.Year - Convert.ToInt32(listPatient[i].Year);
                            lvi.SubItems.Add(age.ToString());
                        }
                        else
                        {
                            if (listPatient[i].Age != 0)
                            {
                                lvi.SubItems.Add(listPatient[i].Age.ToString());
                            }
                            else
                            {
                                lvi.SubItems.Add("");
                            }
                        }
                        lvi.SubItems.Add(listPatient[i].Address);
                        lvi.SubItems.Add(listPatient[i].Phone);
                        lvi.SubItems.Add(listPatient[i].MobiPhone);
                        lvi.Tag = listPatient[i];
                        if (i == 0)
                        {
                            lvi.Selected = true;
                        }
                        lv_Patient.Items.Add(lvi);
                    }
                }
            }
        }


        /// <summary>
        /// Loads professions, sorts them by name ignoring case, puts a blank entry first and binds
        /// the result to the combo.
        /// </summary>
        private void LoadProfession()
        {
            try
            {
                ISevicesLib.Factories.AbstractServiceFactory Factory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
                ISevicesLib.IParamServices Services = Factory.CreateParamServices();
                IList<ProfessionEntity> lstProfession = Services.SelectAllProfession();
                ProfessionEntity p = null;
                // Exchange sort: for each position i, any later item whose upper-cased name
                // compares lower is swapped in, so after pass i the position holds the smallest
                // remaining name. For example, nurse, Driver, teacher becomes Driver, nurse,
                // teacher.
                for (int i = 0; i < lstProfession.Count - 1; i++)
                {
                    for (int j = i + 1; j < lstProfession.Count; j++)
                    {
                        if (lstProfession[i].ProfessionName.ToUpper().CompareTo(lstProfession[j].ProfessionName.ToUpper()) > 0)
                        {
                            p = lstProfession[j];
                            lstProfession[j] = lstProfession[i];
                            lstProfession[i] = p;
                        }
                    }
                }
                // The blank entry with Id 0 is inserted after sorting so it stays at index 0,
                // ahead of every real name.
                p = new ProfessionEntity();
                p.Id = 0;
                p.ProfessionName = "";
                lstProfession.Insert(0, p);
                cbbProfession.DisplayMember = "ProfessionName";
                cbbProfession.ValueMember = "Entity";
                cbbProfession.DataSource = lstProfession;
            }
            catch (CommonException ex)
            {
                MessageBox.Show(Translator.ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Moves the highlighted upper row to the lower list. The patient is added only if no lower
        /// row has the same Id, but the upper row is removed in either case.
        /// </summary>
        private void PatientChoice()
        {
            if (lv_Patient.SelectedItems.Count > 0)
            {
                PatientEntity patient = lv_Patient.SelectedItems[0].Tag as PatientEntity;
                bool enable = true;
                for (int i = 0; i < lv_Patient_Selected.Items.Count; i++)
                {
                    // Compares by Id rather than by reference, so the same patient from a
                    // different fetch still counts as already present.
                    if ((lv_Patient_Selected.Items[i].Tag as PatientEntity).Id == patient.Id)
                    {
                        enable = false;
                        break;
                    }
                }
                if (enable)
                {
                    AddPatient(patient);
                }
                // AddPatient only touches the lower list, so the upper row picked above is still
                // SelectedItems[0] here.
                lv_Patient.SelectedItems[0].Remove();
            }
        }

        /// <summary>
        /// Wraps one entity in a list for LoadListViewPatientSelected; a null entity gives an empty
        /// list, and nothing is added.
        /// </summary>
        private void AddPatient(PatientEntity entity)
        {
            IList<PatientEntity> ld = new List<PatientEntity>();
            if (entity != null) ld.Add(entity);
            LoadListViewPatientSelected(ld);
        }
        /// <summary>
        /// Same wrapping for LoadListViewPatientRemove, sending the patient back to the upper list.
        /// </summary>
        private void RemovePatient(PatientEntity entity)
        {
            IList<PatientEntity> ld = new List<PatientEntity>();
            if (entity != null) ld.Add(entity);
            LoadListViewPatientRemove(ld);
        }

        private void lv_Patient_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            PatientChoice();
        }

        private void bt_Select_Click(object sender, EventArgs e)
        {
            PatientChoice();
        }

        private void bt_Remove_Click(object sender, EventArgs e)
        {
            RemoveChoicePatient();
        }

        /// <summary>
        /// Sends the highlighted lower row back to the upper list unless a row with that Id is
        /// already there, then removes it from the lower list either way.
        /// </summary>
        private void RemoveChoicePatient()
        {
            if (lv_Patient_Selected.SelectedItems.Count > 0)
            {
                PatientEntity patient = lv_Patient_Selected.SelectedItems[0].Tag as PatientEntity;
                bool enable = true;
                for (int i = 0; i < lv_Patient.Items.Count; i++)
                {
                    if ((lv_Patient.Items[i].Tag as PatientEntity).Id == patient.Id)
                    {
                        enable = false;
                        break;
                    }
                }
                if (enable)
                {
                    RemovePatient(patient);
                }
                lv_Patient_Selected.SelectedItems[0].Remove();
            }
        }

        private void lv_Patient_Selected_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            RemoveChoicePatient();
        }

        private void bntPrint_Click(object sender, EventArgs e)
        {
            // Any exception in this block, from building the rows or from printing, ends in the
            // same request to check the printer.
            try
            {
                // At least one row must be in the lower list before anything is printed.
                if (lv_Patient_Selected.Items.Count == 0)
                {
                    MessageBox.Show("Vui lòng đưa vào danh sách bệnh nhân cần in !", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                quatevo.Forms.crystalInPhongBi crystalInPhongBi = new quatevo.Forms.crystalInPhongBi();
                dsInPhongBi tbInPhongBis = new dsInPhongBi();              
                // Adds one dataset row per selected patient with full name (subitem 1), address
                // (subitem 4) and the same note text on every row.
                for (int i = 0; i < lv_Patient_Selected.Items.Count; i++)
                {
                    tbInPhongBis.tbInPhongBi.AddtbInPhongBiRow(lv_Patient_Selected.Items[i].SubItems[1].Text, lv_Patient_Selected.Items[i].SubItems[4].Text,txtGhiChu.Text);
                }
                crystalInPhongBi.SetDataSource(tbInPhongBis);
                // The arguments are copies, collated, start page and end page, so one uncollated
                // copy of page 1 is printed.
                crystalInPhongBi.PrintToPrinter(1, false, 1, 1);
            }
            catch (CommonException)
            {
                MessageBox.Show("Bạn vui lòng kiểm tra lại máy in !", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception)
            {
                MessageBox.Show("Bạn vui lòng kiểm tra lại máy in !", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Resets the form: LoadData refetches patients and professions, then the lower list and
        /// the note are emptied.
        /// </summary>
        private void bntCancel_Click(object sender, EventArgs e)
        {
            LoadData();
            lv_Patient_Selected.Items.Clear();
            txtGhiChu.Text = "";
        }

        /// <summary>
        /// searchClick stays true only for this call, so the builders show every match instead of
        /// the last 12; it is set back to false right after.
        /// </summary>
        private void btSearch_Click(object sender, EventArgs e)
        {
            searchClick = true;
            SearchPatients();
            searchClick = false;
        }
        /// <summary>
        /// Refetches all patients, overwriting listPatient, then filters by code when the code box
        /// has text and by name otherwise.
        /// </summary>
        private void SearchPatients()
        {
            AbstractServiceFactory Factory = AbstractServiceFactory.getServiceFactory();
            ISevicesLib.IBusinessServices Services = Factory.CreateBusinessServices();
            try
            {
                listPatient = Services.SelectAllPatient(true);
            }
            catch (CommonException ex)
            {
                MessageBox.Show(Translator.ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Returns only when no list was ever loaded; after a failed fetch on an already loaded
            // form, the previous list is searched instead.
            if (listPatient == null) return;
            DataSearch<PatientEntity> dataSearch = new DataSearch<PatientEntity>();
            IList<PatientEntity> lstPatient = new List<PatientEntity>();
            if (searchClick)
            {
                for (int i = 0; i < listPatient.Count; i++)
                {
                    lstPatient.Add(listPatient[i]);
                }
            }
            else
            {
                if (listPatient.Count >= 12)
                {
                    for (int i = listPatient.Count - 12; i < listPatient.Count; i++)
                    {
                        lstPatient.Add(listPatient[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < listPatient.Count; i++)
                    {
                        lstPatient.Add(listPatient[i]);
                    }
                }
            }
            // An empty code box means a search on the FullName property using the text of the name
            // box.
            if (txtMaBenhNhan.Text == "")
            {
                lstPatient = dataSearch.Search(lstPatient, "FullName", txtTen.Text);
                LoadListViewPatient(lstPatient);
            }
            else
            {
                int patientID;
                // A code that is not an integer shows a warning and returns, leaving the upper
                // list as it was.
                if (!int.TryParse(txtMaBenhNhan.Text, out patientID))
                {
                    MessageBox.Show("Mã bệnh nhân phải là số!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                lstPatient = SelectPatientByPatientID(lstPatient, patientID);
                LoadListViewPatient(lstPatient);
            }
        }
        /// <summary>
        /// Scans the list and returns, in a new list, every entry whose Id equals PatientID. The
        /// input list is not changed, and no match gives an empty list, which clears the view.
        /// </summary>
        private IList<PatientEntity> SelectPatientByPatientID(IList<PatientEntity> listPatient, int PatientID)
        {
            IList<PatientEntity> lp = new List<PatientEntity>();
            for (int i = 0; i < listPatient.Count; i++)
            {
                if (PatientID == listPatient[i].Id)
                {
                    lp.Add(listPatient[i]);
                }
            }
            return lp;
        }

        /// <summary>
        /// Reloads the upper list with the patients of the chosen profession, using the usual
        /// 12-row cap. The blank first entry's Id of 0 is queried like any other, and when
        /// SelectedItem is not a ProfessionEntity the empty list clears the view.
        /// </summary>
        private void cbbProfession_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ISevicesLib.Factories.AbstractServiceFactory Factory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
                ISevicesLib.IBusinessServices Services = Factory.CreateBusinessServices();

                IList<PatientEntity> lstPatient = new List<PatientEntity>();
                ProfessionEntity profession = cbbProfession.SelectedItem as ProfessionEntity;
                if (profession != null) lstPatient = Services.SelectAllPatientByProfesionalID(profession.Id);
                LoadListViewPatient(lstPatient);

            }
            catch (CommonException ex)
            {
                MessageBox.Show(Translator.ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Fires on every key press in the picker, but searches only when a date is set.
        /// </summary>
        private void dtBirthDay_KeyDown(object sender, KeyEventArgs e)
        {
            if (dtBirthDay.Value.HasValue) SearchPatientByBirthDay(dtBirthDay.Value.Value);
        }
        /// <summary>
        /// Only the day, month and year of the picked value go to the service; the time of day is
        /// not passed on.
        /// </summary>
        private void SearchPatientByBirthDay(DateTime dtBirthDay)
        {
            try
            {
                ISevicesLib.Factories.AbstractServiceFactory Factory = ISevicesLib.Factories.AbstractServiceFactory.getServiceFactory();
                ISevicesLib.IBusinessServices Services = Factory.CreateBusinessServices();

                IList<PatientEntity> lstPatient = Services.SelectAllPatientByBirthDay(dtBirthDay.Day, dtBirthDay.Month, dtBirthDay.Year);
                LoadListViewPatient(lstPatient);

            }
            catch (CommonException ex)
            {
                MessageBox.Show(Translator.ExceptionTranslator.Translate(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Translator.ExceptionTranslator.UnknowException(ex), "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
    }
}
