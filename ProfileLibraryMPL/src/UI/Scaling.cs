/*
 * Font choices of the scalable controls and the scaling of layouts made for the design
 * resolution (1280 x 1024) to the user's screen: fonts are created at the scaled size, and
 * recorded control bounds are multiplied by the same factor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AlraLio.UI
{
    public enum EFontSize { eMedium, eLarge, eExtraLarge }
    public enum EFontStyle { eRegular, eBold }
    public enum EFontType { eArialUnicode, eSystem, eSansSerif }

    public static class AlraLioFont
    {
        public static Font Create(EFontType type, EFontSize size, EFontStyle style)
        {
            float points = size == EFontSize.eMedium ? 12f : size == EFontSize.eLarge ? 14f : 18f;
            String family = type == EFontType.eArialUnicode ? "Arial Unicode MS"
                : type == EFontType.eSystem ? SystemFonts.DefaultFont.Name : FontFamily.GenericSansSerif.Name;
            return new Font(family, points * ScreenScale.Factor,
                style == EFontStyle.eBold ? FontStyle.Bold : FontStyle.Regular);
        }
    }
}

namespace AlraLio.UI.Enums
{
    /// <summary>How list items are shown: eObject shows each item's ToString().</summary>
    public enum EListBoxItemType { eObject }
}

namespace AlraLio.UI
{
    public static class ScreenScale
    {
        public static readonly Size DesignResolution = new Size(1280, 1024);

        /// <summary>Screen working area over the design resolution (the smaller of both ratios).</summary>
        public static float Factor
        {
            get
            {
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                return Math.Min((float)area.Width / DesignResolution.Width, (float)area.Height / DesignResolution.Height);
            }
        }

        /// <summary>Bounds of every control below parent, parents before their children.</summary>
        public static Dictionary<Control, Rectangle> Record(Control parent)
        {
            Dictionary<Control, Rectangle> bounds = new Dictionary<Control, Rectangle>();
            Record(parent, bounds);
            return bounds;
        }

        private static void Record(Control parent, Dictionary<Control, Rectangle> bounds)
        {
            foreach (Control child in parent.Controls)
            {
                bounds[child] = child.Bounds;
                Record(child, bounds);
            }
        }

        public static void Apply(Dictionary<Control, Rectangle> originals, float factor)
        {
            foreach (KeyValuePair<Control, Rectangle> original in originals)
            {
                Rectangle r = original.Value;
                original.Key.Bounds = Rectangle.Round(new RectangleF(r.X * factor, r.Y * factor, r.Width * factor, r.Height * factor));
            }
        }
    }
}
