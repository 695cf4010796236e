using System;
using System.Linq;
using System.Globalization;
using System.Windows.Forms;

namespace NetConfig
{
    /// <summary>
    /// Numeric box control, derived from a text box.
    /// </summary>
    public class NumericBox : TextBox
    {        
        public NumericBox()
        {
            dLimitLower = -1000;
            dLimitUpper = 1000;
            dValue = 0;
            iDecimals   = 0;
            colorDefault = BackColor;
            colorBelowLimit = System.Drawing.Color.CornflowerBlue;
            colorAboveLimit = System.Drawing.Color.Gold;
            colorInvalid = System.Drawing.Color.Tomato;
            // Stays false until typed text parses to a value different from the current one.
            bChanged = false;       // ValueChanged event is only fired if content is both changed AND valid
            bValid = true;
            bZeroOk = false;

            // All four handlers belong to this box, which is why each ignores its sender.
            this.TextChanged += new EventHandler(NumericBox_TextChanged);
            this.KeyPress += new KeyPressEventHandler(NumericBox_KeyPress);
            this.Leave += new EventHandler(NumericBox_Leave);
            this.Enter += new EventHandler(NumericBox_Enter);
            DisplayValue();
        }

        #region Properties

        /// <summary>
        /// Sets both limits at once
        /// </summary>
        /// <param name="dLower">New lower limit</param>
        /// <param name="dUpper">New upper limit</param>
        public void SetRange(decimal dLower, decimal dUpper)
        {
            // Limits given in reverse are swapped, so SetRange(10, -5) stores -5..10.
            if (dUpper < dLower)
            {
                dLimitLower = dUpper;
                dLimitUpper = dLower;
            }
            else
            {
                dLimitLower = dLower;
                dLimitUpper = dUpper;
            }

            // The held value is clamped into the new range and redisplayed; no ValueChanged is
            // raised for the clamp.
            if (dValue < dLimitLower)
            {
                dValue = dLimitLower;
                DisplayValue();
            }
            else if (dValue > dLimitUpper)
            {
                dValue = dLimitUpper;
                DisplayValue();
            }

        }

        /// <summary>
        /// Setting one limit alone does not check it against the other, so lower can end up above
        /// upper.
        /// </summary>
        public decimal LowerLimit { get {return dLimitLower;} set {dLimitLower = value; if (dValue < dLimitLower) { dValue = dLimitLower; DisplayValue(); }} }
        public decimal UpperLimit { get { return dLimitUpper; } set { dLimitUpper = value; if (dValue > dLimitUpper) { dValue = dLimitUpper; DisplayValue(); } } }
        public bool IsZeroOk { get { return bZeroOk; } set { bZeroOk = value; DisplayValue(); } }
        public System.Drawing.Color BackColorLow { get { return colorBelowLimit; } set { colorBelowLimit = value; } }
        public System.Drawing.Color BackColorHigh { get { return colorAboveLimit; } set { colorAboveLimit = value; } }
        public System.Drawing.Color BackColorInvalid { get { return colorInvalid; } set { colorInvalid = value; } }

        /// <summary>
        /// Value of this Numeric Box
        /// Set value to change display
        /// Value read can change if the user types a new value
        /// </summary>
        public decimal Value
        {
            get
            {
                return dValue;
            }
            set
            {
                // This local hides the field of the same name; the field is reset by DisplayValue
                // instead.
                bool bChanged = (value != dValue);

                dValue = value;
                base.Enabled = bEnabled = true;
                bVaries = false;
                DisplayValue();
                if (bChanged) OnValueChanged();
            }
        }

        /// <summary>
        /// Initial value to be displayed. No valie-changed event is generated
        /// </summary>
        public decimal InitValue
        {
            set
            {
                // decimal.MaxValue is a marker meaning the value varies, so the box shows "range"
                // instead of a number.
                if (value == decimal.MaxValue)
                {
                    Varies();
                    return;
                }

                dValue = value;
                base.Enabled = bEnabled = true;
                bVaries = false;
                DisplayValue();
            }
        }

        /// <summary>
        /// Number of decimal places encoded
        /// </summary>
        public int Decimals
        {
            get { return iDecimals; }
            set
            {
                // Clamped to 0..9, e.g. 12 becomes 9, which keeps the "F" format string short and
                // valid.
                if (value < 0) iDecimals = 0;
                else if (value > 9) iDecimals = 9;
                else iDecimals = value;

                DisplayValue();
            }
        }

