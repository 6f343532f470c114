/*
 * Drives frmInPhongBi on a fresh database with two professions and three patients. The tests cover
 * loading, searching by code, name, profession and birth date, moving patients to the chosen list
 * and back, and printing. Messages the form shows are captured and compared.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ExControls;
using PKNKApplication.Forms;
using Xunit;

namespace quatevo.Tests
{
    public class InPhongBiTests : IDisposable
    {
        private frmInPhongBi form;

        public InPhongBiTests()
        {
            // The second patient has no birthday, an empty Year and Age 40, so its age column
            // comes from Age; the other two have a birth year and Age 0.
            string patients = "INSERT INTO professions (ProfessionName) VALUES ('Giáo viên'), ('Bác sĩ');"
                + "INSERT INTO patients (FirstName, Name, Sex, BirthDay, Year, Age, Address, Phone, ProfessionId) VALUES "
                + "('Nguyễn Văn', 'An', 1, '1980-05-12', '1980', 0, '12 Lê Lợi, Hà Nội', '0241234', 1),"
                + "('Trần Thị', 'Bình', 0, NULL, '', 40, '34 Trần Phú, Huế', '', 2),"
                + "('Lê Văn', 'Cường', 1, '1990-01-02', '1990', 0, '56 Nguyễn Huệ, TP HCM', '', 1);";
            TestSupport.Start(patients);
            form = new frmInPhongBi();
            form.Show();
        }

        /// <summary>
        /// xUnit calls Dispose after each test, closing the form that the constructor showed.
        /// </summary>
        public void Dispose()
        {
            form.Close();
        }

        private ListView Patients
        {
            get { return TestSupport.Control<ListView>(form, "lv_Patient"); }
        }

        private ListView Selected
        {
            get { return TestSupport.Control<ListView>(form, "lv_Patient_Selected"); }
        }

        private static string[] Names(ListView list)
        {
            // SubItems[1] is the full-name column: first name and name joined by a space.
            return list.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToArray();
        }

        private void Click(string button)
        {
            TestSupport.Control<Button>(form, button).PerformClick();
        }

        private void Search(string code, string name)
        {
            TestSupport.Control<TextBox>(form, "txtMaBenhNhan").Text = code;
            TestSupport.Control<TextBox>(form, "txtTen").Text = name;
            Click("btSearch");
        }

        [Fact]
        public void Opening_lists_the_newest_patients_and_the_sorted_professions()
        {
            Assert.Equal(new[] { "Nguyễn Văn An", "Trần Thị Bình", "Lê Văn Cường" }, Names(Patients));
            // The code column pads the id to six digits (2 becomes 000002), and Sex 0 shows as Nữ.
            Assert.Equal(new[] { "000002", "Trần Thị Bình", "Nữ", "40", "34 Trần Phú, Huế", "", "" },
                Patients.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text).ToArray());
            // A patient with a birth year shows the current year minus that year, not the stored
            // Age of 0.
            Assert.Equal((DateTime.Now.Year - 1980).ToString(), Patients.Items[0].SubItems[3].Text);
            ComboBox professions = TestSupport.Control<ComboBox>(form, "cbbProfession");
            // Professions are listed by name after an empty first entry.
            Assert.Equal(new[] { "", "Bác sĩ", "Giáo viên" }, professions.Items.Cast<Entities.ProfessionEntity>().Select(p => p.ProfessionName).ToArray());

            // Eleven more patients make 14. After Cancel reloads, 12 rows remain, starting at id
            // 3, so the newest 12 are kept in ascending id order.
            TestSupport.Exec("USE " + TestSupport.DB_NAME + "; INSERT INTO patients (FirstName, Name) VALUES "
                + string.Join(",", Enumerable.Range(1, 11).Select(i => "('Bệnh nhân', 'Số " + i + "')")));
            Click("bntCancel");
            Assert.Equal(12, Patients.Items.Count);
            Assert.Equal("Lê Văn Cường", Names(Patients)[0]);
        }

        [Fact]
        public void Each_search_finds_the_right_patients()
        {
            // Name search ignores case: lowercase văn matches An and Cường but not Bình.
            Search("", "văn");
            Assert.Equal(new[] { "Nguyễn Văn An", "Lê Văn Cường" }, Names(Patients));
            Search("000003", "");
            Assert.Equal(new[] { "Lê Văn Cường" }, Names(Patients));
            // A non-numeric code shows one message and leaves the previous result in place.
            Assert.Equal(new[] { "Mã bệnh nhân phải là số!" }, TestSupport.Messages(() => Search("abc", "")));
            Assert.Equal(new[] { "Lê Văn Cường" }, Names(Patients));

            ComboBox professions = TestSupport.Control<ComboBox>(form, "cbbProfession");
            // Index 2 is Giáo viên (index 0 is the empty entry), which is profession 1, held by An
            // and Cường; the earlier code filter no longer narrows the list.
            professions.SelectedIndex = 2;
            Assert.Equal(new[] { "Nguyễn Văn An", "Lê Văn Cường" }, Names(Patients));

            ExDateTimePicker birthDay = TestSupport.Control<ExDateTimePicker>(form, "dtBirthDay");
            // 2/1/1990 is read day first as 2 January 1990, which matches Cường's stored birthday.
            birthDay.Text = "2/1/1990";
            // Enter is passed to the protected OnKeyDown through TestSupport.Invoke, which runs
            // the date search.
            TestSupport.Invoke(birthDay, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal(new[] { "Lê Văn Cường" }, Names(Patients));

            birthDay.Text = "31/02/1990";
            // 31/02/1990 is not a real date, so validating the form shows the format message.
            Assert.Contains("Định dạng ngày tháng không hợp lệ. Hãy nhập theo định dạng: Ngày/Tháng/Năm.",
                TestSupport.Messages(() => form.ValidateChildren()));
            birthDay.Text = "";
        }

        [Fact]
        public void Patients_move_between_the_lists_and_cancel_empties_the_choice()
        {
            Patients.Items[0].Selected = true;
            Click("bt_Select");
            // After the first move, Bình, formerly item 1, is item 0, so the same index picks the
            // next patient.
            Patients.Items[0].Selected = true;
            Click("bt_Select");
            Assert.Equal(new[] { "Lê Văn Cường" }, Names(Patients));
            Assert.Equal(new[] { "Nguyễn Văn An", "Trần Thị Bình" }, Names(Selected));

            Selected.Items[0].Selected = true;
            Click("bt_Remove");
            // A removed patient goes back to the end of the list, not to its id position.
            Assert.Equal(new[] { "Lê Văn Cường", "Nguyễn Văn An" }, Names(Patients));
            Assert.Equal(new[] { "Trần Thị Bình" }, Names(Selected));

            TestSupport.Control<TextBox>(form, "txtGhiChu").Text = "Chúc mừng năm mới";
            // Cancel empties the chosen list and the note, and reloads all three patients.
            Click("bntCancel");
            Assert.Empty(Selected.Items);
            Assert.Equal("", TestSupport.Control<TextBox>(form, "txtGhiChu").Text);
            Assert.Equal(3, Patients.Items.Count);
        }

        [Fact]
        public void Printing_sends_the_chosen_patients_and_the_note_to_the_report()
        {
            // Printing with no chosen patient only shows a message.
            Assert.Equal(new[] { "Vui lòng đưa vào danh sách bệnh nhân cần in !" }, TestSupport.Messages(() => Click("bntPrint")));

            Patients.Items[0].Selected = true;
            Click("bt_Select");
            // Item 1 is now Cường, since An has left the list.
            Patients.Items[1].Selected = true;
            Click("bt_Select");
            TestSupport.Control<TextBox>(form, "txtGhiChu").Text = "Chúc mừng năm mới";
            Selected.SelectedItems.Clear();
            TextWriter console = Console.Out;
            StringWriter printed = new StringWriter();
            // The report writes each data row to the console, so output is captured here; the
            // finally block restores the console even if the click throws.
            Console.SetOut(printed);
            try
            {
                Click("bntPrint");
            }
            finally
            {
                Console.SetOut(console);
            }

            // Each row starts with the report class name, followed by name, address and note
            // joined by " | ", in the order the patients were chosen.
            Assert.Equal("crystalInPhongBi: Nguyễn Văn An | 12 Lê Lợi, Hà Nội | Chúc mừng năm mới" + Environment.NewLine
                + "crystalInPhongBi: Lê Văn Cường | 56 Nguyễn Huệ, TP HCM | Chúc mừng năm mới" + Environment.NewLine, printed.ToString());
        }
    }
}
