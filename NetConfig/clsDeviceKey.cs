// This class holds the following invariant fields:
//      strModel    - device model number
//      strSerial   - device serial number
//      iPanel      - panel number
// These three fields together uniquely identify any device that may appear on the network.

namespace NetConfig
{
    /// <summary>
    /// Key of a device configuration
    /// </summary>
    [System.Serializable()]
    public class clsDeviceKey
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strModel">Model number</param>
        /// <param name="strSerial">Serial number</param>
        /// <param name="iPanel">Panel number</param>
        public clsDeviceKey(string strModel, string strSerial, int iPanel)
        {
            // The fields are only set here, so a key never changes after construction and stays
            // usable as a dictionary key.
            this.strModel = strModel;
            this.strSerial = strSerial;
            this.iPanel = iPanel;
        }

        public string Model { get { return strModel; } }        // Device model number
        public string Serial { get { return strSerial; } }      // Device serial number
        public int Panel { get { return iPanel; } }             // Panel number         

        /// <summary>
        /// Test for identity with another device key, case-insensitive
        /// </summary>
        /// <param name="obj">Device key under test</param>
        /// <returns>True if keys match</returns>
        public override bool Equals(object obj)
        {
            // Model and serial compare case-insensitively while the panel must match exactly, so
            // "ab12" and "AB12" on the same panel are one key. A null model or serial throws here
            // rather than comparing unequal.
            return (obj is clsDeviceKey)
                && (strModel.ToUpper() == ((clsDeviceKey)obj).strModel.ToUpper())
                && (strSerial.ToUpper() == ((clsDeviceKey)obj).strSerial.ToUpper())
                && (iPanel == ((clsDeviceKey)obj).iPanel);
        }

        public override int GetHashCode()
        {
            // Built from the same upper-cased parts that Equals compares, so keys that are equal
            // always hash alike. The panel is padded to three digits, e.g. panel 7 gives "007".
            return (strModel.ToUpper() + strSerial.ToUpper() + iPanel.ToString("000")).GetHashCode();
        }

        string strModel;    // Device model number
        string strSerial;   // Device serial number
        int iPanel;         // Panel number
    }
}
