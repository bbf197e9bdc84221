/*
 * Date entry control that pairs a text box for typing with a drop-down picker. Typing is filtered
 * key by key against a pattern. When the text box loses focus, the text is parsed and checked
 * against the bounds; choosing a date in the drop-down sets the value directly. Setting Value
 * rewrites both the text and the picker, and ValueChanged is raised only by the user-driven paths,
 * never by assigning Value in code.
 */
namespace EvneRix.Controls
{
    using System;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public partial class DatePickerEx : UserControl
    {
        private DateTime? value;
        private DateTime minDate;
        private DateTime maxDate;
        /// <summary>
        /// Accepts partial dates while the user types: up to two digits, then optionally '-' or '/'
        /// and up to two digits, then optionally a separator and up to four digits. For example,
        /// "12/" passes and "123" does not.
        /// </summary>
        private readonly Regex regex;
        private bool valueNulled;

        public DatePickerEx()
        {
            InitializeComponent();

            // Initialize data member
            regex = new Regex("^([0-9]{0,2}){1}([-\\/][0-9]{0,2}){0,1}([-\\/][0-9]{0,4}){0,1}$");
            valueNulled = false;
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// When the control is loaded, set default for the strings that are displayed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // A bound that still equals default(DateTime) counts as unset and gets a default; the
            // maximum becomes twenty years from today. The Leave handler fills each message's {0}
            // with the bound's short date.
            if (this.MinDate == new DateTime()) this.MinDate = DateTime.MinValue;
            if (this.MaxDate == new DateTime()) this.MaxDate = DateTime.Today.AddYears(20);

            if (this.MinDateMessage == null) this.MinDateMessage = "Please enter a date that is later or equal to {0}.";
            if (this.MaxDateMessage == null) this.MaxDateMessage = "Please enter a date that is earlier or equal to {0}.";
            if (this.InvalidDateMessage == null) this.InvalidDateMessage = "Please enter a valid date.";

            base.OnLoad(e);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        #region Events handler

        #region EventHandler for textboxDateTime

        private void textBoxDateTime_TextChanged(object sender, EventArgs e)
        {
         
        }
        private void textBoxDateTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            int start = textBoxDateTime.SelectionStart;
            string selectedText = textBoxDateTime.SelectedText;

            // Backspace and '.' bypass the pattern, so a dot can always be typed; only the parse
            // on leaving the text box catches it.
            if (e.KeyChar == (char)Keys.Back || e.KeyChar == '.') return;
            
            // A typed key replaces any selected text, so the selection is cut out before the key
            // is inserted; if the result fails the pattern, the key is dropped.
            string text = textBoxDateTime.Text.Remove(start, selectedText.Length);
            text = text.Insert(start, e.KeyChar.ToString());
            
            e.Handled = !regex.IsMatch(text);
        }

        #endregion

        #region Property - MaxDate, MinDate, Value

        public DateTime MaxDate
        {
            get { return maxDate; }
            set
            {
                
                maxDate = value;
                dateTimePicker.MaxDate = value;
            }
        }

        public DateTime MinDate
        {
            get { return minDate; }
            set
            {
                minDate = value;
                dateTimePicker.MinDate = value;
            }
        }

        public DateTime? Value
        {
            get { return this.value; }
            set
            {
                this.value = value;
                SetValue();
            }
        }

        #endregion

        #region Property - DateMessages
        public string MinDateMessage { get; set; }

        public string MaxDateMessage { get; set; }

        public string InvalidDateMessage{ get; set; }
        #endregion

        private void SetValue()
        {
            // A value earlier than MinDate moves MinDate to the day before it so the picker will
            // accept the value. For example, with MinDate at today and a value from two days ago,
            // MinDate becomes three days ago, and that lower bound then also applies to dates
            // typed later.
            if (this.Value.HasValue) {
                // If MinDate is set too late, set min date as the day before to make sure it's accepted
                if (this.MinDate > value.Value)
                {
                    this.MinDate = value.Value.AddDays(-1);
                }
                this.textBoxDateTime.Text = value.Value.ToString("MM/dd/yyyy");
                this.dateTimePicker.Value = value.Value;
            } else {
                valueNulled = true;
                this.textBoxDateTime.Text = string.Empty;
                // The picker cannot hold null, so it shows today while the text box is blank.
                this.dateTimePicker.Value = DateTime.Today;
            }
        }

        private void textBoxDateTime_Leave(object sender, EventArgs e)
        {
            string text = textBoxDateTime.Text;

            // Empty text clears the value and raises ValueChanged even when the value was already
            // null.
            if (string.IsNullOrEmpty(text)) {
                
                Value = null;
                OnValueChanged();

            } else {

                DateTime dtm;
                if (DateTime.TryParse(text, out dtm)) {
                    // TryParse follows the current culture, and the bounds are compared using the
                    // full date and time. An entry that is out of range or cannot be read clears
                    // the value and shows a message without raising ValueChanged.
                    if (dtm < MinDate) HandleInvalidDate(string.Format(MinDateMessage, MinDate.ToShortDateString()));
                    else if (dtm > maxDate) HandleInvalidDate(string.Format(MaxDateMessage, MaxDate.ToShortDateString()));
                    else
                    {
                        Value = dtm;
                        OnValueChanged();
                    }
                }
                else HandleInvalidDate(InvalidDateMessage);
            }
        }

        public void HandleInvalidDate(string message)
        {
            Value = null;
            MessageBox.Show(this, message, "Invalid Date", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {

        }

        private void OnValueChanged()
        {
            ValueChanged?.Invoke(this, new EventArgs());
        }

        private void dateTimePicker_Leave(object sender, EventArgs e)
        {

        }

        #endregion

        #region EventHandler for dateTimePicker

        private void dateTimePicker_CloseUp(object sender, EventArgs e)
        {
            // The comparison runs before the assignment so that the event fires only on a real
            // change; a null Value always differs from the picker's date.
            bool changed = Value != dateTimePicker.Value;
            Value = dateTimePicker.Value;
            if (changed) OnValueChanged();
        }

        #endregion

        private void dateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
            {
                dateTimePicker.Focus();
                // In SendKeys, "%" stands for Alt, so Space or Enter sends Alt+Down to open the
                // calendar; the original key is then suppressed.
                SendKeys.Send("%{DOWN}");
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
    }
}
