/*
 * Holds a time interval in whole seconds, kept within a low and high limit, and shows it in the
 * combo box as "MMm SSs" or, from one hour up, "HHh MMm". The list items, the arrow buttons and
 * the Value or Minutes setters all go through SetValue, which clamps, rewrites the text and raises
 * ValueChanged when the stored value really changed. Typed text is parsed straight into
 * iValueCurrent and is only clamped when focus leaves the box or the value is read. The grey
 * background marks a value that differs from the last one read, and FreezeSignal holds that color
 * still.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NetConfig
{
    public partial class ctlIntervalSetter : UserControl
    {
        /// <summary>
        /// List item type for the combo box; its ToString supplies the text the box shows.
        /// </summary>
        private class clsInterval
        {
            private TimeSpan tsInterval;

            public clsInterval( Int32 iSeconds )
            {
                tsInterval = new TimeSpan( 0, 0, iSeconds );
            }

            /// <summary>
            /// Whole part becomes minutes and the fraction becomes seconds, so 1.5 gives 1m 30s and
            /// 0.25 gives 15 seconds.
            /// </summary>
            public clsInterval( decimal dMinutes )
            {
                tsInterval = new TimeSpan( 0,
                    Convert.ToInt32( decimal.Floor( dMinutes ) ),
                    Convert.ToInt32(( dMinutes - decimal.Floor( dMinutes )) * 60 ));
            }

            public Int32 Seconds
            {
                get
                {
                    return Convert.ToInt32( tsInterval.TotalSeconds );
                }
                set
                {
                    tsInterval = new TimeSpan( 0, 0, value );
                }
            }

            public override string ToString()
            {
                // 3600 seconds or more drops the seconds, so 5430 shows "01h 30m" and 125 shows
                // "02m 05s"; adding Days*24 makes 86400 show "24h 00m" instead of wrapping to
                // zero.
                if( tsInterval.TotalHours >= 1 )
                {
                    return ((tsInterval.Days * 24) + tsInterval.Hours).ToString("00") + "h " +
                        tsInterval.Minutes.ToString("00") + "m";
                }
                return tsInterval.Minutes.ToString("00") + "m " +
                    tsInterval.Seconds.ToString("00") + "s";
            }
        }

        /// <summary>
        /// Interval in seconds; iValuePrevious is the value last handled by SetValue, and
        /// iValueLastRead the value at the last read, which UpdateSignal compares against.
        /// </summary>
        private int iValueCurrent;
        private int iValuePrevious;
        private int iValueLastRead;
        private int iLimitLo;
        private int iLimitHi;

        /// <summary>
        /// bFreeze stops UpdateSignal from repainting; bWasNewValue records whether an unread
        /// change existed when freezing began.
        /// </summary>
        private bool bFreeze;
        private bool bWasNewValue;

        #region Constructor

        public ctlIntervalSetter()
        {
            InitializeComponent();
            // Clears the placeholder text set by InitializeComponent.
            this.cboValue.Text = "";
            // Default range is one minute to 24 hours; as the value starts at 0, both this call
            // and the next line clamp it up to 60.
            this.SetLimits( 60, 24 * 3600 );
            this.iValuePrevious = 0;
            this.Value = 0;
            this.bFreeze = false;
            this.bWasNewValue = false;
        }

        /// <summary>
        /// Copies the list items, size, location, current handlers, limits and value of another
        /// instance.
        /// </summary>
        public ctlIntervalSetter( ctlIntervalSetter objOriginal )
        {
            InitializeComponent();
            foreach (object o in objOriginal.cboValue.Items)
            {
                this.cboValue.Items.Add(o);
            }
            this.cboValue.Text = "";
            this.Size = objOriginal.Size;
            this.Location = objOriginal.Location;
            
            // Only handlers subscribed to the original at this moment are copied; because they are
            // attached before SetLimits, they can run during construction when clamping changes
            // the value.
            this.ValueChanged += objOriginal.ValueChanged;

            SetLimits( objOriginal.iLimitLo, objOriginal.iLimitHi );
            this.Value = objOriginal.iValueCurrent;
        }

        #endregion

        /// <summary>
        /// Accepts the limits in either order, then re-clamps the current value through SetValue,
        /// so the text updates and ValueChanged may fire.
        /// </summary>
        public void SetLimits( int iLow, int iHigh )
        {
            if( iLow > iHigh )
            {
                this.iLimitLo = iHigh;
                this.iLimitHi = iLow;
            }
            else
            {
                this.iLimitLo = iLow;
                this.iLimitHi = iHigh;
            }
            if( this.iValueCurrent < this.iLimitLo )
            {
                this.SetValue( this.iLimitLo );
            }
            if( this.iValueCurrent > this.iLimitHi )
            {
                this.SetValue( this.iLimitHi );
            }
        }

        public void ClearList()
        {
            this.cboValue.Items.Clear();
        }

        /// <summary>
        /// Decimal argument is minutes, the int overload below takes seconds; items are not checked
        /// against the limits, selecting one clamps it.
        /// </summary>
        public void Add( decimal dInterval )
        {
            this.cboValue.Items.Add( new clsInterval( dInterval ) );
        }
        public void Add( int iInterval )
        {
            this.cboValue.Items.Add( new clsInterval( iInterval ) );
        }
        /// <summary>
        /// Only boxed decimal (minutes) or int (seconds) entries are added; any other type is
        /// skipped without error.
        /// </summary>
        public void AddRange( object[] objItems )
        {
            foreach (object o in objItems)
            {
                if (o is decimal)
                {
                    this.cboValue.Items.Add(new clsInterval((decimal)o));
                }
                else if (o is int)
                {
                    this.cboValue.Items.Add(new clsInterval((int)o));
                }
            }
        }
        public event EventHandler ValueChanged;

        /// <summary>
        /// Seconds; setting also marks the value as read, so the signal goes neutral.
        /// </summary>
        public int Value
        {
            set
            {
                this.SetValue(value);
                this.iValueLastRead = this.iValueCurrent;
                UpdateSignal();
            }
            get
            {
                // A typed value changed iValueCurrent without going through SetValue, so it is
                // committed here (clamped, reformatted, event raised) before being returned.
                if( this.iValueCurrent != this.iValuePrevious )
                {
                    SetValue( this.iValueCurrent );
                }
                // Reading the value resets the signal to neutral
                this.iValueLastRead = this.iValueCurrent;
                UpdateSignal();
                return this.iValueCurrent;
            }
        }

        /// <summary>
        /// Set the value in minutes. Internally, the value is stored as seconds.
        /// Get value also in minutes.
        /// </summary>
        public decimal Minutes
        {
            set
            {
                // Rounded to whole seconds, so 2.5 minutes becomes 150.
                SetValue(Convert.ToInt32(value * 60));
                this.iValueLastRead = this.iValueCurrent;
                UpdateSignal();
            }
            get
            {
                if( this.iValueCurrent != this.iValuePrevious )
                {
                    SetValue( this.iValueCurrent );
                }
                // Reading the value resets the signal to neutral
                this.iValueLastRead = this.iValueCurrent;
                UpdateSignal();
                // Decimal division keeps fractions, so 90 seconds reads as 1.5.
                return (Decimal)this.iValueCurrent/60;
            }
        }

        /// <summary>
        /// Returns true if the value read is different to the previous reading.
        /// </summary>
        public bool IsNewValue
        {
            get
            {
                // True while the value differs from the one last returned or set through Value or
                // Minutes.
                return !(this.iValueLastRead == this.iValueCurrent);
            }
        }

        public bool FreezeSignal
        {
            // Unfreezing after an unread change sets iValueLastRead to iLimitLo - 1, a value
            // SetValue can never store, so IsNewValue stays true until the next read; the color
            // itself is not repainted until UpdateSignal next runs.
            set
            {
                if( value == true )
                {
                    this.bWasNewValue = IsNewValue;
                }
                else if( bWasNewValue )
                {
                    this.iValueLastRead = this.iLimitLo - 1;
                }
                else
                {
                    this.iValueLastRead = this.iValueCurrent;
                }
                this.bFreeze = value;
            }
        }

        private void SetValue( int iNewValue )
        {
            if( iNewValue < iLimitLo )
            {
                this.iValueCurrent = iLimitLo;
            }
            else if( iNewValue > iLimitHi )
            {
                this.iValueCurrent = iLimitHi;
            }
            else
            {
                this.iValueCurrent = iNewValue;
            }
            this.cboValue.Text =
                new clsInterval( this.iValueCurrent ).ToString();
            // Raises ValueChanged only on a real change, so re-committing the same value stays
            // silent.
            if( iValueCurrent != iValuePrevious )
            {
                iValuePrevious = iValueCurrent;
                OnValueChanged( new EventArgs() );
            }
            iValuePrevious = iValueCurrent;
            UpdateSignal();
        }
        private void UpdateSignal()
        {
            if( !bFreeze )
            {
                if( iValueCurrent != iValueLastRead )
                {
                    // Grey means the value changed since it was last read.
                    this.cboValue.BackColor = Color.FromArgb( 0xdf, 0xdf, 0xdf );
                }
                else
                {
                    this.cboValue.BackColor = SystemColors.Window;
                }
            }
        }

        private void cboValue_SelectedIndexChanged( object sender, EventArgs e )
        {
            // SelectedIndex is -1 after typing; the cast relies on the Add methods and the copy
            // constructor inserting only clsInterval items.
            if( this.cboValue.SelectedIndex >= 0 )
            {
                Int32 iSeconds =
                    ((clsInterval)this.cboValue.SelectedItem).Seconds;
                SetValue( iSeconds );
            }
        }

        /// <summary>
        /// Scans right to left: a unit letter sets the place value for the digits to its left and
        /// each digit multiplies it by 10. For "1h 30m": 'm' sets 60, '0' adds 0, '3' adds 3*600,
        /// 'h' sets 3600, '1' adds 3600, giving 5400. Bare digits count as seconds and other
        /// characters are ignored.
        /// </summary>
        private void cboValue_TextUpdate( object sender, EventArgs e )
        {
            Int32 iNewValue = 0;
            Int32 iFactor = 1;
            string sNewValue = this.cboValue.Text.ToLower();
            for( int i=sNewValue.Length-1; i >= 0; i-- )
            {
                switch( sNewValue[i] )
                {
                    case 'm':
                        iFactor = 60;
                        break;
                    case 'h':
                        iFactor = 3600;
                        break;
                    case 's':
                        iFactor = 1;
                        break;
                    default:
                        if( sNewValue[i] >= '0' && sNewValue[i] <= '9' )
                        {
                            iNewValue += Convert.ToInt32( sNewValue[i] - '0' ) * iFactor;
                            iFactor *= 10;
                        }
                        break;
                }
            }
            // Stores the parsed value directly, without limits, text update, ValueChanged or
            // signal update. Those happen when focus leaves the box or the value is read.
            this.iValueCurrent = iNewValue;
        }

        /// <summary>
        /// Commits typed text through the clamping and event path.
        /// </summary>
        private void cboValue_Leave( object sender, EventArgs e )
        {
            SetValue( this.iValueCurrent );
        }

        /// <summary>
        /// Step grows with the value: 5 s up to one minute, 60 s up to an hour, 300 s beyond; the
        /// &lt;= here against &lt; in the increment means 60 steps down to 55 but up to 120.
        /// </summary>
        private void btnDecSmall_Click( object sender, EventArgs e )
        {
            if( this.iValueCurrent <= 60 )
            {
                ChangeValue( -5 );
            }
            else if( this.iValueCurrent <= 3600 )
            {
                ChangeValue( -60 );
            }
            else
            {
                ChangeValue( -300 );
            }
        }

        private void btnIncSmall_Click( object sender, EventArgs e )
        {
            if( this.iValueCurrent < 60 )
            {
                ChangeValue( 5 );
            }
            else if( this.iValueCurrent < 3600 )
            {
                ChangeValue( 60 );
            }
            else
            {
                ChangeValue( 300 );
            }
        }

        /// <summary>
        /// Large steps are 30 s up to five minutes, 300 s up to an hour, 1800 s beyond.
        /// </summary>
        private void btnDecLarge_Click( object sender, EventArgs e )
        {
            if( this.iValueCurrent <= 300 )
            {
                ChangeValue( -30 );
            }
            else if( this.iValueCurrent <= 3600 )
            {
                ChangeValue( -300 );
            }
            else
            {
                ChangeValue( -1800 );
            }
        }

        private void btnIncLarge_Click( object sender, EventArgs e )
        {
            if( this.iValueCurrent < 300 )
            {
                ChangeValue( 30 );
            }
            else if( this.iValueCurrent < 3600 )
            {
                ChangeValue( 300 );
            }
            else
            {
                ChangeValue( 1800 );
            }
        }

        /// <summary>
        /// Snaps to the step grid: a value off the grid moves to the nearest multiple in that
        /// direction, otherwise a full step. With 60: 130 goes up to 180 or down to 120, and 180
        /// goes down to 120. SetValue then clamps.
        /// </summary>
        private void ChangeValue( int iDelta )
        {
            int iNewValue;
            if( iDelta < 0 )
            {
                iNewValue =
                    iValueCurrent + ( iValueCurrent % -iDelta > 0 ?
                        -( iValueCurrent % -iDelta ) : iDelta );
            }
            else if( iDelta > 0 )
            {
                iNewValue =
                    iValueCurrent + ( iValueCurrent % iDelta > 0 ?
                        iDelta - iValueCurrent % iDelta : iDelta );
            }
            else
            {
                iNewValue = iValueCurrent;
            }
            SetValue( iNewValue );
        }

        private void cboValue_KeyDown( object sender, KeyEventArgs e )
        {
            bool bSuppress = false;
            // Allows digits, the h, m and s unit letters, space, backspace, delete and left/right;
            // every other key press is suppressed, and the letters pass in either case since
            // TextUpdate lowercases the text.
            if( e.KeyValue >= '0' && e.KeyValue <= '9' ) // 0 - 9
            {
                bSuppress = false;
            }
            else if( e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9 ) // Numpad 0 - 9
            {
                bSuppress = false;
            }
            else if( e.KeyCode == Keys.H ) // hours
            {
                bSuppress = false;
            }
            else if( e.KeyCode == Keys.M ) // minutes
            {
                bSuppress = false;
            }
            else if( e.KeyCode == Keys.S ) // seconds
            {
                bSuppress = false;
            }
            else if( e.KeyCode == Keys.Space ) // space
            {
                bSuppress = false;
            }
            else if( e.KeyCode == Keys.Back ) // backspace
            {
                bSuppress = false;
            }
            else if( e.KeyCode == Keys.Delete ) // delete
            {
                bSuppress = false;
            }
            else if( e.KeyCode == Keys.Left ) // cursor keys
            {
                bSuppress = false;
            }
            else if( e.KeyCode == Keys.Right ) // cursor keys
            {
                bSuppress = false;
            }
            else
            {
                bSuppress = true;
            }
            e.SuppressKeyPress = bSuppress;
        }

        /// <summary>
        /// Not raised while the control is disabled; a change made then is recorded in
        /// iValuePrevious and never reported later.
        /// </summary>
        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
            {
                if (this.Enabled )
                {
                    ValueChanged(this, e);
                }
            }
        }
    }
}
