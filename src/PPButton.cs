/*
 * Draws a button as a rounded pill shape with a border and centred text, and swaps its colours
 * while the mouse is over it. OnPaint reads only the three "current" colour fields BaseColor,
 * LineColor and TextColor. The mouse enter and leave handlers load those fields from either the
 * mouse-in set or the regular set. The Regular* setters also write straight into the current
 * fields, but the MouseIn* setters do not, so a new mouse-in colour shows only on the next mouse
 * entry. Every public setter calls Invalidate so the change is repainted.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PPSkin
{
    public class PPButton : Button
    {
        private Color regularBaseColor = Color.White;
        private Color regularLineColor = Color.DodgerBlue;
        private Color regularTextColor = Color.DodgerBlue;

        private Color mouseInBaseColor = Color.DodgerBlue;
        private Color mouseInLineColor = Color.DodgerBlue;
        private Color mouseInTextColor = Color.White;

        /// <summary>
        /// Current colours that OnPaint uses; they hold either the regular or the mouse-in set,
        /// depending on the last mouse enter or leave.
        /// </summary>
        private Color BaseColor = Color.White;
        private Color LineColor = Color.DodgerBlue;
        private Color TextColor = Color.DodgerBlue;
        private int xoffset;
        private int yoffset;
        private int lineWidth = 1;
        [System.ComponentModel.Description("边框宽度,只能是奇数")]
        public int LineWidth
        {
            get
            {
                return lineWidth;
            }
            // Even values are raised to the next odd number, for example 2 becomes 3 and 4 becomes
            // 5. This keeps the stroke symmetric about the half-width offset used in OnPaint.
            set
            {

                lineWidth = value % 2 == 0 ? value + 1 : value;
                Invalidate();
            }
        }
        [System.ComponentModel.Description("字符串x方向偏移量，为正向右，为负向左")]
        public int Xoffset
        {
            get
            {
                return xoffset;
            }
            set
            {
                xoffset = value;
                Invalidate();
            }
        }
        [System.ComponentModel.Description("字符串y方向偏移量，为正向下，为负向上")]
        public int Yoffset
        {
            get
            {
                return yoffset;
            }
            set
            {
                yoffset = value;
                Invalidate();
            }
        }
        [System.ComponentModel.Description("正常背景色")]
        public Color RegularBaseColor
        {
            get
            {
                return regularBaseColor;
            }
            set
            {
                regularBaseColor = value;
                BaseColor = regularBaseColor;
                Invalidate();
            }
        }
        [System.ComponentModel.Description("正常边框色")]
        public Color RegularLineColor
        {
            get
            {
                return regularLineColor;
            }
            set
            {
                regularLineColor = value;
                LineColor = regularLineColor;
                Invalidate();
            }
        }
        [System.ComponentModel.Description("正常文字色")]
        public Color RegularTextColor
        {
            get
            {
                return regularTextColor;
            }
            set
            {
                regularTextColor = value;
                TextColor = regularTextColor;
                Invalidate();
            }
        }
        [System.ComponentModel.Description("鼠标选中背景色")]
        public Color MouseInBaseColor
        {
            get
            {
                return mouseInBaseColor;
            }
            set
            {
                mouseInBaseColor = value;
                Invalidate();
            }
        }
        [System.ComponentModel.Description("鼠标选中边框色")]
        public Color MouseInLineColor
        {
            get
            {
                return mouseInLineColor;
            }
            set
            {
                mouseInLineColor = value;
                Invalidate();
            }
        }
        [System.ComponentModel.Description("鼠标选中字符色")]
        public Color MouseInTextColor
        {
            get
            {
                return mouseInTextColor;
            }
            set
            {
                mouseInTextColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Created only in InitializeComponent and released in Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components;
        public PPButton()
        {
            InitializeComponent();

        }
        protected override void OnPaint(PaintEventArgs e)
        {

            int ControlWidth = Width;
            int ControlHeight = Height;
            // Offset that keeps a pen stroke, which is centred on its path, inside the control.
            // For the odd widths the setter allows, this is lineWidth/2+1, so 1 gives 1 and 3
            // gives 2.
            int lineSideWidth = lineWidth % 2 == 0 ? lineWidth / 2 : lineWidth / 2 + 1;
            Graphics g = e.Graphics;
            // Clears the whole client area first, so the corners outside the pill show the
            // control's BackColor.
            g.Clear(BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Pen borderPen = new Pen(LineColor, lineWidth);
            SolidBrush baseBrush = new SolidBrush(BaseColor);
            SolidBrush textBrush = new SolidBrush(TextColor);

            // Fills the straight middle part of the pill, starting at x = Height/2, between the
            // centres of the two end circles. The two ellipses then round off its ends.
            g.FillRectangle(baseBrush, new Rectangle(new Point(ControlHeight / 2, lineWidth),
             new Size(ControlWidth - ControlHeight, ControlHeight)));
            g.FillEllipse(baseBrush, new Rectangle(new Point(0, lineSideWidth), new Size(ControlHeight - lineWidth, ControlHeight - lineWidth - 1)));
            g.FillEllipse(baseBrush, new Rectangle(new Point(ControlWidth - ControlHeight - 1, lineSideWidth), new
             Size(ControlHeight - lineWidth, ControlHeight - lineWidth - 1)));
            // Top and bottom border lines run slightly past the arc centres (one pixel each side)
            // so they join the arcs without gaps. With Width 100, Height 30 and lineWidth 1, they
            // run from x 14 to 86 at y 1 and y 29.
            g.DrawLine(borderPen, new Point(ControlHeight / 2 - 1, lineSideWidth), new Point(ControlWidth - ControlHeight / 2 + 1, lineSideWidth));
            g.DrawLine(borderPen, new Point(ControlHeight / 2 - 1, ControlHeight - lineSideWidth), new Point(ControlWidth - ControlHeight / 2 + 1, ControlHeight - lineSideWidth));
            // GDI+ measures angles clockwise from the positive x-axis, so starting at 90 and
            // sweeping 180 traces the left half from bottom to top. The right arc, starting at
            // 270, traces the right half. With Height 30 and lineWidth 1, both arcs use a 28x28
            // box.
            g.DrawArc(borderPen, new Rectangle(new Point(lineSideWidth, lineSideWidth), new
             Size(ControlHeight - lineWidth - 1, ControlHeight - lineWidth - 1)), 90, 180);
            g.DrawArc(borderPen, new Rectangle(new Point(ControlWidth - ControlHeight, lineSideWidth), new Size(ControlHeight - lineWidth - 1, ControlHeight - lineWidth - 1)), 270, 180);
            Size sizetext = TextRenderer.MeasureText(this.Text, Font);
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // The text is placed by half its measured width around the centre, plus a 2-pixel
            // nudge and the user offsets. Xoffset and Yoffset shift it right/down when positive
            // and left/up when negative.
            g.DrawString(this.Text, Font, textBrush, new Point(this.Width / 2 - sizetext.Width / 2 + 2 + xoffset, this.Height / 2 - Font.Height / 2 + yoffset));
            borderPen.Dispose();
            baseBrush.Dispose();
            textBrush.Dispose();
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            // Loads the mouse-in colours and repaints; the base call still raises the MouseEnter
            // event for subscribers.
            BaseColor = mouseInBaseColor;
            LineColor = mouseInLineColor;
            TextColor = mouseInTextColor;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Restores the regular colours, including any set while the pointer was inside.
            BaseColor = regularBaseColor;
            LineColor = regularLineColor;
            TextColor = regularTextColor;
            Invalidate();
            base.OnMouseLeave(e);
        }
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
            this.components = new System.ComponentModel.Container();
        }
    }
}
