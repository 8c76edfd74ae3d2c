/*
 * Lays out, paints and hit-tests a checkable item list drawn into an off-screen bitmap. Items are
 * added with AddItem, then Prepare measures their texts and sizes the bitmap, splitting the items
 * into columns of at most BasicRows. Draw and the hit tests rely on the layout state that Prepare
 * creates (totality, eachWidth, bitmap and graphics), so Prepare must run again after items
 * change. IsMouseMove tracks the hot item, HitIndex reports its position, and IsCheckedChange
 * flips an item and repaints.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace ValroFen.WinModules.LabelBuilder.IndexHelper
{
    public class PopupMenuHelper
    {
        /// <summary>
        /// BasicConst is both the row height and the width of the check margin at each column's
        /// left, in pixels.
        /// </summary>
        private static readonly int BasicConst = 24;
        private static readonly int BasicGap = 3;
        /// <summary>
        /// BasicRows is the most items a column holds before a new column starts to its right.
        /// </summary>
        private static readonly int BasicRows = 100;
        private static readonly int BasicSide = 10;
        private PopupMenuItem hotItem;
        private Bitmap bitmap;
        private Graphics graphics;
        public int Width { get { return bitmap.Width; } }
        public int Height { get { return bitmap.Height; } }
        List<PopupMenuItem> items = new List<PopupMenuItem>();
        /// <summary>
        /// totality is the number of columns. eachWidth holds, per column, the check margin plus
        /// that column's widest text.
        /// </summary>
        int totality = 1;
        int[] eachWidth;
        public PopupMenuHelper() { }
        /// <summary>
        /// Returns -1 when no item is under the mouse.
        /// </summary>
        public int HitIndex { get { return items.IndexOf(hotItem); } }
        /// <summary>
        /// The index is not range-checked. The item is repainted through Draw before its new state
        /// is returned.
        /// </summary>
        public bool IsCheckedChange(int hitIndex, Graphics g)
        {
            items[hitIndex].IsChecked = !items[hitIndex].IsChecked;
            this.Draw(g);
            return items[hitIndex].IsChecked;
        }
        public void AddItem(string itemText, bool isChecked)
        {
            items.Add(new PopupMenuItem(itemText, isChecked));
        }
        public void Prepare(Graphics g)
        {
            // Example: 250 items give ceil(2.5) = 3 columns holding 100, 100 and 50 items.
            totality = (int)Math.Ceiling(((double)items.Count) / (double)BasicRows);
            eachWidth = new int[totality];
            int w = 0;
            int h = 0;
            double width = 0;
            if (totality == 1)
            {
                // Example: 5 items give h = 5*24 + 6 = 126. w is the widest text rounded up, plus
                // 24, plus 6.
                h = items.Count * BasicConst + 2 * BasicGap;
                foreach (PopupMenuItem item in items)
                {
                    SizeF f = g.MeasureString(item.ItemText, SystemInformation.MenuFont);
                    width = Math.Max(width, f.Width);
                }
                w = (int)(Math.Ceiling(width)) + BasicConst + 2 * BasicGap;
                eachWidth[0] = (int)(Math.Ceiling(width)) + BasicConst;
            }
            else
            {
                // Every column is sized as BasicRows rows high, including a short last column.
                h = BasicRows * BasicConst + 2 * BasicGap;
                int indexCol = 0;
                int t = 1;
                foreach (PopupMenuItem item in items)
                {
                    indexCol++;
                    SizeF f = g.MeasureString(item.ItemText, SystemInformation.MenuFont);
                    width = Math.Max(width, f.Width);
                    if (t < totality)
                    {
                        // A full column fixes its width and resets the running maximum, so each
                        // column is only as wide as its own widest text.
                        if (indexCol == BasicRows)
                        {
                            w += (int)(Math.Ceiling(width)) + BasicConst;
                            eachWidth[t - 1] = (int)(Math.Ceiling(width)) + BasicConst;
                            width = 0;
                            t++;
                            indexCol = 0;
                        }
                    }
                    else if (t == totality)
                    {
                        // The last column closes on the final item, and only this column adds the
                        // two outer gaps to the total width.
                        if ((t - 1) * BasicRows + indexCol == items.Count)
                        {
                            w += (int)(Math.Ceiling(width)) + BasicConst + 2 * BasicGap;
                            eachWidth[t - 1] = (int)(Math.Ceiling(width)) + BasicConst;
                        }
                    }
                }
            }
            // graphics draws into this bitmap and is reused by every Draw call.
            bitmap = new Bitmap(w, h);
            graphics = Graphics.FromImage(bitmap);
        }
        public void Draw(Graphics g)
        {
            // Painting goes to the off-screen bitmap first and is then copied onto g in a single
            // DrawImage call; g is used for nothing else.
            Rectangle area = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            graphics.Clear(SystemColors.Menu);
            this.DrawBackground(graphics, area);
            this.DrawItems(graphics);
            g.DrawImage(bitmap, area, area, GraphicsUnit.Pixel);
        }
        private void DrawBackground(Graphics g, Rectangle area)
        {
            using (Pen pen = new Pen(Color.FromArgb(112, 112, 112)))
            {
                g.DrawRectangle(pen, area);
            }
            int left = BasicGap;
            int top = BasicGap;
            // Each column gets a light grey check margin BasicConst wide and a white text area. In
            // the multi-column case, left advances by the column's eachWidth, which already
            // includes the margin.
            if (totality == 1)
            {
                Rectangle r = new Rectangle(left, top, BasicConst, items.Count * BasicConst);
                using (Brush b = new SolidBrush(Color.FromArgb(240, 240, 240)))
                {
                    g.FillRectangle(b, r);
                }
                Rectangle rbg = new Rectangle(left + BasicConst, top, eachWidth[0], items.Count * BasicConst);
                using (Brush b = new SolidBrush(Color.FromArgb(255, 255, 255)))
                {
                    g.FillRectangle(b, rbg);
                }
            }
            else
            {
                for (int i = 0; i < totality; i++)
                {
                    Rectangle r = new Rectangle(left, top, BasicConst, BasicRows * BasicConst);
                    using (Brush b = new SolidBrush(Color.FromArgb(240, 240, 240)))
                    {
                        g.FillRectangle(b, r);
                    }
                    Rectangle rbg = new Rectangle(left + BasicConst, top, eachWidth[i], BasicRows * BasicConst);
                    using (Brush b = new SolidBrush(Color.FromArgb(255, 255, 255)))
                    {
                        g.FillRectangle(b, rbg);
                    }
                    left += eachWidth[i];
                }
            }
        }
        /// <summary>
        /// Follows the same column breaks as Prepare. After every BasicRows items, top returns to
        /// BasicGap and left moves by the finished column's width.
        /// </summary>
        private void DrawItems(Graphics g)
        {
            int left = BasicGap;
            int top = BasicGap;
            int indexCol = 0;
            int t = 1;
            foreach (PopupMenuItem item in items)
            {
                if (totality == 1)
                {
                    DrawSingleItem(g, left, ref top, eachWidth[0], item, item == hotItem);
                }
                else
                {
                    indexCol++;
                    DrawSingleItem(g, left, ref top, eachWidth[t - 1], item, item == hotItem);
                    if (indexCol % BasicRows == 0)
                    {
                        left += eachWidth[t - 1];
                        top = BasicGap;
                        t++;
                        indexCol = 0;//新起一列的时候，计数再次清零。
                    }
                }
            }
        }
        private void DrawSingleItem(Graphics g, int left, ref int top, int width, PopupMenuItem item, bool isHotItem)
        {
            Rectangle rect = new Rectangle(left, top, width, BasicConst);
            // top is advanced through ref, so the caller's next item starts one row lower.
            top += BasicConst;
            Rectangle textArea = new Rectangle(rect.Left + BasicConst, rect.Top, rect.Width - BasicConst, rect.Height);
            if (isHotItem)
            {
                Rectangle hotItemArea = new Rectangle(rect.Left, rect.Top, rect.Width, rect.Height);
                using (SolidBrush sb = new SolidBrush(Color.FromArgb(214, 235, 255)))
                {
                    g.FillRectangle(sb, hotItemArea);
                }
                using (Pen pen = new Pen(Color.FromArgb(51, 153, 255)))
                {
                    g.DrawRectangle(pen, hotItemArea);
                }
            }
            StringFormat sf = new StringFormat();
            sf.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            // HotkeyPrefix.Show renders an ampersand in item text as an underlined access key.
            sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            SolidBrush textBrush = new SolidBrush(SystemColors.MenuText);
            g.DrawString(item.ItemText, SystemInformation.MenuFont, textBrush, textArea, sf);
            if (item.IsChecked)
            {
                // Example: (24 - 10) / 2 = 7, so the 10-pixel box sits 7 pixels in from the row's
                // left and 6 pixels below its top.
                int adjust = (rect.Height - PopupMenuHelper.BasicSide) / 2;
                int checkedLeft = rect.Left + adjust;
                int checkedTop = rect.Top + adjust;
                Rectangle checkedAreaBg = new Rectangle(checkedLeft, checkedTop - 1, PopupMenuHelper.BasicSide, PopupMenuHelper.BasicSide);
                using (SolidBrush sb = new SolidBrush(Color.FromArgb(214, 235, 255)))
                {
                    g.FillRectangle(sb, checkedAreaBg);
                }
                using (Pen pen = new Pen(Color.FromArgb(51, 153, 255)))
                {
                    g.DrawRectangle(pen, checkedAreaBg);
                }
                using (Pen pen = new Pen(Color.FromArgb(51, 153, 255)))
                {
                    // The two lines form a tick. It runs from the box's middle-left down to its
                    // bottom-centre, then up to BasicGap beyond its top-right corner.
                    g.DrawLine(pen, new Point(checkedLeft, (checkedTop - 1) + (PopupMenuHelper.BasicSide / 2)), new Point(checkedLeft + (PopupMenuHelper.BasicSide / 2), (checkedTop - 1) + PopupMenuHelper.BasicSide));
                    g.DrawLine(pen, new Point(checkedLeft + (PopupMenuHelper.BasicSide / 2), (checkedTop - 1) + PopupMenuHelper.BasicSide),
                        new Point(checkedLeft + PopupMenuHelper.BasicSide + PopupMenuHelper.BasicGap, (checkedTop - 1) - PopupMenuHelper.BasicGap));
                }
            }
        }
        PopupMenuItem HitTest(int X, int Y)
        {
            // Points outside the bitmap bounds match no item.
            if (X < 0 || X > this.Width || Y < 0 || Y > this.Height)
                return null;
            int left = BasicGap;
            int top = BasicGap;
            int indexCol = 0;
            int t = 1;
            foreach (PopupMenuItem item in items)
            {
                if (totality == 1)
                {
                    indexCol++;
                    // Items are walked in the same order and with the same column breaks as in
                    // DrawItems. The comparisons are strict, so a point exactly on a row or column
                    // edge matches no item.
                    if (X > left && X < left + eachWidth[0] && Y > top + (indexCol - 1) * BasicConst && Y < top + indexCol * BasicConst)
                    {
                        return item;
                    }
                }
                else
                {
                    indexCol++;
                    if (X > left && X < left + eachWidth[t - 1] && Y > top + (indexCol - 1) * BasicConst && Y < top + indexCol * BasicConst)
                    {
                        return item;
                    }
                    if (indexCol % BasicRows == 0)
                    {
                        left = left + eachWidth[t - 1];
                        top = BasicGap;
                        t++;
                        indexCol = 0;
                    }
                }
            }
            return null;
        }
        public bool IsMouseMove(int X, int Y)
        {
            PopupMenuItem newHotItem = HitTest(X, Y);
            // Returns true whenever the hot item changes, including when the mouse leaves all
            // items, so the caller can tell a repaint is needed; hotItem is updated only here.
            if (newHotItem != hotItem)
            {
                hotItem = newHotItem;
                return true;
            }
            return false;
        }
        public bool IsMouseDown(int X, int Y)
        {
            // Reports only whether the point lies on an item; neither hotItem nor any check state
            // changes.
            return HitTest(X, Y) != null;
        }
        /// <summary>
        /// Holds the text and check state of one entry; the one-argument constructor leaves the
        /// entry unchecked.
        /// </summary>
        private class PopupMenuItem
        {
            public string ItemText { get; set; }
            public bool IsChecked { get; set; }
            public PopupMenuItem(string itemText) : this(itemText, false) { }
            public PopupMenuItem(string itemText, bool isChecked)
            {
                this.ItemText = itemText;
                this.IsChecked = isChecked;
            }
        }
    }
}
