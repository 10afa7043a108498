namespace Torbebex.Sol.Common.WinForms {
    partial class FrmUbiBaseDlg {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent() {
            this.pnlBody = new System.Windows.Forms.Panel();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnClose = new Torbebex.Sol.Common.WinForms.ImageButton();
            this.btnMin = new Torbebex.Sol.Common.WinForms.ImageButton();
            this.btnMax = new Torbebex.Sol.Common.WinForms.ImageButton();
            this.pnlTitle.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBody
            // 
            this.pnlBody.BackColor = System.Drawing.Color.Transparent;
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(1, 48);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Padding = new System.Windows.Forms.Padding(5, 2, 5, 5);
            this.pnlBody.Size = new System.Drawing.Size(344, 275);
            this.pnlBody.TabIndex = 159;
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(173)))), ((int)(((byte)(215)))));
            this.pnlTitle.BackgroundImage = global::Torbebex.Sol.Common.WinForms.Properties.Resources.bf_title_bg;
            this.pnlTitle.Controls.Add(this.panel3);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(1, 1);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(344, 47);
            this.pnlTitle.TabIndex = 158;
            this.pnlTitle.DoubleClick += new System.EventHandler(this.btnMax_Click);
            this.pnlTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTitle_Paint);
            this.pnlTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseMove);
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            this.pnlTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseUp);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.btnClose);
            this.panel3.Controls.Add(this.btnMin);
            this.panel3.Controls.Add(this.btnMax);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(242, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(102, 47);
            this.panel3.TabIndex = 155;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.ClickImage = global::Torbebex.Sol.Common.WinForms.Properties.Resources.bf_btnClose_c;
            this.btnClose.DisableImage = global::Torbebex.Sol.Common.WinForms.Properties.Resources.bf_btnClose_x;
            this.btnClose.HoverImage = global::Torbebex.Sol.Common.WinForms.Properties.Resources.bf_btnClose_o;
            this.btnClose.Location = new System.Drawing.Point(66, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalImage = global::Torbebex.Sol.Common.WinForms.Properties.Resources.bf_btnClose;
            this.btnClose.Size = new System.Drawing.Size(31, 17);
            this.btnClose.TabIndex = 152;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnExist_Click);
            // 
            // btnMin
            // 
            this.btnMin.BackColor = System.Drawing.Color.Transparent;
            this.btnMin.ClickImage = global::Torbebex.Sol.Common.WinForms.Properties.Resources.bf_btnMin_c;
            this.btnMin.DisableImage = global::Torbebex.Sol.Common.WinForms.Properties.Resources.bf_btnMin_x;
            this.btnMin.HoverImage = global::Torbebex.Sol.Common.WinForms.Properties.Resources.bf_btnMin_o;
            this.btnMin.Location = new System.Drawing.Point(0, 5);
            this.btnMin.Name = "btnMin";
            this.btnMin.NormalImage = global::Torbebex.Sol.Common.WinForms.Properties.Resources.bf_btnMin;
            this.btnMin.Size = new System.Drawing.Size(31, 17);
            this.btnMin.TabIndex = 154;
            this.btnMin.TabStop = false;
            this.btnMin.Click += new System.EventHandler(this.btnMin_Click);
            // 
            // btnMax
            // 
            this.btnMax.BackColor = System.Drawing.Color.Transparent;
            this.btnMax.ClickImage = global::Torbebex.Sol.Common.WinForms.Properties.Resources.bf_btnMax_c;
            this.btnMax.DisableImage = global::Torbebex.Sol.Common.WinForms.Properties.Resources.bf_btnMax_x;
            this.btnMax.HoverImage = global::Torbebex.Sol.Common.WinForms.Properties.Resources.bf_btnMax_o;
            this.btnMax.Location = new System.Drawing.Point(33, 5);
            this.btnMax.Name = "btnMax";
            this.btnMax.NormalImage = global::Torbebex.Sol.Common.WinForms.Properties.Resources.bf_btnMax;
            this.btnMax.Size = new System.Drawing.Size(31, 17);
            this.btnMax.TabIndex = 153;
            this.btnMax.TabStop = false;
            this.btnMax.Click += new System.EventHandler(this.btnMax_Click);
            // 
            // FrmUbiBaseDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(233)))), ((int)(((byte)(241)))));
            this.ClientSize = new System.Drawing.Size(346, 324);
            this.ControlBox = false;
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmUbiBaseDlg";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmUbiBaseDlg_KeyDown);
            this.SizeChanged += new System.EventHandler(this.baseForm_SizeChanged);
            this.pnlTitle.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        public System.Windows.Forms.Panel pnlBody;
        public System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Panel panel3;
        private ImageButton btnClose;
        private ImageButton btnMin;
        private ImageButton btnMax;
    }
}
