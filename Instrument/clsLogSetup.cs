/*
 * Holds two serializable logging settings, a flat-buffer flag and an interval, and can be built as
 * a copy of another instance.
 */
using System;

namespace Instrument
{
    [Serializable]
    public class clsLogSetup
    {
        private bool bFlatBuffer = false;
        private decimal dInterval = 0.0M;
        public clsLogSetup()
        {
        }
        /// <summary>
        /// Copies both settings from objSetup, so the new instance is independent of later changes
        /// to the source; objSetup must not be null.
        /// </summary>
        public clsLogSetup(clsLogSetup objSetup)
        {
            bFlatBuffer = objSetup.bFlatBuffer;
            dInterval = objSetup.dInterval;
        }
        public bool IsFlatBuffer
        {
            get {
                return this.bFlatBuffer;
            }
            set {
                this.bFlatBuffer = value;
            }
        }
        /// <summary>
        /// Interval in days (for normal log)
        /// </summary>
        public decimal Interval
        {
            get {
                return this.dInterval;
            }
            set {
                this.dInterval = value;
            }
        }
    }
}
