/*
 * Adds a DataGrid column style that edits numbers through one NumericUpDown hosted in the grid.
 * The control starts with a range of 0 to 1000, three decimals and a step of 0.001, and public
 * properties pass its settings through. Edit loads the cell's value and shows the control over the
 * cell. A value change, or leaving the control, sets the editing flag. Commit stores the control's
 * decimal in the row when the flag is set, and Abort drops the edit. Cells are painted as text, in
 * dark gray when the column is read-only.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace JaltaVan.Deco.UDCP.Components
{
	public class DataGridNumericUpDownColumn : DataGridColumnStyle
	{
        /// <summary>
        /// True only after ValueChanged or Leave fires while the control is wired up; Commit writes
        /// nothing while it is false.
        /// </summary>
        private bool isEditing;
        /// <summary>
        /// Shared by all rows of the column, parented to the grid in SetDataGridInColumn and placed
        /// over the active cell by Edit.
        /// </summary>
        private NumericUpDown _numericUpDown = new NumericUpDown();

        public DataGridNumericUpDownColumn() : base()
        {
            _numericUpDown.Visible = false;
            // These limits also decide which stored values Edit can load, since assigning Value
            // outside them throws.
            _numericUpDown.Minimum = 0;
            _numericUpDown.Maximum = 1000;
            _numericUpDown.DecimalPlaces = 3;
            _numericUpDown.Increment = 0.001M;
            _numericUpDown.Font = new Font("Tahoma", 8);
        }

        protected override void Abort(int rowNum)
        {
            isEditing = false;
            _numericUpDown.ValueChanged -= new EventHandler(this.numericUpDown_ValueChanged);
            // Leave is wired to the same handler as ValueChanged, so both are removed here and in
            // Commit to keep Edit's next attach from doubling them.
            _numericUpDown.Leave -= new EventHandler(this.numericUpDown_ValueChanged);
            Invalidate();
        }

        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            // Empty bounds takes the control off the cell before the value is stored.
            _numericUpDown.Bounds = Rectangle.Empty;
            _numericUpDown.ValueChanged -= new EventHandler(this.numericUpDown_ValueChanged);
            _numericUpDown.Leave -= new EventHandler(this.numericUpDown_ValueChanged);

            if (!isEditing) 
            {
                return true;
            }
            isEditing = false;

            try
            {
                // The stored value is the decimal from the control, so the bound column must
                // accept a decimal; if the store throws, the edit is aborted and false is
                // returned.
                SetColumnValueAtRow(dataSource, rowNum, _numericUpDown.Value);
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

            decimal oValue;
            if (((DataRowView)source.Current).IsNew)
            {
                // A new row starts at 0, which lies inside the default 0 to 1000 range.
                oValue = 0;
            }
            else
            {
                // A database null starts at 0 like a new row; any other stored value must convert
                // to decimal and lie within Minimum and Maximum, or setting Value below throws.
                object oStored = GetColumnValueAtRow(source, rowNum);
                oValue = Convert.IsDBNull(oStored) ? 0 : Convert.ToDecimal(oStored);
            }

            // The control is shown and wired only for a visible, editable cell in a column that is
            // not read-only; otherwise the value is loaded into a hidden control.
            if (cellIsVisible && !readOnly && !ReadOnly)
            {
                // Inset of 2 px on each side: a cell at (10,40) sized 120x22 gives a control at
                // (12,42) sized 116x18.
                _numericUpDown.Bounds = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 4, bounds.Height - 4);
                // The value is set before the handlers are attached, so loading it does not mark
                // the cell as edited.
                _numericUpDown.Value = oValue;
                _numericUpDown.Visible = true;
                _numericUpDown.ValueChanged += new EventHandler(this.numericUpDown_ValueChanged);
                // Because Leave also sets the flag, leaving the control after opening a cell
                // stores its value even when the number was not changed.
                _numericUpDown.Leave += new EventHandler(this.numericUpDown_ValueChanged);
            }
            else
            {
                // The hidden branch sets Value too, so the range rule for stored values holds here
                // as well.
                _numericUpDown.Value = oValue;
                _numericUpDown.Visible = false;
            }
            if (_numericUpDown.Visible) 
            {
                DataGridTableStyle.DataGrid.Invalidate(bounds);		
            }
        }

        protected override Size GetPreferredSize(Graphics g, object value)
        {
            // Width is fixed at 100; height is the control's preferred height plus the 4 px of
            // inset.
            return new Size(100, _numericUpDown.PreferredHeight + 4);
        }

        protected override int GetMinimumHeight()
        {
            return _numericUpDown.PreferredHeight + 4;
        }

        protected override int GetPreferredHeight(Graphics g, object value)
        {
            return _numericUpDown.PreferredHeight + 4;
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
            // The shorter overloads end here with a red background and blue text.
            Paint(g, bounds, source, rowNum,
                Brushes.Red, Brushes.Blue, alignToRight);
        }

        protected override void Paint(Graphics g, Rectangle bounds,
                CurrencyManager source,int rowNum, Brush backBrush,
                Brush foreBrush, bool alignToRight)
        {

            object value = GetColumnValueAtRow(source, rowNum);
            // Painting shows the stored value as text, not as the control would format it; null
            // uses NullText.
            string text = (value == null) ? NullText : value.ToString();

            Rectangle rect = bounds;
            g.FillRectangle(backBrush, rect);
            rect.Offset(0, 2);
            rect.Height -= 2;

            if (ReadOnly) 
            {
                // The read-only look replaces the passed text brush, but the background brush is
                // kept.
                foreBrush = Brushes.DarkGray;
            }
            g.DrawString(text, DataGridTableStyle.DataGrid.Font, foreBrush, rect);
        }

        [System.ComponentModel.Category("Data")]
        public NumericUpDown NumericUpDown 
        {
            // Exposes the hosted control itself, so callers can change settings that have no
            // pass-through property here.
            get {return _numericUpDown;}
        }

        public int DecimalPlaces 
        {
            get {return _numericUpDown.DecimalPlaces;}
            set {_numericUpDown.DecimalPlaces = value;}
        }

        [System.ComponentModel.Category("Data")]
        public decimal Increment 
        {
            get {return _numericUpDown.Increment;}
            set {_numericUpDown.Increment = value;}
        }

        [System.ComponentModel.Category("Data")]
        public decimal Maximum 
        {
            get {return _numericUpDown.Maximum;}
            set {_numericUpDown.Maximum = value;}
        }

        [System.ComponentModel.Category("Data")]
        public decimal Minimum 
        {
            get {return _numericUpDown.Minimum;}
            set {_numericUpDown.Minimum = value;}
        }

        public object Tag 
        {
            get {return _numericUpDown.Tag;}
            set {_numericUpDown.Tag = value;}
        }

        [System.ComponentModel.Category("Data")]
        public bool ThousandsSeparator 
        {
            get {return _numericUpDown.ThousandsSeparator;}
            set {_numericUpDown.ThousandsSeparator = value;}
        }

        [System.ComponentModel.Category("Appearance")]
        public bool Hexadecimal 
        {
            get {return _numericUpDown.Hexadecimal;}
            set {_numericUpDown.Hexadecimal = value;}
        }

        [System.ComponentModel.Category("Appearance")]
        public RightToLeft RightToLeft 
        {
            get {return _numericUpDown.RightToLeft;}
            set {_numericUpDown.RightToLeft = value;}
        }

        [System.ComponentModel.Category("Appearance")]
        public HorizontalAlignment TextAlign 
        {
            get {return _numericUpDown.TextAlign;}
            set {_numericUpDown.TextAlign = value;}
        }

        [System.ComponentModel.Category("Appearance")]
        public LeftRightAlignment UpDownAlign 
        {
            get {return _numericUpDown.UpDownAlign;}
            set {_numericUpDown.UpDownAlign = value;}
        }

        [System.ComponentModel.Category("Appearance")]
        public decimal Value 
        {
            get {return _numericUpDown.Value;}
            // Setting this while Edit's handlers are attached raises ValueChanged and marks the
            // cell as edited.
            set {_numericUpDown.Value = value;}
        }

        [System.ComponentModel.Category("Behavior")]
        public bool InterceptArrowKeys 
        {
            get {return _numericUpDown.InterceptArrowKeys;}
            set {_numericUpDown.InterceptArrowKeys = value;}
        }

        protected override void SetDataGridInColumn(DataGrid value)
        {
            base.SetDataGridInColumn(value);
            if (_numericUpDown.Parent != null)
            {
                _numericUpDown.Parent.Controls.Remove(_numericUpDown);
            }
            if (value != null)
            {
                // The control joins the grid's own Controls, and is taken from any earlier parent
                // first.
                value.Controls.Add(_numericUpDown);
            }
        }

        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            isEditing = true;
            // ColumnStartedEditing marks the cell as changed in the grid, which leads to the later
            // Commit.
            base.ColumnStartedEditing(_numericUpDown);
        }
    }
}
