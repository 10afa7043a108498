/*
 * A borderless dialog base that draws its own frame, title bar and caption buttons. The designer
 * docks a title panel at the top and a body panel filling the rest. OnPaint draws the frame, and
 * pnlTitle_Paint draws the title image, the shadowed main title and the subtitle. Dragging the
 * title panel with the left button moves the window. The Text and SubTitle setters invalidate the
 * title panel so changes show at once, and OnLoad shows or hides the caption buttons from
 * MinimizeBox and MaximizeBox.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Torbebex.Sol.Common.WinForms {
    public partial class FrmUbiBaseDlg : Form {
        private string _mainTitle = string.Empty;
        private string _subTitle = string.Empty;
        /// <summary>
        /// Drawn at the left of the title bar; its width also sets where the title text starts.
        /// </summary>
        private Image _imgTitle = Properties.Resources.bf_title_left;

        [DllImport("user32.dll")]
        static extern bool SetWindowText(IntPtr hWnd, string lpString);

        #region Properties
        /// <summary>
        /// Hides Form.Text. The setter stores the string and passes it to the native window through
        /// SetWindowText, which creates the handle if it does not exist yet.
        /// </summary>
        [Category("Text")]
        public new string Text {
            get { return _mainTitle; }
            set {
                _mainTitle = value;
                SetWindowText(this.Handle, value);
                pnlTitle.Invalidate();
            }
        }

        [Category("Text")]
        public string SubTitle {
            get { return _subTitle; }
            set { 
                _subTitle = value; 
                pnlTitle.Invalidate();
            }
        }

        /// <summary>
        /// The setter does not invalidate, so a new image appears only at the next repaint of the
        /// title panel.
        /// </summary>
        [DescriptionAttribute("버튼위의 마우스가 올라갔을때 이미지를 설정합니다.")]
        [Browsable(true), RefreshProperties(RefreshProperties.Repaint)]
        public Image TitleImage {
            get { return _imgTitle; }
            set { 
                _imgTitle = value;
            }
        }
        #endregion
        
        /// <summary>
        /// Double-buffered user painting avoids flicker, and ResizeRedraw makes the frame lines
        /// follow each new size.
        /// </summary>
        public FrmUbiBaseDlg() {
            InitializeComponent();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnLoad(EventArgs e) {
            btnMin.Visible = MinimizeBox;
            btnMax.Visible = MaximizeBox;

            // With only a minimize button, it moves from x=0 to btnMax's x=33, next to close at
            // x=66, so no gap is left.
            if( MinimizeBox && !MaximizeBox )
                btnMin.Location = btnMax.Location;

            base.OnLoad(e);
        }


        /// <summary>
        /// Nested one-pixel rectangles, each one pixel further in. The last two start below the
        /// title panel (47 high, so at y=48 and y=49) and frame only the body.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            e.Graphics.DrawRectangle( Pens.Black, 0, 0, Width-1, Height-1 );
            using( Pen p = new Pen( Color.FromArgb(136,174,216), 1 ) ) 
                e.Graphics.DrawRectangle( p, 1, 1, Width-3, Height-3 );
            using( Pen p = new Pen( Color.FromArgb(142,181,220), 1 ) ) 
                e.Graphics.DrawRectangle( p, 2, 2, Width-5, Height-5 );
            using( Pen p = new Pen( Color.FromArgb(157,192,227), 1 ) ) 
                e.Graphics.DrawRectangle( p, 3, 3, Width-7, Height-7 );
            using( Pen p = new Pen( Color.FromArgb(115,157,203), 1 ) ) 
                e.Graphics.DrawRectangle( p, 4, pnlTitle.Height+1, Width-9, Height-6-pnlTitle.Height );
            using( Pen p = new Pen( Color.FromArgb(15,40,72), 1 ) ) 
                e.Graphics.DrawRectangle( p, 5, pnlTitle.Height+2, Width-11, Height-8-pnlTitle.Height );

            base.OnPaint(e);
        }


        /// <summary>
        /// Width, Height and Font here are the form's, not the panel's. The main title is drawn
        /// once in a light colour offset by (+1,+1), then in dark on top, giving a shadow; the
        /// subtitle goes below at y=26.
        /// </summary>
        private void pnlTitle_Paint(object sender, PaintEventArgs e) {
            Rectangle rcImg = new Rectangle(6, 8, _imgTitle.Width, _imgTitle.Height);
            e.Graphics.DrawImage(_imgTitle, rcImg );
            int X = _imgTitle.Width;
            Font fnt = new Font(Font.FontFamily, 9F, FontStyle.Bold);
            using (Brush br = new SolidBrush(Color.FromArgb(193, 208, 227))) {
                e.Graphics.DrawString( _mainTitle, fnt, br, X+15, 12 );
            }
            using (Brush br = new SolidBrush( Color.FromArgb(7, 28, 63) )) {
                e.Graphics.DrawString(_mainTitle, fnt, br, X+14, 11);
            }
            using (Brush br = new SolidBrush( Color.FromArgb(51, 81, 108))) {
                e.Graphics.DrawString(_subTitle, Font, br, X+14, 26);
            }
            fnt.Dispose();
            using( Pen p = new Pen( Color.FromArgb(136,174,216) ) ) {
                e.Graphics.DrawRectangle( p, 0, 0, Width-3, Height-3 );
            }
            // Each separator is a light line with a darker line one pixel to its left. Two are
            // drawn when either box is enabled, and a third when both are.
            using( Pen p = new Pen( Color.FromArgb(199,218,238) ) ) {
                if (MaximizeBox || MinimizeBox ) {
                    e.Graphics.DrawLine( p, Width-23, 6, Width-23, 16);
                    e.Graphics.DrawLine( p, Width-41, 6, Width-41, 16);
                }
                if( MaximizeBox && MinimizeBox) {
                    e.Graphics.DrawLine( p, Width-59, 6, Width-59, 16);
                }
            }
            using( Pen p = new Pen( Color.FromArgb(115,163,213) ) ) {
                if (MaximizeBox || MinimizeBox ) {
                    e.Graphics.DrawLine( p, Width-24, 6, Width-24, 16);
                    e.Graphics.DrawLine( p, Width-42, 6, Width-42, 16);
                }
                if( MaximizeBox && MinimizeBox) {
                    e.Graphics.DrawLine( p, Width-60, 6, Width-60, 16);
                }
            }
        }


        /// <summary>
        /// Drag state, set on left-button press and cleared on release.
        /// </summary>
        private Point _ptDragStart = new Point();
        private bool _bDragging = false;

        /// <summary>
        /// When true, the title panel no longer moves the window, although presses still set the
        /// drag state.
        /// </summary>
        public bool _bDisableMove = false;		// 창을 이동 하려할때

        private void pnlTitle_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                _bDragging = true;
                _ptDragStart = e.Location;
            }
        }

        private void pnlTitle_MouseMove(object sender, MouseEventArgs e) {
            if(_bDisableMove) return;

            if (_bDragging) {
                // e and _ptDragStart are both in panel coordinates, and the panel moves with the
                // form, so the press point stays under the cursor. For example, pressed at (10,5)
                // and moved to (14,7), the form shifts by (4,2).
                Location = new Point((Location.X + e.X - _ptDragStart.X),
                                     (Location.Y + e.Y - _ptDragStart.Y));
            }
        }

        private void pnlTitle_MouseUp(object sender, MouseEventArgs e) {
            _bDragging = false;
        }

        private void btnMin_Click(object sender, EventArgs e) {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Also wired to double-click on the title panel. The image set is swapped so the button
        /// shows restore images while the form is maximized.
        /// </summary>
        private void btnMax_Click(object sender, EventArgs e) {
            if( MaximizeBox == false)
                return;
            if (WindowState == FormWindowState.Maximized) {
                WindowState = FormWindowState.Normal;
                btnMax.NormalImage = Properties.Resources.bf_btnMax;
                btnMax.ClickImage   = Properties.Resources.bf_btnMax_c;
                btnMax.HoverImage   = Properties.Resources.bf_btnMax_o;
                btnMax.DisableImage = Properties.Resources.bf_btnMax_x;
            }
            else {
                WindowState = FormWindowState.Maximized;
                btnMax.NormalImage = Properties.Resources.bf_btnOrg;
                btnMax.ClickImage   = Properties.Resources.bf_btnOrg_c;
                btnMax.HoverImage   = Properties.Resources.bf_btnOrg_o;
                btnMax.DisableImage = Properties.Resources.bf_btnOrg_x;
            }
        }

        /// <summary>
        /// The title panel's border and separators depend on the form width, so it must repaint on
        /// resize.
        /// </summary>
        private void baseForm_SizeChanged(object sender, EventArgs e) {
            pnlTitle.Invalidate();
        }

        public void btnExist_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// KeyPreview is set in the designer, so Escape reaches the form even when a child control
        /// has focus.
        /// </summary>
        private void FrmUbiBaseDlg_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Escape)
                this.Close();
        }
    }
}