        /// <summary>
        /// When disabled, box is shaded and its content not changeable; reads the box's own setting
        /// </summary>
        new public bool Enabled
        {
            get { return bEnabled; }
            set
            {
                base.Enabled = bEnabled = value;
                DisplayValue();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Marks the value as varying and displays "range" in the text box
        /// </summary>
        public void Varies()
        {
            base.Enabled = bEnabled = true;
            bVaries = true;
            bValid = false;
            DisplayValue();
        }
        #endregion

        #region Validation

        /// <summary>
        /// Validates current content
        /// </summary>
        public bool IsValid { get { return (!bVaries && bValid); } }

        /// <summary>
        /// Delegate for exit event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="bChanged">True if data changed</param>
        public delegate void ExitHandler(object sender, bool bChanged);

        // Event for value change
        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged()
        {
            // A disabled box never raises ValueChanged, not even when Value is set from code.
            if ((ValueChanged != null) && Enabled) ValueChanged(this, null);
        }       

        /// <summary>
        /// Intercepts keystrokes to allow only numeric entry
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Keyboard data</param>
        private void NumericBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            Control objControl = (Control)sender;
            int iFound = "0123456789".IndexOf(e.KeyChar);

            // Every key is rejected first and then only digits, backspace, a point when decimals
            // are allowed and a minus when the lower limit is negative are let through. Pasted
            // text bypasses this filter and is caught by TestValidity.
            e.Handled = true;

            if ((iFound >= 0)                               // Numbers ok
                || (e.KeyChar == (char)8)                   // Backspace ok
                || ((e.KeyChar== '.') && (iDecimals > 0))   // Decimal point ok
                || ((e.KeyChar == '-') && (dLimitLower < 0))// Minus ok
                ) e.Handled = false;
            
        }

        /// <summary>
        /// Called when this box gets focus; empties the box if the value varies
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        private void NumericBox_Enter(object sender, EventArgs e)
        {
            // Clearing "range" raises TextChanged; suppressing it keeps the empty box from being
            // marked changed.
            bSuppressEvent = true;

            if (bVaries) Text = "";

            bSuppressEvent = false;
        }

        private void NumericBox_TextChanged(object sender, EventArgs e)
        {
            if (!bSuppressEvent) TestValidity();
        }

        /// <summary>
        /// Called when this box loses focus: Executes value-changed action if appropriate
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        private void NumericBox_Leave(object sender, EventArgs e)
        {
            // The typed value is committed only on leaving, and only when it parsed, lay within
            // limits and differs; otherwise DisplayValue restores the old value.
            if (bValid && bChanged) 
            {
                dValue = dTestValue;
                bVaries = false;
                OnValueChanged();
            }

            DisplayValue();
        }

        private decimal dValue;         // Value in numeric box      
        private decimal dTestValue;     // Candidate value in text box
        private decimal dLimitUpper;    // Upper limit
        private decimal dLimitLower;    // Lower limit
        private int iDecimals;          // Number of decimal places encoded
        private System.Drawing.Color colorDefault;     // Default background color
        private System.Drawing.Color colorBelowLimit;  // Background when below lower limit
        private System.Drawing.Color colorAboveLimit;  // Background when above upper limit
        private System.Drawing.Color colorInvalid;     // Background when not a number
        private bool bChanged;          // True if box content is new and valid
        private bool bValid;            // True if box content is valid
        private bool bZeroOk;           // True if zero values are ok; limit not applied
        private bool bSuppressEvent;    // Suppresses value-changed event during display updates
        private bool bVaries;           // True if box should display "range"
        private bool bEnabled = true;   // The box's own Enabled; under Mono, Enabled reads false while a modal dialog disables the form

        /// <summary>
        /// Displays numeric value and returns to default state
        /// </summary>
        private void DisplayValue()
        {
            // Assigning Text raises TextChanged, which must not rerun TestValidity on text written
            // by the box itself.
            bSuppressEvent = true;

            if (!bEnabled) 
            { 
                Text = "n/a";
                BackColor = System.Drawing.Color.LightGray;
            }
            else if (bVaries) 
            { 
                Text = "range";
                BackColor = colorDefault;
            }
            else 
            {
                // "F" with the decimals count, e.g. 2 decimals shows 3.5 as "3.50".
                Text = dValue.ToString("F" + iDecimals.ToString(), CultureInfo.InvariantCulture);

                // With IsZeroOk, zero shows the default colour even when it lies outside the
                // limits.
                if ((dValue == 0) && bZeroOk) BackColor = colorDefault;
                else if (dValue < dLimitLower) BackColor = colorBelowLimit;
                else if (dValue > dLimitUpper) BackColor = colorAboveLimit;
                else BackColor = colorDefault;
            }

            bSuppressEvent = false; 

            // Showing the stored value clears any pending edit, so a later Leave commits nothing.
            bChanged = false;
            bValid = true;      // set to true to allow number to be passed when ValueChanged
        }

        /// <summary>
        /// Tests validity of text content and displays results
        /// </summary>
        private void TestValidity()
        {
            bValid = false;
            bChanged = true;

            // Empty text is neither valid nor an error colour; leaving the box then restores the
            // stored value.
            if (Text == "") 
            {
                BackColor = colorDefault;
                return;
            }

            if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.InvariantCulture, out dTestValue))
            {
                bValid =  ((dTestValue >= dLimitLower) && (dTestValue <= dLimitUpper))
                          || ((dTestValue == 0) && bZeroOk);

                // Retyping the current value counts as unchanged, so no event follows.
                bChanged = (dTestValue != dValue);

                if ((dTestValue == 0) && bZeroOk) BackColor = colorDefault;
                else if (dTestValue < dLimitLower) BackColor = colorBelowLimit;
                else if (dTestValue > dLimitUpper) BackColor = colorAboveLimit;
                else BackColor = colorDefault;
            }
            else BackColor = colorInvalid;
        }

        #endregion Validation
    }
}
