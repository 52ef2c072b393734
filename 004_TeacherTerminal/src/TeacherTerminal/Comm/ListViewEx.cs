/*
 * Lays hosted controls over ListView cells. Each embedded control remembers its ListViewItem and
 * column rather than a row index, and LayoutEmbeddedControls recomputes its bounds from that
 * item's current position. Layout runs on column resize, on list resize and every 100 ms from a
 * timer while any control is embedded, so it also follows scrolling. The same pass disposes
 * controls whose item has left the list. Column clicks sort the items by the clicked column's
 * text, alternating direction.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TeacherTerminal.Comm
{
    /// <summary>
    /// 单元格里可放控件的 ListView。控件放在列表的父容器里、盖在单元格上（列表自己的子窗口
    /// 会被 Mono 画列表项的内部窗口挡住），跟着它所在的行移动（滚动、列宽、排序），
    /// 行被移除（如 Items.Clear）时控件也被移除。点列头按该列排序（IsSort）。
    /// </summary>
    public class ListViewEx : ListView
    {
        /// <summary>
        /// Holding the item rather than its index lets a control follow its row after a sort. It
        /// also lets layout notice a removed item, whose ListView then no longer points at this
        /// list.
        /// </summary>
        private class EmbeddedControl
        {
            public Control Control;
            public int Column;
            public ListViewItem Item;
        }

        private readonly List<EmbeddedControl> embeddedControls = new List<EmbeddedControl>();
        /// <summary>
        /// Polls layout while controls are embedded; AddEmbeddedControl starts it, and
        /// LayoutEmbeddedControls stops it once no control is left.
        /// </summary>
        private readonly Timer layoutTimer = new Timer { Interval = 100 };
        /// <summary>
        /// One direction flag is shared by all columns and flips after every sort, so the next
        /// click on any column sorts the other way.
        /// </summary>
        private bool sortDescending;

        /// <summary>
        /// Suffixes appended to the sorted column's header and stripped by ClearSortColumnText; a
        /// header still carrying an old suffix keeps it if these are changed.
        /// </summary>
        public string Asc = " ↑";
        public string Des = " ↓";

        public bool IsSort { get; set; }

        public ListViewEx()
        {
            IsSort = true;
            layoutTimer.Tick += (s, e) => LayoutEmbeddedControls();
        }

        public void AddEmbeddedControl(Control c, int col, int row)
        {
            // An existing control in the same cell is removed and disposed first, so a cell holds
            // at most one control.
            Control old = GetEmbeddedControl(col, row);
            if (old != null)
            {
                RemoveEmbeddedControl(old);
            }
            // Items[row] throws ArgumentOutOfRangeException when row is not a current item index,
            // before anything is added.
            embeddedControls.Add(new EmbeddedControl { Control = c, Column = col, Item = Items[row] });
            (Parent ?? this).Controls.Add(c);
            // Layout runs once right away so the control appears in place before the first timer
            // tick.
            LayoutEmbeddedControls();
            layoutTimer.Start();
        }

        public Control GetEmbeddedControl(int col, int row)
        {
            // The row is matched by the item's current Index, so after a sort row refers to the
            // new position; items no longer in this list are skipped.
            EmbeddedControl ec = embeddedControls.FirstOrDefault(e => e.Column == col && e.Item.ListView == this && e.Item.Index == row);
            return ec == null ? null : ec.Control;
        }

        public void RemoveEmbeddedControl(Control c)
        {
            embeddedControls.RemoveAll(e => e.Control == c);
            if (c.Parent != null)
            {
                c.Parent.Controls.Remove(c);
            }
            // The control is disposed as well as detached, so it must not be reused after removal.
            c.Dispose();
        }

        public void ClearSortColumnText()
        {
            foreach (ColumnHeader column in Columns)
            {
                column.Text = column.Text.Replace(Asc, "").Replace(Des, "");
            }
        }

        private void LayoutEmbeddedControls()
        {
            // top is the upper edge of the first visible item, or of the first item when TopItem
            // is null; cells above it have scrolled out of view and are hidden.
            int top = Items.Count > 0 ? Items[TopItem == null ? 0 : TopItem.Index].Bounds.Top : 0;
            foreach (EmbeddedControl ec in embeddedControls.ToList())
            {
                if (ec.Item.ListView != this)
                {
                    RemoveEmbeddedControl(ec.Control);
                    continue;
                }
                // A column beyond the item's subitems gives an empty rectangle. For column 0 the
                // width is set to the column's own width.
                Rectangle cell = ec.Item.SubItems.Count > ec.Column ? ec.Item.SubItems[ec.Column].Bounds : Rectangle.Empty;
                if (ec.Column == 0)
                {
                    cell.Width = Columns[0].Width;
                }
                // A control is shown only when the list is visible and its cell lies wholly
                // between the top visible item and the bottom of the client area, so a partly
                // scrolled-off row hides it.
                bool visible = Visible && cell.Width > 0 && cell.Top >= top && cell.Bottom <= ClientSize.Height;
                if (ec.Control.Parent != this && ec.Control.Parent != null)
                {
                    // Cell bounds are in the list's client coordinates; when the control sits in
                    // another parent they are mapped through screen coordinates into that
                    // parent's.
                    cell.Location = ec.Control.Parent.PointToClient(PointToScreen(cell.Location));
                }
                // Bounds and Visible are assigned only when they differ, so the 100 ms tick does
                // not keep moving controls or bringing them to front when nothing changed.
                if (ec.Control.Bounds != cell)
                {
                    ec.Control.Bounds = cell;
                    ec.Control.BringToFront();
                }
                if (ec.Control.Visible != visible)
                {
                    ec.Control.Visible = visible;
                }
            }
            if (embeddedControls.Count == 0)
            {
                // Polling stops once nothing is embedded; the next AddEmbeddedControl starts it
                // again.
                layoutTimer.Stop();
            }
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            LayoutEmbeddedControls();
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            LayoutEmbeddedControls();
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);
            if (!IsSort)
            {
                return;
            }
            List<ListViewItem> items = Items.Cast<ListViewItem>().ToList();
            // Subitem texts are compared as strings with the default comparer, so "10" sorts
            // before "9"; an item with no subitem at that column throws.
            items = sortDescending ? items.OrderByDescending(i => i.SubItems[e.Column].Text).ToList() : items.OrderBy(i => i.SubItems[e.Column].Text).ToList();
            BeginUpdate();
            // Clear and AddRange put back the same ListViewItem objects, so embedded controls keep
            // their items. Layout does not run in between, so those controls are not treated as
            // removed.
            Items.Clear();
            Items.AddRange(items.ToArray());
            ClearSortColumnText();
            // The first sort is ascending and marks its column with Asc; the suffix left on the
            // previously sorted column is stripped first.
            Columns[e.Column].Text += sortDescending ? Des : Asc;
            sortDescending = !sortDescending;
            EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Embedded controls usually live in the parent's Controls, so they are removed and
                // disposed here explicitly rather than along with the list.
                layoutTimer.Dispose();
                foreach (EmbeddedControl ec in embeddedControls.ToList())
                {
                    RemoveEmbeddedControl(ec.Control);
                }
            }
            base.Dispose(disposing);
        }
    }
}
