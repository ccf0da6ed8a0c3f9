/*
 * Adds a DataGrid column style that edits cells through one TextBox hosted in the grid and draws
 * cell text itself. Edit places the box over the chosen cell and loads the stored text. Typing
 * sets a flag and tells the grid the cell is being edited. Commit writes the text back only when
 * that flag is set, and Abort drops the edit. Both detach the change handler that Edit attaches,
 * so the edit steps run in that order.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace JaltaVan.Deco.UDCP.Components
{
	public class DataGridMyTextBoxColumn : DataGridColumnStyle 
	{
        /// <summary>
        /// Set only by the TextChanged handler, so a cell that was opened but never typed into is
        /// left as it was on Commit.
        /// </summary>
        private bool isEditing;
        /// <summary>
        /// One box serves every row of the column: SetDataGridInColumn parents it to the grid, and
        /// Edit moves it over whichever cell is active.
        /// </summary>
        private TextBox _textBox = new TextBox();

        public DataGridMyTextBoxColumn() : base()
        {
            _textBox.Visible = false;
            _textBox.Font = new Font("Tahoma", 8);
        }

        protected override void Abort(int rowNum)
        {
            isEditing = false;
            // Detaching here and in Commit keeps the handler from stacking, since each Edit
            // attaches it again.
            _textBox.TextChanged -= new EventHandler(this.textBox_TextChanged);
            Invalidate();
        }

        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            // Empty bounds takes the box off the cell before the value is stored.
            _textBox.Bounds = Rectangle.Empty;
            _textBox.TextChanged -= new EventHandler(this.textBox_TextChanged);

            if (!isEditing) 
            {
                return true;
            }
            isEditing = false;

            try
            {
                // If storing the text throws, for example because it does not convert to the
                // column's type, the edit is aborted and false goes back to the grid.
                SetColumnValueAtRow(dataSource, rowNum, _textBox.Text);
            }
            catch (Exception)
            {
                Abort(rowNum);
                return false;
            }

            Invalidate();
            return true;			
        }

        protected override void Edit(CurrencyManager source,
            int rowNum, Rectangle bounds, bool readOnly,
            string instantText, bool cellIsVisible)
        {

            string oText;
            // A new row shows empty text; an existing row shows its stored value's ToString, which
            // is also empty for DBNull.
            if (((DataRowView)source.Current).IsNew)
            {
                oText = "";
            }
            else
            {
                oText = GetColumnValueAtRow(source, rowNum).ToString();
            }

            // The box is shown and wired for changes only when the cell is visible and neither
            // this call nor the column is read-only; otherwise the text is loaded into a hidden
            // box.
            if (cellIsVisible && !readOnly && !ReadOnly)
            {
                // Inset of 2 px on each side: a cell at (10,40) sized 100x20 gives a box at
                // (12,42) sized 96x16.
                _textBox.Bounds = new Rectangle(bounds.X + 2, bounds.Y + 2,
                    bounds.Width - 4, bounds.Height - 4);

                // The text is set before the handler is attached, so loading the value does not
                // count as an edit.
                _textBox.Text = oText;
                _textBox.Visible = true;
                _textBox.TextChanged += new EventHandler(this.textBox_TextChanged);
            }
            else
            {
                _textBox.Text = oText;
                _textBox.Visible = false;
            }
            if (_textBox.Visible) 
            {
                DataGridTableStyle.DataGrid.Invalidate(bounds);		
            }
        }

        protected override Size GetPreferredSize(Graphics g, object value)
        {
            // The extra 4 px covers the 2 px inset above and below the box.
            return new Size(100, _textBox.PreferredHeight + 4);
        }

        protected override int GetMinimumHeight()
        {
            return _textBox.PreferredHeight + 4;
        }

        protected override int GetPreferredHeight(Graphics g, object value)
        {
            return _textBox.PreferredHeight + 4;
        }

        protected override void Paint(Graphics g,
                Rectangle bounds, CurrencyManager source, int rowNum)
        {
            Paint(g, bounds, source, rowNum, false);
        }

        protected override void Paint(Graphics g,
                Rectangle bounds, CurrencyManager source,
                int rowNum, bool alignToRight) 
        {
            // The shorter Paint overloads end here with a red background and blue text.
            Paint(g, bounds, source, rowNum,
                Brushes.Red, Brushes.Blue, alignToRight);
        }

        protected override void Paint(Graphics g, Rectangle bounds,
                CurrencyManager source,int rowNum, Brush backBrush,
                Brush foreBrush, bool alignToRight)
        {

            object value = GetColumnValueAtRow(source, rowNum);
            string text = (value == null) ? NullText : value.ToString();

            Rectangle rect = bounds;
            g.FillRectangle(backBrush, rect);
            // The text starts 2 px below the cell top, and the height shrinks by the same amount.
            rect.Offset(0, 2);
            rect.Height -= 2;
            g.DrawString(text, DataGridTableStyle.DataGrid.Font, foreBrush, rect);
        }

        public object Tag 
        {
            get {return _textBox.Tag;}
            set {_textBox.Tag = value;}
        }

        [System.ComponentModel.Category("Data")]
        public RightToLeft RightToLeft 
        {
            get {return _textBox.RightToLeft;}
            set {_textBox.RightToLeft = value;}
        }

        public HorizontalAlignment TextAlign 
        {
            get {return _textBox.TextAlign;}
            set {_textBox.TextAlign = value;}
        }

        [System.ComponentModel.Category("Appearance")]
        public string Text 
        {
            get {return _textBox.Text;}
            set {_textBox.Text = value;}
        }

        [System.ComponentModel.Category("Behavior")]
        protected override void SetDataGridInColumn(DataGrid value)
        {
            // The box leaves any earlier grid before joining the new one; a null grid just
            // detaches it.
            base.SetDataGridInColumn(value);
            if (_textBox.Parent != null)
            {
                _textBox.Parent.Controls.Remove(_textBox);
            }
            if (value != null)
            {
                value.Controls.Add(_textBox);
            }
        }
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            // ColumnStartedEditing marks the cell as changed in the grid, which leads to the later
            // Commit.
            isEditing = true;
            base.ColumnStartedEditing(_textBox);
        }
    }
}
