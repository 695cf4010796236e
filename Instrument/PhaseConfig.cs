/*
 * Describes how a meter is wired to a source as a signed conductor count from -3 to 3. Positive
 * values include a neutral and negative values do not, while 0 and -1 are accepted but flagged
 * invalid. That one count drives the label, the source and meter phase counts, and equality,
 * hashing and ordering, so two instances with the same count are interchangeable.
 */
using System;

namespace Instrument
{
    [Serializable]
    public class PhaseConfig : IComparable
    {
        #region Constructors
        /// <summary>
        /// Returns the label for a signed count without needing an instance, so ToString and
        /// callers share one table; counts outside -3 to 3 get an empty label.
        /// </summary>
        public static String Description(int iWireCount)
        {
            switch (iWireCount)
            {
                case 3:
                    return "A+B+C+N (Wye)";
                case 2:
                    return "A+B+N (Split)";
                case 1:
                    return "A+N (Single)";
                case 0:
                    return "Undefined";
                case -1:
                    return "Independent";
                case -2:
                    return "A+B (Dual)";
                case -3:
                    return "A+B+C (Delta)";
                default:
                    return "";
            }
        }

        public PhaseConfig(int iConductors)
        {
            // Only the magnitude is checked, so 4 and -4 throw while 0 and -1 pass and yield an
            // invalid configuration.
            if (Math.Abs(iConductors) > 3)
            {
                throw new ArgumentException("Value must be between -3 and +3.");
            }
            this.iConductors = iConductors;
        }
        public PhaseConfig(PhaseConfig obj)
        {
            this.iConductors = obj.iConductors;
        }
        #endregion

        #region Variables
        private int iConductors;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the number of conductors required to take a single
        /// measurement using this configuration.
        /// </summary>
        public int Conductors
        {
            get
            {
                return this.iConductors;
            }
        }


        /// <summary>
        /// Gets the number of phases in the source.
        /// </summary>
        public int SourcePhaseCount
        {
            get
            {
                // The sign is dropped, so -3 (Delta) and 3 (Wye) both give 3 source phases.
                if (IsValid)
                    return Math.Abs(iConductors);
                else
                    return 0;
            }
        }

        /// <summary>
        /// Gets the number of phases seen by the meter.
        /// </summary>
        public int MeterPhaseCount
        {
            get
            {
                if (IsValid) {
                    // Dual is the only case where meter and source counts differ: -2 gives 2
                    // source phases but 1 meter phase.
                    if (iConductors == -2) {
                        return 1;
                    } else {
                        return Math.Abs(iConductors);
                    }
                }
                else
                    return 0;
            }
        }

        /// <summary>
        /// Gets whether this configuration is a valid configuration.
        /// The invalid configurations are 0 and -1.
        /// </summary>
        public Boolean IsValid
        {
            get { return iConductors != 0 && iConductors != -1; }
        }
        #endregion

        #region Methods
        public override string ToString()
        {
            return String.Format("{0}", Description(this.iConductors));
        }
        public override bool Equals(Object obj)
        {
            // Equality and the hash both use only the count, which keeps them consistent for
            // hashed collections.
            return (obj is PhaseConfig) && (iConductors == ((PhaseConfig)obj).iConductors);
        }
        public override int GetHashCode()
        {
            return iConductors;
        }
        #endregion

        #region IComparable Members
        public int CompareTo(object obj)
        {
            if (obj == null)
                return 1;

            if (!(obj is PhaseConfig))
                throw new ArgumentException();

            // Orders by signed count, so Delta (-3) comes before Wye (3); the bounded range keeps
            // the difference between -6 and 6.
            return iConductors - ((PhaseConfig)obj).iConductors;
        }
        #endregion
    }
}
