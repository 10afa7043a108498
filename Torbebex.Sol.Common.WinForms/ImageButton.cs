using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Torbebex.Sol.Common.WinForms {
    /// <summary>
    /// Button drawn from images on a transparent back colour: NormalImage, HoverImage while the
    /// mouse is over it, ClickImage while it is pressed and DisableImage when disabled.
    /// </summary>
    public class ImageButton : Control {
        private Image _normalImage;
        private Image _hoverImage;
        private Image _clickImage;
        private Image _disableImage;
        private bool _bHover = false;
        private bool _bPressed = false;

        public ImageButton() {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            BackColor = Color.Transparent;
        }

        #region Properties
        [Category("Appearance")]
        public Image NormalImage {
            get { return _normalImage; }
            set { _normalImage = value; Invalidate(); }
        }

        [Category("Appearance")]
        public Image HoverImage {
            get { return _hoverImage; }
            set { _hoverImage = value; Invalidate(); }
        }

        [Category("Appearance")]
        public Image ClickImage {
            get { return _clickImage; }
            set { _clickImage = value; Invalidate(); }
        }

        [Category("Appearance")]
        public Image DisableImage {
            get { return _disableImage; }
            set { _disableImage = value; Invalidate(); }
        }
        #endregion

        protected override void OnMouseEnter(EventArgs e) {
            _bHover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e) {
            _bHover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                _bPressed = true;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            _bPressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e) {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e) {
            Image img = _normalImage;
            if (!Enabled)
                img = _disableImage;
            else if (_bPressed)
                img = _clickImage;
            else if (_bHover)
                img = _hoverImage;

            if (img != null)
                e.Graphics.DrawImage(img, ClientRectangle);
            base.OnPaint(e);
        }
    }
}
