/*
 * Draws a circular progress ring: a filled centre disc, a background ring in DefaultColor, an arc
 * in MainColor whose sweep follows value against maximun, and the percentage as text. Value is
 * clamped into [minimun, maximun], and the Maximum and Minimum setters keep the two bounds ordered
 * and clamp Value again. OnSizeChanged compares the new size with a snapshot (lastWidth,
 * lastHeight), first taken when the handle is created, and forces the control square. A flag stops
 * the Width and Height assignments inside it from re-entering. The hiding Size, Width and Height
 * properties ignore sizes too small for the ring.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace PPSkin
{
    public class PPCirleProgressBar : Control
    {
        /// <summary>
        /// 获取或设置将应用于创建的 Windows 窗口的创建参数。
        /// </summary>
        //CreateParams 对象，该对象包含创建控件句柄时所需的信息。

        protected override CreateParams CreateParams
        {
            get
            {
                //WS_EX_COMPOSITED
                //不再从下往上绘制子控件，这样，如果窗体和此控件都支持透明，控件的透明就正常了，但启用这个选项后，可能会遇到绘图性能的问题。
                CreateParams lcp = base.CreateParams;
                // Adds the extended style flag that the comments above describe.
                lcp.ExStyle |= 0x02000000;
                return lcp;
            }
        }
        private Color mainColor = Color.DodgerBlue;
        private Color centerColor = Control.DefaultBackColor;
        private Color defaultColor = Color.LightGray;
        private int value = 0;
        private int maximun = 100;//设置进度条最大值
        private int minimun = 0;
        private int step = 1;
        private int circleWidth = 16;
        private int startAngle;//设置起始角度

        private Point lastLocation = Point.Empty;
        private int lastWidth = 0;
        private int lastHeight = 0;
        /// <summary>
        /// Guard for OnSizeChanged. It is false while that method sets Width and Height itself, so
        /// the nested size-change calls do nothing.
        /// </summary>
        private bool isSizeChangeAble = true;
        [System.ComponentModel.Description("主要颜色")]
        public Color MainColor
        {
            get { return mainColor; }
            set { mainColor = value; Invalidate(); }
        }
        [System.ComponentModel.Description("中心颜色")]
        public Color CenterColor
        {
            get { return centerColor; }
            set { centerColor = value; Invalidate(); }
        }
        [System.ComponentModel.Description("进度条未加载的颜色")]
        public Color DefaultColor
        {
            get { return defaultColor; }
            set { defaultColor = value; Invalidate(); }
        }
        [System.ComponentModel.Description("进度条当前值")]
        public int Value
        {
            get
            {
                return value;
            }
            set
            {
                // Out-of-range input is clamped rather than rejected. With bounds 0 and 100, 150
                // is stored as 100 and -5 as 0.
                if (value > maximun)
                {
                    this.value = maximun;
                }
                else if (value < minimun)
                {
                    this.value = minimun;
                }
                else
                {
                    this.value = value;
                }

                Invalidate();
            }
        }
        [System.ComponentModel.Description("进度条上限")]
        public int Maximum
        {
            get { return maximun; }
            set
            {
                // Maximum never goes below Minimum, and Minimum never above Maximum; both
                // setters bring Value back into range through its setter, which repaints.
                if (value < minimun)
                {
                    maximun = minimun;
                }
                else
                {
                    maximun = value;
                }
                Value = this.value;
            }
        }
        [System.ComponentModel.Description("进度条下限")]
        public int Minimum
        {
            get { return minimun; }
            set
            {
                if (value > maximun)
                {
                    minimun = maximun;
                }
                else
                {
                    minimun = value;
                }
                Value = this.value;
            }
        }
        [System.ComponentModel.Description("步进增量")]
        public int Step
        {
            get { return step; }
            set
            {
                // Only capped from above. With maximun 100, setting 150 stores 100; there is no
                // lower bound and no repaint.
                if (value > maximun)
                {
                    step = maximun;
                }
                else
                {
                    step = value;
                }
            }

        }
        [System.ComponentModel.Description("圆环宽度")]
        public int CircleWidth
        {
            get
            {
                return circleWidth;
            }
            set { circleWidth = value; Invalidate(); }
        }
        [System.ComponentModel.Description("起始角度")]
        public int StartAngle
        {
            get
            {
                return startAngle;
            }
            // Clamped to 0..360, so -30 becomes 0 and 400 becomes 360. There is no Invalidate, so
            // the new angle appears at the next repaint.
            set { if (value < 0) { startAngle = 0; } else if (value > 360) { startAngle = 360; } else { startAngle = value; } }
        }


        /// <summary>
        /// Hides Control.Size so that a size must exceed circleWidth+1 in both dimensions. With
        /// circleWidth 16, 17x40 is silently ignored. Calls made through a Control-typed reference
        /// reach the base property and skip this check.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public new Size Size
        {
            get
            {
                return base.Size;
            }

            set
            {
                if (value.Width > circleWidth + 1 && value.Height > circleWidth + 1)
                {
                    base.Size = value;
                }

            }
        }

        public new int Width
        {
            get
            {
                return base.Width;
            }

            set
            {
                // Same minimum as Size. OnSizeChanged also goes through this setter, so a squaring
                // step that would go below the minimum leaves that dimension unchanged.
                if (value > circleWidth + 1)
                {
                    base.Width = value;
                }
            }
        }

        public new int Height
        {
            get
            {
                return base.Height;
            }

            set
            {
                if (value > circleWidth + 1)
                {
                    base.Height = value;
                }
            }
        }
        public PPCirleProgressBar()
        {
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer draws all painting
            // buffered in OnPaint. ResizeRedraw repaints on every resize. UpdateStyles applies the
            // changes to an existing handle.
            SetStyle(ControlStyles.ContainerControl |
            ControlStyles.UserPaint |
            ControlStyles.ResizeRedraw |
            ControlStyles.Selectable |
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.OptimizedDoubleBuffer,
            true);
            SetStyle(ControlStyles.Opaque, false);
            UpdateStyles();
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            // Baseline for the first OnSizeChanged comparison; until then lastWidth and lastHeight
            // are 0.
            lastWidth = Width;
            lastHeight = Height;
            lastLocation = Location;
            base.OnHandleCreated(e);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            if (isSizeChangeAble)
            {
                isSizeChangeAble = false;
                // A shrink in either dimension makes it square at the smaller side, and otherwise
                // a growth makes it square at the larger side. From 100x100: 80x100 becomes 80x80,
                // 120x100 becomes 120x120, and 120x80 counts as a shrink and becomes 80x80. Each
                // branch calls base.OnSizeChanged once, so only the outer call raises SizeChanged,
                // and then it resets the flag.
                if (Width < lastWidth || Height < lastHeight)
                {
                    Width = Math.Min(Width, Height);
                    Height = Math.Min(Width, Height);
                    lastWidth = Width;
                    lastHeight = Height;
                    base.OnSizeChanged(e);
                    isSizeChangeAble = true;
                }
                else if (Width > lastWidth || Height > lastHeight)
                {
                    Width = Math.Max(Width, Height);
                    Height = Math.Max(Width, Height);
                    lastWidth = Width;
                    lastHeight = Height;
                    base.OnSizeChanged(e);
                    isSizeChangeAble = true;
                }
                else
                {
                    lastWidth = Width;
                    lastHeight = Height;
                    base.OnSizeChanged(e);
                    isSizeChangeAble = true;
                }
            }




        }
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Repaint because the percentage text depends on Font; the same holds for ForeColor
            // below.
            Invalidate();
        }
        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Any exception while drawing is caught and dropped, so the paint ends silently with
            // whatever was already drawn. This includes the divisions by maximun when it is 0.
            try
            {
                e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;//消除锯齿; //圆滑度（就是画圆细腻）
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;


                using (SolidBrush centerBrush = new SolidBrush(centerColor))
                {
                    // The centre disc is inset by circleWidth on every side. For Width 100 and
                    // circleWidth 16 its box is at (16,16) and 68x68.
                    e.Graphics.FillEllipse(centerBrush, new Rectangle(new Point(circleWidth, circleWidth), new Size(Width - circleWidth * 2, Height - circleWidth * 2)));
                }

                using (Pen p = new Pen(defaultColor, circleWidth))
                {
                    p.LineJoin = LineJoin.Round;

                    //绘制外层圆环（进度条背景）
                    e.Graphics.DrawEllipse(p, new Rectangle(new Point(circleWidth / 2, circleWidth / 2), new Size(Width - 1 - circleWidth, Height - 1 - circleWidth)));
                }
                //绘制进度圆弧
                using (Pen p = new Pen(MainColor, circleWidth))
                {
                    p.LineJoin = LineJoin.Round;
                    // The sweep uses integer division, so value 25 of maximun 100 gives 90
                    // degrees, measured clockwise from startAngle.
                    e.Graphics.DrawArc(p, new Rectangle(new Point(circleWidth / 2, circleWidth / 2), new Size(Width - 1 - circleWidth, Height - 1 - circleWidth)), startAngle, value * 360 / maximun);
                }

                //绘制文字
                string text = ((this.value * 100) / maximun).ToString() + "%";
                // The percentage is also truncated: 2 of 3 shows "66%". It is centred by half its
                // measured size with small pixel nudges.
                SizeF tSize = e.Graphics.MeasureString(text, this.Font);
                using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
                {
                    e.Graphics.DrawString(text, this.Font, textBrush, new Point((Width / 2 - (int)(tSize.Width) / 2 - 1), (Height / 2 - (int)tSize.Height / 2 + 2)));
                }

            }
            catch
            {

            }
        }

    }
}
