using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixmebex.Helpers;

// NB - The following class creates the Data Grid 'Drop-down' / 'Up Down' editing control
//      used to edit numeric values within a data grid.

namespace LsCommsPage
{
    public class NumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        protected int m_rowIndex;
        protected DataGridView m_dataGridView;
        protected Boolean m_valueChanged;
        protected string m_sValue = "0.00";

        #region "CONSTRUCTOR / DESTRUCTOR METHOD"

        public NumericUpDownEditingControl()
        {
        }

        public NumericUpDownEditingControl(IContainer container)
        {
            // The container now owns this control and disposes it with itself.
            container.Add(this);

            InitializeComponent();
        }

        #endregion

        #region "UPDATION EVENT / METHOD"

        // This method forces the data grid view to update its value.
        protected virtual void NotifyDataGridViewOfValueChange()
        {
            // The flag is set even when no grid is attached, so EditingControlValueChanged reports
            // true from then on until the grid resets it.
            m_valueChanged = true;

            if (m_dataGridView == null) return;

            try
            {
                decimal val;

                // The value is only written when the control's value parses as a decimal. It
                // writes the control's decimal Value rather than the text, and marking the cell
                // dirty makes the grid treat it as an edit to commit.
                if (Decimal.TryParse(EditingControlFormattedValue.ToString(), out val) == true)
                {
                    m_dataGridView.CurrentCell.Value = Value;
                    m_dataGridView.NotifyCurrentCellDirty(true);
                }
            }
            catch (Exception)
            {
                // Any exception from the write is swallowed so that typing and stepping carry on.
                ;   // Do nothing ...
            }
        }

        // Called here as well as from base class to force change while editing within our grid.
        protected override void OnValueChanged(EventArgs e)
        {
            // The base class raises ValueChanged to subscribers before the grid cell is updated.
            base.OnValueChanged(e);
            NotifyDataGridViewOfValueChange();
        }

        // Called when text box for editing value focus lost.
        protected override void OnTextBoxLostFocus(Object source, EventArgs e)
        {
            NotifyDataGridViewOfValueChange();
            base.OnTextBoxLostFocus(source, e);
        }

        #endregion

        #region "HELPER METHODS"

        // Static function to convert a DataGridContentAlignment into a
        // HorizontalAlignment suitable for use with a TextBox
        #region TranslateAlignment Method
        private static HorizontalAlignment TranslateAlignment(DataGridViewContentAlignment align)
        {
            switch (align)
            {
                case DataGridViewContentAlignment.TopLeft:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.BottomLeft:
                    return HorizontalAlignment.Left;

                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    return HorizontalAlignment.Center;

                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    return HorizontalAlignment.Right;

                // NotSet and any combined flags fall through to here, so a cell style with those
                // alignments throws from ApplyCellStyleToEditingControl.
                default:
                    throw new ArgumentException("Error: Invalid Content Alignment!");
            }
        }
        #endregion

        #endregion

        #region "CELL STYLE METHOD"

        // This method provides us with the ability to style the NumericUpDown Edit control.
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font            = dataGridViewCellStyle.Font;
            ForeColor       = dataGridViewCellStyle.ForeColor;
            BackColor       = dataGridViewCellStyle.BackColor;
            TextAlign       = TranslateAlignment(dataGridViewCellStyle.Alignment);
        }

        #endregion

        #region "INTERFACING CONTROL METHODS"

        // Method returns reference to the controls editing data grid view.
        public DataGridView EditingControlDataGridView
        {
            get => m_dataGridView;
            set => m_dataGridView = value;
        }

        // This method provides us with the control's 'Formatted' value (the control's decimal value).
        public Object EditingControlFormattedValue
        {
            get => Value;
            set
            {
                // Convert.ToDecimal turns null into 0 and throws on text that isn't numeric. The
                // Value setter throws if the result is outside Minimum to Maximum.
                Value = Convert.ToDecimal(value);
                // Setting Value only raises OnValueChanged when the value differs, so this call
                // also pushes a value that didn't change.
                NotifyDataGridViewOfValueChange();
            }
        }

        // This method returns back the coordinated for the row the edit control resides on.
        public int EditingControlRowIndex
        {
            get => m_rowIndex;
            set => m_rowIndex = value;
        }

        // This method relays to the data grid whether the control's value has been altered.
        public Boolean EditingControlValueChanged
        {
            get => m_valueChanged;
            set => m_valueChanged = value;
        }

        // This method returns back whether the key is required by the drop-down edit,
        // ie FALSE = Send key to DataGridView, TRUE = Do not send key to DataGridView.
        public Boolean EditingControlWantsInputKey(Keys keyData, Boolean dataGridViewWantsInputKey)
        {
            // By default the control keeps only the keys the grid does not want for itself.
            Boolean bEditingControlWantsInputKey = !dataGridViewWantsInputKey;

            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                    // Up and Down are always kept, so the grid does not move to another row; the
                    // control then steps the value itself.
                    bEditingControlWantsInputKey = true;
                    break;

                case Keys.Down:
                    bEditingControlWantsInputKey = true;
                    break;

                case Keys.Right:
                case Keys.Left:
                    bEditingControlWantsInputKey = IsInputKey(keyData);
                    break;

                case Keys.PageUp:
                case Keys.PageDown:
                    // Page keys stay with the control only after a change. Otherwise the default
                    // above decides.
                    if (m_valueChanged == true) bEditingControlWantsInputKey = true;
                    break;
            }
            return bEditingControlWantsInputKey;
        }

        // This method provides us with the cursor that is appropriate to use the NumericUpDown Edit Control,
        // ie the Text I-Beam curso.
        public Cursor EditingPanelCursor => Cursors.IBeam;

        // This method returns back the formatted EditText value for the current cell.
        public Object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            // Pending typed text is parsed into Value first, so the text returned is reformatted.
            // The result is a string, not a decimal.
            ParseEditText();            
            return Text;
        }

        // This method is invoked each time the DataGridView control has initiated an edit control. In our case
        // this will be the start of production of the NumericUpDown Edit Control ...
        public void PrepareEditingControlForEdit(Boolean selectAll)
        {
            ;   // NOTE - No Implementation Required
        }

        // This method tells us whether we need to reposition the current edit control on every change.
        // Our number does not change in size, and thus no other cells / rows need to be moved or changed.
        public Boolean RepositionEditingControlOnValueChange => false;

        #endregion

        #region Dispose Method
        protected override void Dispose(Boolean disposing)
        {
            // Only the container constructor creates components, so it stays null when the
            // parameterless constructor is used.
            if (disposing == true && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Component Designer generated code"

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify ...
        /// The contents of this method might be modified by the Code Editor. 
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
