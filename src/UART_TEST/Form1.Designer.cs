namespace UART_TEST
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SetURL = new System.Windows.Forms.Button();
            this.SetID = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.SetEnc = new System.Windows.Forms.Button();
            this.SetMode = new System.Windows.Forms.Button();
            this.SetPassWord = new System.Windows.Forms.Button();
            this.SetURL_2 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.GetURL = new System.Windows.Forms.Button();
            this.GetURL_2 = new System.Windows.Forms.Button();
            this.GetID = new System.Windows.Forms.Button();
            this.GetMode = new System.Windows.Forms.Button();
            this.GetEnc = new System.Windows.Forms.Button();
            this.GetPassWord = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.GetVersion = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // serialPort1
            //
            this.serialPort1.BaudRate = 115200;
            //
            // comboBox1
            //
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(139, 15);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(4);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(125, 24);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.DropDown += new System.EventHandler(this.comboBox1_DropDown);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(18, 23);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "COMポート";
            //
            // button1
            //
            this.button1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button1.Location = new System.Drawing.Point(293, 11);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(112, 31);
            this.button1.TabIndex = 2;
            this.button1.Text = "START";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(18, 58);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "IDm";
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(28, 230);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 16);
            this.label5.TabIndex = 15;
            this.label5.Text = "レスポンス";
            //
            // SetURL
            //
            this.SetURL.Location = new System.Drawing.Point(31, 110);
            this.SetURL.Name = "SetURL";
            this.SetURL.Size = new System.Drawing.Size(75, 27);
            this.SetURL.TabIndex = 16;
            this.SetURL.Text = "SetURL";
            this.SetURL.UseVisualStyleBackColor = true;
            this.SetURL.Click += new System.EventHandler(this.SetURL_Click);
            //
            // SetID
            //
            this.SetID.Location = new System.Drawing.Point(201, 109);
            this.SetID.Name = "SetID";
            this.SetID.Size = new System.Drawing.Size(75, 27);
            this.SetID.TabIndex = 17;
            this.SetID.Text = "SetID";
            this.SetID.UseVisualStyleBackColor = true;
            this.SetID.Visible = false;
            this.SetID.Click += new System.EventHandler(this.SetID_Click);
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 152);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 16);
            this.label6.TabIndex = 18;
            this.label6.Text = "送信データ";
            //
            // textBox1
            //
            this.textBox1.Location = new System.Drawing.Point(31, 171);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(610, 23);
            this.textBox1.TabIndex = 19;
            //
            // label11
            //
            this.label11.BackColor = System.Drawing.SystemColors.Window;
            this.label11.Location = new System.Drawing.Point(103, 230);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(538, 24);
            this.label11.TabIndex = 24;
            //
            // label7
            //
            this.label7.BackColor = System.Drawing.SystemColors.Window;
            this.label7.Location = new System.Drawing.Point(120, 56);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(486, 27);
            this.label7.TabIndex = 25;
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // SetEnc
            //
            this.SetEnc.Location = new System.Drawing.Point(373, 110);
            this.SetEnc.Name = "SetEnc";
            this.SetEnc.Size = new System.Drawing.Size(75, 26);
            this.SetEnc.TabIndex = 32;
            this.SetEnc.Text = "SetEnc";
            this.SetEnc.UseVisualStyleBackColor = true;
            this.SetEnc.Visible = false;
            this.SetEnc.Click += new System.EventHandler(this.SetEnc_Click);
            //
            // SetMode
            //
            this.SetMode.Location = new System.Drawing.Point(282, 110);
            this.SetMode.Name = "SetMode";
            this.SetMode.Size = new System.Drawing.Size(85, 27);
            this.SetMode.TabIndex = 33;
            this.SetMode.Text = "SetMode";
            this.SetMode.UseVisualStyleBackColor = true;
            this.SetMode.Visible = false;
            this.SetMode.Click += new System.EventHandler(this.SetMode_Click);
            //
            // SetPassWord
            //
            this.SetPassWord.Location = new System.Drawing.Point(454, 110);
            this.SetPassWord.Name = "SetPassWord";
            this.SetPassWord.Size = new System.Drawing.Size(109, 26);
            this.SetPassWord.TabIndex = 34;
            this.SetPassWord.Text = "SetPassWord";
            this.SetPassWord.UseVisualStyleBackColor = true;
            this.SetPassWord.Visible = false;
            this.SetPassWord.Click += new System.EventHandler(this.SetPassWord_Click);
            //
            // SetURL_2
            //
            this.SetURL_2.Location = new System.Drawing.Point(112, 110);
            this.SetURL_2.Name = "SetURL_2";
            this.SetURL_2.Size = new System.Drawing.Size(83, 26);
            this.SetURL_2.TabIndex = 35;
            this.SetURL_2.Text = "SetURL_2";
            this.SetURL_2.UseVisualStyleBackColor = true;
            this.SetURL_2.Click += new System.EventHandler(this.SetURL_2_Click);
            //
            // button2
            //
            this.button2.Location = new System.Drawing.Point(343, 382);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(8, 8);
            this.button2.TabIndex = 36;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            //
            // GetURL
            //
            this.GetURL.Location = new System.Drawing.Point(31, 288);
            this.GetURL.Name = "GetURL";
            this.GetURL.Size = new System.Drawing.Size(75, 27);
            this.GetURL.TabIndex = 37;
            this.GetURL.Text = "GetURL";
            this.GetURL.UseVisualStyleBackColor = true;
            this.GetURL.Click += new System.EventHandler(this.GetURL_Click);
            //
            // GetURL_2
            //
            this.GetURL_2.Location = new System.Drawing.Point(112, 288);
            this.GetURL_2.Name = "GetURL_2";
            this.GetURL_2.Size = new System.Drawing.Size(83, 27);
            this.GetURL_2.TabIndex = 38;
            this.GetURL_2.Text = "GetURL_2";
            this.GetURL_2.UseVisualStyleBackColor = true;
            this.GetURL_2.Click += new System.EventHandler(this.GetURL_2_Click);
            //
            // GetID
            //
            this.GetID.Location = new System.Drawing.Point(201, 288);
            this.GetID.Name = "GetID";
            this.GetID.Size = new System.Drawing.Size(75, 27);
            this.GetID.TabIndex = 39;
            this.GetID.Text = "GetID";
            this.GetID.UseVisualStyleBackColor = true;
            this.GetID.Visible = false;
            this.GetID.Click += new System.EventHandler(this.GetID_Click);
            //
            // GetMode
            //
            this.GetMode.Location = new System.Drawing.Point(282, 288);
            this.GetMode.Name = "GetMode";
            this.GetMode.Size = new System.Drawing.Size(85, 27);
            this.GetMode.TabIndex = 40;
            this.GetMode.Text = "GetMode";
            this.GetMode.UseVisualStyleBackColor = true;
            this.GetMode.Visible = false;
            this.GetMode.Click += new System.EventHandler(this.GetMode_Click);
            //
            // GetEnc
            //
            this.GetEnc.Location = new System.Drawing.Point(373, 288);
            this.GetEnc.Name = "GetEnc";
            this.GetEnc.Size = new System.Drawing.Size(75, 27);
            this.GetEnc.TabIndex = 41;
            this.GetEnc.Text = "GetEnc";
            this.GetEnc.UseVisualStyleBackColor = true;
            this.GetEnc.Visible = false;
            this.GetEnc.Click += new System.EventHandler(this.GetEnc_Click);
            //
            // GetPassWord
            //
            this.GetPassWord.Location = new System.Drawing.Point(454, 288);
            this.GetPassWord.Name = "GetPassWord";
            this.GetPassWord.Size = new System.Drawing.Size(109, 27);
            this.GetPassWord.TabIndex = 42;
            this.GetPassWord.Text = "GetPassWord";
            this.GetPassWord.UseVisualStyleBackColor = true;
            this.GetPassWord.Visible = false;
            this.GetPassWord.Click += new System.EventHandler(this.GetPassWord_Click);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(28, 335);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 16);
            this.label3.TabIndex = 43;
            this.label3.Text = "受信データ";
            //
            // label4
            //
            this.label4.BackColor = System.Drawing.SystemColors.Window;
            this.label4.Location = new System.Drawing.Point(31, 356);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(610, 23);
            this.label4.TabIndex = 44;
            //
            // GetVersion
            //
            this.GetVersion.Location = new System.Drawing.Point(569, 288);
            this.GetVersion.Name = "GetVersion";
            this.GetVersion.Size = new System.Drawing.Size(96, 27);
            this.GetVersion.TabIndex = 45;
            this.GetVersion.Text = "GetVersion";
            this.GetVersion.UseVisualStyleBackColor = true;
            this.GetVersion.Visible = false;
            this.GetVersion.Click += new System.EventHandler(this.GetVersion_Click);
            //
            // Form1
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(700, 427);
            this.Controls.Add(this.GetVersion);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.GetPassWord);
            this.Controls.Add(this.GetEnc);
            this.Controls.Add(this.GetMode);
            this.Controls.Add(this.GetID);
            this.Controls.Add(this.GetURL_2);
            this.Controls.Add(this.GetURL);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.SetURL_2);
            this.Controls.Add(this.SetPassWord);
            this.Controls.Add(this.SetMode);
            this.Controls.Add(this.SetEnc);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.SetID);
            this.Controls.Add(this.SetURL);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Form1";
            this.Text = "CALVIRA-UART";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
		private System.IO.Ports.SerialPort serialPort1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button SetURL;
        private System.Windows.Forms.Button SetID;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button SetEnc;
        private System.Windows.Forms.Button SetMode;
        private System.Windows.Forms.Button SetPassWord;
        private System.Windows.Forms.Button SetURL_2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button GetURL;
        private System.Windows.Forms.Button GetURL_2;
        private System.Windows.Forms.Button GetID;
        private System.Windows.Forms.Button GetMode;
        private System.Windows.Forms.Button GetEnc;
        private System.Windows.Forms.Button GetPassWord;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button GetVersion;
    }
}
