using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using PPSkin;
using Xunit;

public class PPButtonTests
{
    internal static Bitmap Render(Control control)
    {
        var bitmap = new Bitmap(control.Width, control.Height);
        control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
        return bitmap;
    }

    private static void Raise(Control control, string handler)
    {
        typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    private static void AssertPill(PPButton button, Color body, Color line)
    {
        using (var bitmap = Render(button))
        {
            Assert.Equal(body.ToArgb(), bitmap.GetPixel(30, 20).ToArgb());
            Assert.Equal(line.ToArgb(), bitmap.GetPixel(60, 1).ToArgb());
        }
    }

    private static PPButton NewButton()
    {
        return new PPButton { Size = new Size(120, 40), Text = "OK", BackColor = Color.Lime, RegularLineColor = Color.Red,
            RegularTextColor = Color.Blue, Font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold) };
    }

    [Fact]
    public void PaintsPillInRegularColours()
    {
        var button = NewButton();
        AssertPill(button, button.RegularBaseColor, Color.Red);
        using (var bitmap = Render(button))
        {
            Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
            bool textSeen = false;
            for (int x = 40; x < 80; x++)
            {
                for (int y = 8; y < 32; y++)
                {
                    textSeen |= bitmap.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb();
                }
            }
            Assert.True(textSeen);
        }
    }

    [Fact]
    public void HoverSwitchesColours()
    {
        var button = NewButton();
        Raise(button, "OnMouseEnter");
        AssertPill(button, button.MouseInBaseColor, button.MouseInLineColor);
        button.RegularBaseColor = Color.Yellow;
        AssertPill(button, Color.Yellow, button.MouseInLineColor);
        Raise(button, "OnMouseLeave");
        AssertPill(button, Color.Yellow, Color.Red);
        button.MouseInBaseColor = Color.Orange;
        AssertPill(button, Color.Yellow, Color.Red);
        Raise(button, "OnMouseEnter");
        AssertPill(button, Color.Orange, button.MouseInLineColor);
    }

    [Fact]
    public void LineWidthStaysOdd()
    {
        var button = new PPButton { LineWidth = 2 };
        Assert.Equal(3, button.LineWidth);
        button.LineWidth = 3;
        Assert.Equal(3, button.LineWidth);
    }
}
