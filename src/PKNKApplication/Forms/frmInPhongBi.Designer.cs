namespace PKNKApplication.Forms
{
    partial class frmInPhongBi
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInPhongBi));
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtTen = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtBirthDay = new ExControls.ExDateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cbbProfession = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMaBenhNhan = new System.Windows.Forms.TextBox();
            this.btSearch = new System.Windows.Forms.Button();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.label4 = new System.Windows.Forms.Label();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.lv_Patient = new System.Windows.Forms.ListView();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.lv_Patient_Selected = new System.Windows.Forms.ListView();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader28 = new System.Windows.Forms.ColumnHeader();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtGhiChu = new System.Windows.Forms.TextBox();
            this.bntPrint = new System.Windows.Forms.Button();
            this.bt_Select = new System.Windows.Forms.Button();
            this.bntClose = new System.Windows.Forms.Button();
            this.bntCancel = new System.Windows.Forms.Button();
            this.bt_Remove = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(391, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Mã bệnh nhân";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(579, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Họ và tên";
            // 
            // txtTen
            // 
            this.txtTen.Location = new System.Drawing.Point(639, 21);
            this.txtTen.Name = "txtTen";
            this.txtTen.Size = new System.Drawing.Size(190, 20);
            this.txtTen.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.dtBirthDay);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbbProfession);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtMaBenhNhan);
            this.groupBox1.Controls.Add(this.btSearch);
            this.groupBox1.Controls.Add(this.txtTen);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(5, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(953, 51);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Thông tin tìm kiếm bệnh nhân";
            // 
            // dtBirthDay
            // 
            this.dtBirthDay.Location = new System.Drawing.Point(283, 22);
            this.dtBirthDay.Name = "dtBirthDay";
            this.dtBirthDay.Size = new System.Drawing.Size(92, 20);
            this.dtBirthDay.TabIndex = 12;
            this.dtBirthDay.Value = null;
            this.dtBirthDay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtBirthDay_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(223, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Ngày sinh";
            // 
            // cbbProfession
            // 
            this.cbbProfession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbProfession.FormattingEnabled = true;
            this.cbbProfession.Location = new System.Drawing.Point(91, 21);
            this.cbbProfession.Name = "cbbProfession";
            this.cbbProfession.Size = new System.Drawing.Size(126, 21);
            this.cbbProfession.TabIndex = 10;
            this.cbbProfession.SelectedIndexChanged += new System.EventHandler(this.cbbProfession_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Nghề nghiệp";
            // 
            // txtMaBenhNhan
            // 
            this.txtMaBenhNhan.Location = new System.Drawing.Point(473, 22);
            this.txtMaBenhNhan.Name = "txtMaBenhNhan";
            this.txtMaBenhNhan.Size = new System.Drawing.Size(100, 20);
            this.txtMaBenhNhan.TabIndex = 2;
            // 
            // btSearch
            // 
            this.btSearch.Image = quatevo.Properties.Resources.Zoom_16x16;
            this.btSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSearch.Location = new System.Drawing.Point(861, 17);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(75, 25);
            this.btSearch.TabIndex = 5;
            this.btSearch.Text = "Tìm Kiếm";
            this.btSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Mã";
            this.columnHeader2.Width = 87;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Họ tên";
            this.columnHeader3.Width = 172;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Giới tính";
            this.columnHeader4.Width = 73;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Tuổi";
            this.columnHeader5.Width = 111;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Địa chỉ";
            this.columnHeader6.Width = 143;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Điện thoại cố đinh";
            this.columnHeader7.Width = 123;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Điện thoại di động";
            this.columnHeader8.Width = 149;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(2, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(132, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Danh sách bệnh nhân";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Mã";
            this.columnHeader1.Width = 87;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Họ tên";
            this.columnHeader9.Width = 172;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Giới tính";
            this.columnHeader10.Width = 73;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Tuổi";
            this.columnHeader11.Width = 111;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Địa chỉ";
            this.columnHeader12.Width = 143;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Điện thoại cố đinh";
            this.columnHeader13.Width = 123;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Điện thoại di động";
            this.columnHeader14.Width = 149;
            // 
            // lv_Patient
            // 
            this.lv_Patient.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader15,
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader19,
            this.columnHeader20,
            this.columnHeader21});
            this.lv_Patient.FullRowSelect = true;
            this.lv_Patient.GridLines = true;
            this.lv_Patient.Location = new System.Drawing.Point(5, 100);
            this.lv_Patient.MultiSelect = false;
            this.lv_Patient.Name = "lv_Patient";
            this.lv_Patient.Size = new System.Drawing.Size(959, 206);
            this.lv_Patient.TabIndex = 3;
            this.lv_Patient.UseCompatibleStateImageBehavior = false;
            this.lv_Patient.View = System.Windows.Forms.View.Details;
            this.lv_Patient.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lv_Patient_MouseDoubleClick);
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "Mã";
            this.columnHeader15.Width = 87;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "Họ tên";
            this.columnHeader16.Width = 172;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "Giới tính";
            this.columnHeader17.Width = 73;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "Tuổi";
            this.columnHeader18.Width = 111;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "Địa chỉ";
            this.columnHeader19.Width = 143;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "Điện thoại cố định";
            this.columnHeader20.Width = 123;
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "Điện thoại di động";
            this.columnHeader21.Width = 149;
            // 
            // lv_Patient_Selected
            // 
            this.lv_Patient_Selected.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader22,
            this.columnHeader23,
            this.columnHeader24,
            this.columnHeader25,
            this.columnHeader26,
            this.columnHeader27,
            this.columnHeader28});
            this.lv_Patient_Selected.FullRowSelect = true;
            this.lv_Patient_Selected.GridLines = true;
            this.lv_Patient_Selected.Location = new System.Drawing.Point(5, 345);
            this.lv_Patient_Selected.MultiSelect = false;
            this.lv_Patient_Selected.Name = "lv_Patient_Selected";
            this.lv_Patient_Selected.Size = new System.Drawing.Size(959, 204);
            this.lv_Patient_Selected.TabIndex = 5;
            this.lv_Patient_Selected.UseCompatibleStateImageBehavior = false;
            this.lv_Patient_Selected.View = System.Windows.Forms.View.Details;
            this.lv_Patient_Selected.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lv_Patient_Selected_MouseDoubleClick);
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "Mã";
            this.columnHeader22.Width = 87;
            // 
            // columnHeader23
            // 
            this.columnHeader23.Text = "Họ tên";
            this.columnHeader23.Width = 172;
            // 
            // columnHeader24
            // 
            this.columnHeader24.Text = "Giới tính";
            this.columnHeader24.Width = 73;
            // 
            // columnHeader25
            // 
            this.columnHeader25.Text = "Tuổi";
            this.columnHeader25.Width = 111;
            // 
            // columnHeader26
            // 
            this.columnHeader26.Text = "Địa chỉ";
            this.columnHeader26.Width = 143;
            // 
            // columnHeader27
            // 
            this.columnHeader27.Text = "Điện thoại cố định";
            this.columnHeader27.Width = 123;
            // 
            // columnHeader28
            // 
            this.columnHeader28.Text = "Điện thoại di động";
            this.columnHeader28.Width = 149;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(2, 320);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(304, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Danh sách bệnh nhân được lựa chọn để in phong bì";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(2, 554);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(196, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Ghi chú(Lời nhắn ngoài phong bì)";
            // 
            // txtGhiChu
            // 
            this.txtGhiChu.Location = new System.Drawing.Point(5, 570);
            this.txtGhiChu.Multiline = true;
            this.txtGhiChu.Name = "txtGhiChu";
            this.txtGhiChu.Size = new System.Drawing.Size(959, 48);
            this.txtGhiChu.TabIndex = 7;
            // 
            // bntPrint
            // 
            this.bntPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bntPrint.Image = quatevo.Properties.Resources.Printer_16x16_2;
            this.bntPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bntPrint.Location = new System.Drawing.Point(673, 624);
            this.bntPrint.Name = "bntPrint";
            this.bntPrint.Size = new System.Drawing.Size(88, 25);
            this.bntPrint.TabIndex = 12;
            this.bntPrint.Text = "In Phong bì";
            this.bntPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bntPrint.UseVisualStyleBackColor = true;
            this.bntPrint.Click += new System.EventHandler(this.bntPrint_Click);
            // 
            // bt_Select
            // 
            this.bt_Select.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bt_Select.Image = quatevo.Properties.Resources.down_16x16;
            this.bt_Select.Location = new System.Drawing.Point(325, 314);
            this.bt_Select.Name = "bt_Select";
            this.bt_Select.Size = new System.Drawing.Size(39, 25);
            this.bt_Select.TabIndex = 12;
            this.bt_Select.UseVisualStyleBackColor = true;
            this.bt_Select.Click += new System.EventHandler(this.bt_Select_Click);
            // 
            // bntClose
            // 
            this.bntClose.Image = quatevo.Properties.Resources.Close_16x16;
            this.bntClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bntClose.Location = new System.Drawing.Point(894, 624);
            this.bntClose.Name = "bntClose";
            this.bntClose.Size = new System.Drawing.Size(70, 25);
            this.bntClose.TabIndex = 13;
            this.bntClose.Text = "Đóng lại";
            this.bntClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bntClose.UseVisualStyleBackColor = true;
            this.bntClose.Click += new System.EventHandler(this.bntClose_Click);
            // 
            // bntCancel
            // 
            this.bntCancel.Image = quatevo.Properties.Resources.Delete_16x16;
            this.bntCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bntCancel.Location = new System.Drawing.Point(767, 624);
            this.bntCancel.Name = "bntCancel";
            this.bntCancel.Size = new System.Drawing.Size(67, 25);
            this.bntCancel.TabIndex = 13;
            this.bntCancel.Text = "Hủy bỏ";
            this.bntCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bntCancel.UseVisualStyleBackColor = true;
            this.bntCancel.Click += new System.EventHandler(this.bntCancel_Click);
            // 
            // bt_Remove
            // 
            this.bt_Remove.Image = quatevo.Properties.Resources.up_16x16;
            this.bt_Remove.Location = new System.Drawing.Point(370, 314);
            this.bt_Remove.Name = "bt_Remove";
            this.bt_Remove.Size = new System.Drawing.Size(39, 25);
            this.bt_Remove.TabIndex = 13;
            this.bt_Remove.UseVisualStyleBackColor = true;
            this.bt_Remove.Click += new System.EventHandler(this.bt_Remove_Click);
            // 
            // frmInPhongBi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(970, 655);
            this.Controls.Add(this.bntPrint);
            this.Controls.Add(this.bt_Select);
            this.Controls.Add(this.bntClose);
            this.Controls.Add(this.bntCancel);
            this.Controls.Add(this.bt_Remove);
            this.Controls.Add(this.txtGhiChu);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lv_Patient_Selected);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lv_Patient);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInPhongBi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "In phong bì";
            this.Load += new System.EventHandler(this.frmInPhongBi_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtTen;
        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMaBenhNhan;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbbProfession;
        private ExControls.ExDateTimePicker dtBirthDay;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ListView lv_Patient;
        private System.Windows.Forms.ListView lv_Patient_Selected;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtGhiChu;
        private System.Windows.Forms.Button bt_Select;
        private System.Windows.Forms.Button bt_Remove;
        private System.Windows.Forms.Button bntCancel;
        private System.Windows.Forms.Button bntPrint;
        private System.Windows.Forms.Button bntClose;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.ColumnHeader columnHeader21;
        private System.Windows.Forms.ColumnHeader columnHeader22;
        private System.Windows.Forms.ColumnHeader columnHeader23;
        private System.Windows.Forms.ColumnHeader columnHeader24;
        private System.Windows.Forms.ColumnHeader columnHeader25;
        private System.Windows.Forms.ColumnHeader columnHeader26;
        private System.Windows.Forms.ColumnHeader columnHeader27;
        private System.Windows.Forms.ColumnHeader columnHeader28;
    }
}
