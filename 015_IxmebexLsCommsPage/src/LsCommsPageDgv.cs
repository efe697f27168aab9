/*
 * Adds a DataGridView column whose cells edit decimal values with a NumericUpDownEditingControl.
 * The column stores minimum, maximum, increment and decimal places. It pushes each change into its
 * cell template and into the cells of existing rows. Each cell copies the column's values again
 * when an edit begins, and sets its value from the text shown.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Convert = System.Convert;

namespace LsCommsPage
{
    /// <summary>
    /// Cell that carries the numeric limits; its constructor defaults are 0 to 100 in steps of 1,
    /// with one decimal place.
    /// </summary>
    internal sealed class NumericUpDownCell : DataGridViewTextBoxCell
    {
        public NumericUpDownCell()
            : base()
        {
            this.Maximum = 100;
            this.Minimum = 0;
            this.Increment = 1;
            this.DecimalPlaces = 1;
        }

        public override void InitializeEditingControl(int rowIndex, object
            initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue,
                dataGridViewCellStyle);

            // The column's settings replace the cell's own. A column whose properties were never
            // assigned therefore gives 0 for every limit and 0 decimal places, while a cell in any
            // other column type keeps its own values.
            DataGridViewColumn column = this.OwningColumn;
            if (!(column is NumericUpDownColumn))
                return;
            NumericUpDownColumn nc = column as NumericUpDownColumn;
            this.Minimum = nc.Minimum;
            this.Maximum = nc.Maximum;
            this.DecimalPlaces = nc.DecimalPlaces;
            this.Increment = nc.Increment;
            // Value is taken from the formatted text currently shown in the cell and converted
            // with Convert.ToDecimal.
            this.Value = Convert.ToDecimal(initialFormattedValue);
        }

        public override Type EditType
        {
            get
            {
                // Return the type of the editing contol that NumericUpDownCell uses.
                return typeof(NumericUpDownEditingControl);
            }
        }

        public decimal Maximum { get; set; }

        public decimal Minimum { get; set; }

        public decimal Increment { get; set; }

        public int DecimalPlaces { get; set; }
    }

    /// <summary>
    /// Column type that hosts NumericUpDownCell; its limit fields start at 0 whatever defaults the
    /// template cell has.
    /// </summary>
    public class NumericUpDownColumn : DataGridViewColumn
    {
        private decimal m_maximum;
        private decimal m_minimum;
        private decimal m_increment;
        private int m_decimalplaces;

        public NumericUpDownColumn() : base(new NumericUpDownCell()) { }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            // A null template is accepted; a cell whose type is neither NumericUpDownCell nor one
            // of its base types throws.
            set
            {
                // Throw an exception if the
                // cell is not a NumericUpDownCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(NumericUpDownCell)))
                {
                    throw new InvalidCastException("Cell type is not based upon the NumericUpDownCell.");
                }
                base.CellTemplate = value;
            }
        }
        /// <summary>
        /// All four limit setters follow one pattern. They skip an unchanged value, store the new
        /// one, and update the template so rows added later start with it. Once the column belongs
        /// to a grid, they also update the matching cell in each existing row.
        /// </summary>
        public virtual decimal Maximum
        {
            get
            {
                return m_maximum;
            }
            set
            {
                if (m_maximum == value)
                {
                    return;
                }
                m_maximum = value;

                ((NumericUpDownCell)this.CellTemplate).Maximum = value;
                if (this.DataGridView == null)
                {
                    return;
                }
                int rowCount = this.DataGridView.Rows.Count;
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    // SharedRow reads the row without unsharing it, so a change to a shared row's
                    // cell reaches every row that shares it.
                    DataGridViewRow row = this.DataGridView.Rows.SharedRow(rowIndex);
                    DataGridViewCell cell = row.Cells[this.Index];
                    // Cells of other types in this column are skipped.
                    if (cell is NumericUpDownCell)
                    {
                        ((NumericUpDownCell)cell).Maximum = value;
                    }
                }

            }
        }
        public virtual decimal Minimum
        {
            get
            {
                return m_minimum;
            }
            set
            {
                if (m_minimum == value)
                {
                    return;
                }
                m_minimum = value;

                ((NumericUpDownCell)this.CellTemplate).Minimum = value;
                if (this.DataGridView == null)
                {
                    return;
                }
                int rowCount = this.DataGridView.Rows.Count;
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    DataGridViewRow row = this.DataGridView.Rows.SharedRow(rowIndex);
                    // The "as" cast gives null for cells of other types, which the check below
                    // skips.
                    NumericUpDownCell cell = row.Cells[this.Index] as NumericUpDownCell;
                    if (cell != null)
                    {
                        cell.Minimum = value;
                    }
                }
            }
        }
        public virtual decimal Increment
        {
            get
            {
                return m_increment;
            }
            set
            {
                if (m_increment == value)
                {
                    return;
                }
                m_increment = value;

                ((NumericUpDownCell)this.CellTemplate).Increment = value;
                if (this.DataGridView == null)
                {
                    return;
                }
                int rowCount = this.DataGridView.Rows.Count;
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    DataGridViewRow row = this.DataGridView.Rows.SharedRow(rowIndex);
                    NumericUpDownCell cell = row.Cells[this.Index] as NumericUpDownCell;
                    if (cell != null)
                    {
                        cell.Increment = value;
                    }
                }
            }
        }
        public virtual int DecimalPlaces
        {
            get
            {
                return m_decimalplaces;
            }
            set
            {
                if (m_decimalplaces == value)
                {
                    return;
                }
                m_decimalplaces = value;

                ((NumericUpDownCell)this.CellTemplate).DecimalPlaces = value;
                if (this.DataGridView == null)
                {
                    return;
                }
                int rowCount = this.DataGridView.Rows.Count;
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    DataGridViewRow row = this.DataGridView.Rows.SharedRow(rowIndex);
                    NumericUpDownCell cell = row.Cells[this.Index] as NumericUpDownCell;
                    if (cell != null)
                    {
                        cell.DecimalPlaces = value;
                    }
                }

            }
        }
    }
}
