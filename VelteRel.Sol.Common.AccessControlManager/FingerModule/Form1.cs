/*
 * Shows a fingerprint enrollment window whose start and enroll buttons both open a FingerScan
 * dialog modally. While that dialog is open, each completed read it reports puts the read's text
 * into tbFingerPrint and its image into pbFingerPrint. When the dialog closes, the name of its
 * DialogResult goes into edtRC_Result. The other buttons and the six step labels are only laid
 * out.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelteRel.Sol.Common.AccessControlManager.FingerModule
{
    /// <summary>
    /// Enrollment dialog: centered on screen, with no minimize or maximize box and no taskbar
    /// entry.
    /// </summary>
    public class Form1 : Form
    {
        public Form1()
        {
            // Every control field stays null until this runs.
            InitializeComponent();
        }

        /// <summary>
        /// Wired to btnRegFingerPrint.Click. The six step labels beside it alternate: odd steps ask
        /// to place the finger, even steps to lift it.
        /// </summary>
        private void btnRegFingerPrint_Click(object sender, EventArgs e)
        {
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // disposes it once ShowDialog returns.
            using (FingerScan dlg = new FingerScan())
            {
                dlg.ShowAddedFingerImages = true;
                // The handler can run more than once while the dialog is open, and each read
                // overwrites the previous text and image.
                dlg.ReadFingerCompleted += (data, img) =>
                {
                    tbFingerPrint.Text = data;
                    // The old image is disposed only after the PictureBox holds the new one, so
                    // the control never paints a disposed image.
                    Image previous = pbFingerPrint.Image;
                    pbFingerPrint.Image = img;
                    // The designer sets no Image, so this is null on the first read.
                    if (previous != null)
                        previous.Dispose();
                };
                // ShowDialog(this) makes this form the owner and blocks until the dialog closes;
                // the result is stored by enum name, such as "OK" or "Cancel".
                edtRC_Result.Text = dlg.ShowDialog(this).ToString();
            }
        }

        /// <summary>
        /// Only this handler and btnRegFingerPrint_Click are wired. The other buttons have no Click
        /// handler.
        /// </summary>
        private void btnEnroll_Click(object sender, EventArgs e)
        {
            // The shared handler ignores sender, so passing btnEnroll through changes nothing.
            btnRegFingerPrint_Click(sender, e);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null and only base.Dispose
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnFingerEnrollCancel = new System.Windows.Forms.Button();
            this.btnReadTemplate = new System.Windows.Forms.Button();
            this.btnEnroll = new System.Windows.Forms.Button();
            this.btnScanImage = new System.Windows.Forms.Button();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.edtRC_Result = new System.Windows.Forms.TextBox();
            this.tbFingerPrint = new System.Windows.Forms.TextBox();
            this.pbFingerPrint = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnRegFingerPrint = new System.Windows.Forms.Button();
            this.lbEnrollStep1 = new System.Windows.Forms.Label();
            this.lbEnrollStep2 = new System.Windows.Forms.Label();
            this.lbEnrollStep3 = new System.Windows.Forms.Label();
            this.lbEnrollStep4 = new System.Windows.Forms.Label();
            this.lbEnrollStep6 = new System.Windows.Forms.Label();
            this.lbEnrollStep5 = new System.Windows.Forms.Label();
            this.btnScanTemplate = new System.Windows.Forms.Button();
            this.btnFingerScan = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbFingerPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // btnFingerEnrollCancel
            // 
            this.btnFingerEnrollCancel.Location = new System.Drawing.Point(542, 466);
            this.btnFingerEnrollCancel.Name = "btnFingerEnrollCancel";
            this.btnFingerEnrollCancel.Size = new System.Drawing.Size(80, 30);
            this.btnFingerEnrollCancel.TabIndex = 6;
            this.btnFingerEnrollCancel.Text = "등록취소";
            this.btnFingerEnrollCancel.UseVisualStyleBackColor = true;
            // 
            // btnReadTemplate
            // 
            this.btnReadTemplate.Location = new System.Drawing.Point(628, 466);
            this.btnReadTemplate.Name = "btnReadTemplate";
            this.btnReadTemplate.Size = new System.Drawing.Size(80, 30);
            this.btnReadTemplate.TabIndex = 2;
            this.btnReadTemplate.Text = "지문읽기";
            this.btnReadTemplate.UseVisualStyleBackColor = true;
            // 
            // btnEnroll
            // 
            this.btnEnroll.Location = new System.Drawing.Point(456, 466);
            this.btnEnroll.Name = "btnEnroll";
            this.btnEnroll.Size = new System.Drawing.Size(80, 30);
            this.btnEnroll.TabIndex = 3;
            this.btnEnroll.Text = "지문등록";
            this.btnEnroll.UseVisualStyleBackColor = true;
            this.btnEnroll.Click += new System.EventHandler(this.btnEnroll_Click);
            // 
            // btnScanImage
            // 
            this.btnScanImage.Location = new System.Drawing.Point(111, 466);
            this.btnScanImage.Name = "btnScanImage";
            this.btnScanImage.Size = new System.Drawing.Size(80, 30);
            this.btnScanImage.TabIndex = 4;
            this.btnScanImage.Text = "이미지읽기";
            this.btnScanImage.UseVisualStyleBackColor = true;
            // 
            // btnClearAll
            // 
            this.btnClearAll.Location = new System.Drawing.Point(25, 466);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(80, 30);
            this.btnClearAll.TabIndex = 5;
            this.btnClearAll.Text = "초기화";
            this.btnClearAll.UseVisualStyleBackColor = true;
            // 
            // edtRC_Result
            // 
            this.edtRC_Result.Location = new System.Drawing.Point(25, 502);
            this.edtRC_Result.Multiline = true;
            this.edtRC_Result.Name = "edtRC_Result";
            this.edtRC_Result.Size = new System.Drawing.Size(200, 50);
            this.edtRC_Result.TabIndex = 7;
            // 
            // tbFingerPrint
            // 
            this.tbFingerPrint.Location = new System.Drawing.Point(370, 502);
            this.tbFingerPrint.Multiline = true;
            this.tbFingerPrint.Name = "tbFingerPrint";
            this.tbFingerPrint.Size = new System.Drawing.Size(200, 50);
            this.tbFingerPrint.TabIndex = 8;
            // 
            // pbFingerPrint
            // 
            this.pbFingerPrint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbFingerPrint.Location = new System.Drawing.Point(9, 45);
            this.pbFingerPrint.Margin = new System.Windows.Forms.Padding(0);
            this.pbFingerPrint.Name = "pbFingerPrint";
            this.pbFingerPrint.Size = new System.Drawing.Size(256, 288);
            this.pbFingerPrint.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbFingerPrint.TabIndex = 9;
            this.pbFingerPrint.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(898, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "label1";
            // 
            // btnRegFingerPrint
            // 
            this.btnRegFingerPrint.Font = new System.Drawing.Font("굴림", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnRegFingerPrint.Location = new System.Drawing.Point(583, 123);
            this.btnRegFingerPrint.Name = "btnRegFingerPrint";
            this.btnRegFingerPrint.Size = new System.Drawing.Size(395, 40);
            this.btnRegFingerPrint.TabIndex = 11;
            this.btnRegFingerPrint.Text = "지문 등록 시작";
            this.btnRegFingerPrint.UseVisualStyleBackColor = true;
            this.btnRegFingerPrint.Click += new System.EventHandler(this.btnRegFingerPrint_Click);
            // 
            // lbEnrollStep1
            // 
            this.lbEnrollStep1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbEnrollStep1.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbEnrollStep1.Location = new System.Drawing.Point(583, 172);
            this.lbEnrollStep1.Name = "lbEnrollStep1";
            this.lbEnrollStep1.Size = new System.Drawing.Size(395, 25);
            this.lbEnrollStep1.TabIndex = 12;
            this.lbEnrollStep1.Text = "1. 지문등록기에 손가락을 올려 주십시오.";
            this.lbEnrollStep1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbEnrollStep2
            // 
            this.lbEnrollStep2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbEnrollStep2.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbEnrollStep2.Location = new System.Drawing.Point(583, 206);
            this.lbEnrollStep2.Name = "lbEnrollStep2";
            this.lbEnrollStep2.Size = new System.Drawing.Size(395, 25);
            this.lbEnrollStep2.TabIndex = 12;
            this.lbEnrollStep2.Text = "2. 지문등록기에서 손가락을 떼어 주십시오.";
            this.lbEnrollStep2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbEnrollStep3
            // 
            this.lbEnrollStep3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbEnrollStep3.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbEnrollStep3.Location = new System.Drawing.Point(583, 240);
            this.lbEnrollStep3.Name = "lbEnrollStep3";
            this.lbEnrollStep3.Size = new System.Drawing.Size(395, 25);
            this.lbEnrollStep3.TabIndex = 12;
            this.lbEnrollStep3.Text = "3. 지문등록기에 손가락을 올려 주십시오.";
            this.lbEnrollStep3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbEnrollStep4
            // 
            this.lbEnrollStep4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbEnrollStep4.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbEnrollStep4.Location = new System.Drawing.Point(583, 274);
            this.lbEnrollStep4.Name = "lbEnrollStep4";
            this.lbEnrollStep4.Size = new System.Drawing.Size(395, 25);
            this.lbEnrollStep4.TabIndex = 12;
            this.lbEnrollStep4.Text = "4. 지문등록기에서 손가락을 떼어 주십시오.";
            this.lbEnrollStep4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbEnrollStep6
            // 
            this.lbEnrollStep6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbEnrollStep6.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbEnrollStep6.Location = new System.Drawing.Point(583, 342);
            this.lbEnrollStep6.Name = "lbEnrollStep6";
            this.lbEnrollStep6.Size = new System.Drawing.Size(395, 25);
            this.lbEnrollStep6.TabIndex = 13;
            this.lbEnrollStep6.Text = "6. 지문등록기에서 손가락을 떼어 주십시오.";
            this.lbEnrollStep6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbEnrollStep5
            // 
            this.lbEnrollStep5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbEnrollStep5.Font = new System.Drawing.Font("굴림", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lbEnrollStep5.Location = new System.Drawing.Point(583, 308);
            this.lbEnrollStep5.Name = "lbEnrollStep5";
            this.lbEnrollStep5.Size = new System.Drawing.Size(395, 25);
            this.lbEnrollStep5.TabIndex = 14;
            this.lbEnrollStep5.Text = "5. 지문등록기에 손가락을 올려 주십시오.";
            this.lbEnrollStep5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnScanTemplate
            // 
            this.btnScanTemplate.Location = new System.Drawing.Point(197, 466);
            this.btnScanTemplate.Name = "btnScanTemplate";
            this.btnScanTemplate.Size = new System.Drawing.Size(80, 30);
            this.btnScanTemplate.TabIndex = 15;
            this.btnScanTemplate.Text = "지문읽기";
            this.btnScanTemplate.UseVisualStyleBackColor = true;
            // 
            // btnFingerScan
            // 
            this.btnFingerScan.Location = new System.Drawing.Point(9, 12);
            this.btnFingerScan.Name = "btnFingerScan";
            this.btnFingerScan.Size = new System.Drawing.Size(256, 30);
            this.btnFingerScan.TabIndex = 16;
            this.btnFingerScan.Text = "지문읽기";
            this.btnFingerScan.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1111, 625);
            this.Controls.Add(this.btnFingerScan);
            this.Controls.Add(this.btnScanTemplate);
            this.Controls.Add(this.lbEnrollStep6);
            this.Controls.Add(this.lbEnrollStep5);
            this.Controls.Add(this.lbEnrollStep4);
            this.Controls.Add(this.lbEnrollStep2);
            this.Controls.Add(this.lbEnrollStep3);
            this.Controls.Add(this.lbEnrollStep1);
            this.Controls.Add(this.btnRegFingerPrint);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pbFingerPrint);
            this.Controls.Add(this.tbFingerPrint);
            this.Controls.Add(this.edtRC_Result);
            this.Controls.Add(this.btnFingerEnrollCancel);
            this.Controls.Add(this.btnReadTemplate);
            this.Controls.Add(this.btnEnroll);
            this.Controls.Add(this.btnScanImage);
            this.Controls.Add(this.btnClearAll);
            
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "지문등록";
            ((System.ComponentModel.ISupportInitialize)(this.pbFingerPrint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnFingerEnrollCancel;
        private System.Windows.Forms.Button btnReadTemplate;
        private System.Windows.Forms.Button btnEnroll;
        private System.Windows.Forms.Button btnScanImage;
        private System.Windows.Forms.Button btnClearAll;
        /// <summary>
        /// Public, so code outside the form can read or set the result text.
        /// </summary>
        public System.Windows.Forms.TextBox edtRC_Result;
        /// <summary>
        /// Holds the text from the last completed read and, like edtRC_Result, is public.
        /// </summary>
        public System.Windows.Forms.TextBox tbFingerPrint;
        private System.Windows.Forms.PictureBox pbFingerPrint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnRegFingerPrint;
        private System.Windows.Forms.Label lbEnrollStep1;
        private System.Windows.Forms.Label lbEnrollStep2;
        private System.Windows.Forms.Label lbEnrollStep3;
        private System.Windows.Forms.Label lbEnrollStep4;
        private System.Windows.Forms.Label lbEnrollStep6;
        private System.Windows.Forms.Label lbEnrollStep5;
        private System.Windows.Forms.Button btnScanTemplate;
        private System.Windows.Forms.Button btnFingerScan;
    }
}
