namespace VelteRel.Sol.Common.AccessControlManager
{
    partial class FingerScan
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnFingerPrintRead = new System.Windows.Forms.Button();
            this.picFingerPrint = new System.Windows.Forms.PictureBox();
            this.btnOk = new VelteRel.Sol.Common.WinForms.Smart.SmartButton();
            this.btnCancel = new VelteRel.Sol.Common.WinForms.Smart.SmartButton();
            this.lblMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picFingerPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(159, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "손가락을 지문스캐너에 대고";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(158, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "[지문읽기] 버튼을 누르세요.";
            // 
            // btnFingerPrintRead
            // 
            this.btnFingerPrintRead.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnFingerPrintRead.FlatAppearance.BorderSize = 0;
            this.btnFingerPrintRead.Image = global::VelteRel.Sol.Common.AccessControlManager.Properties.Resources.fingerprint_zoom;
            this.btnFingerPrintRead.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFingerPrintRead.Location = new System.Drawing.Point(197, 24);
            this.btnFingerPrintRead.Name = "btnFingerPrintRead";
            this.btnFingerPrintRead.Size = new System.Drawing.Size(120, 45);
            this.btnFingerPrintRead.TabIndex = 52;
            this.btnFingerPrintRead.Text = "지문읽기(F2)";
            this.btnFingerPrintRead.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFingerPrintRead.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFingerPrintRead.UseVisualStyleBackColor = true;
            this.btnFingerPrintRead.Click += new System.EventHandler(this.btnFingerPrintRead_Click);
            // 
            // picFingerPrint
            // 
            this.picFingerPrint.Location = new System.Drawing.Point(29, 82);
            this.picFingerPrint.Margin = new System.Windows.Forms.Padding(20);
            this.picFingerPrint.Name = "picFingerPrint";
            this.picFingerPrint.Size = new System.Drawing.Size(288, 324);
            this.picFingerPrint.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picFingerPrint.TabIndex = 53;
            this.picFingerPrint.TabStop = false;
            this.picFingerPrint.Paint += new System.Windows.Forms.PaintEventHandler(this.picFingerPrint_Paint);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.ClickBottomColor = System.Drawing.Color.FromArgb(45, 105, 235);
            this.btnOk.ClickBoundColor = System.Drawing.Color.FromArgb(45, 105, 235);
            this.btnOk.Clicked = false;
            this.btnOk.ClickTextColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOk.ClickTopColor = System.Drawing.Color.FromArgb(23, 78, 198);
            this.btnOk.CornerRadius = 3;
            this.btnOk.DisableBottomColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.btnOk.DisableBoundColor = System.Drawing.Color.FromArgb(208, 208, 208);
            this.btnOk.DisableTextColor = System.Drawing.Color.FromArgb(169, 169, 169);
            this.btnOk.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnOk.Location = new System.Drawing.Point(29, 446);
            this.btnOk.Margin = new System.Windows.Forms.Padding(0);
            this.btnOk.Name = "btnOk";
            this.btnOk.NormalBottomColor = System.Drawing.Color.FromArgb(76, 132, 255);
            this.btnOk.NormalBoundColor = System.Drawing.Color.FromArgb(76, 132, 255);
            this.btnOk.NormalTopColor = System.Drawing.Color.FromArgb(76, 132, 255);
            this.btnOk.OverBottomColor = System.Drawing.Color.FromArgb(45, 105, 235);
            this.btnOk.OverBoundColor = System.Drawing.Color.FromArgb(45, 105, 235);
            this.btnOk.OverTextColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOk.OverTopColor = System.Drawing.Color.FromArgb(45, 105, 235);
            this.btnOk.ShortCut = "";
            this.btnOk.ShortcutTextColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOk.Size = new System.Drawing.Size(288, 32);
            this.btnOk.TabIndex = 54;
            this.btnOk.Text = "완료";
            this.btnOk.TextColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnOk.Type = VelteRel.Sol.Common.WinForms.Smart.SmartButton.ButtonType.Primary;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ClickBottomColor = System.Drawing.Color.FromArgb(212, 212, 212);
            this.btnCancel.ClickBoundColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnCancel.Clicked = false;
            this.btnCancel.ClickTextColor = System.Drawing.Color.FromArgb(103, 106, 108);
            this.btnCancel.ClickTopColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnCancel.CornerRadius = 3;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DisableBottomColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.btnCancel.DisableBoundColor = System.Drawing.Color.FromArgb(208, 208, 208);
            this.btnCancel.DisableTextColor = System.Drawing.Color.FromArgb(169, 169, 169);
            this.btnCancel.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.btnCancel.Location = new System.Drawing.Point(29, 483);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBottomColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.NormalBoundColor = System.Drawing.Color.FromArgb(231, 234, 236);
            this.btnCancel.NormalTopColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.OverBottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.btnCancel.OverBoundColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnCancel.OverTextColor = System.Drawing.Color.FromArgb(103, 106, 108);
            this.btnCancel.OverTopColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.btnCancel.ShortCut = "";
            this.btnCancel.ShortcutTextColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.Size = new System.Drawing.Size(140, 32);
            this.btnCancel.TabIndex = 55;
            this.btnCancel.Text = "취소";
            this.btnCancel.TextColor = System.Drawing.Color.FromArgb(103, 106, 108);
            this.btnCancel.Visible = false;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Crimson;
            this.lblMessage.Location = new System.Drawing.Point(26, 418);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 15);
            this.lblMessage.TabIndex = 56;
            // 
            // FingerScan
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(346, 501);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.picFingerPrint);
            this.Controls.Add(this.btnFingerPrintRead);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FingerScan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "지문 등록";
            ((System.ComponentModel.ISupportInitialize)(this.picFingerPrint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.Button btnFingerPrintRead;
        private System.Windows.Forms.PictureBox picFingerPrint;
        private VelteRel.Sol.Common.WinForms.Smart.SmartButton btnOk;
        private VelteRel.Sol.Common.WinForms.Smart.SmartButton btnCancel;
        private System.Windows.Forms.Label lblMessage;
    }
}
