using System.Collections.Generic;

namespace NetConfig
{
    /// <summary>
    /// Class to hold a list of networks
    /// </summary>
    [System.Serializable]
    public class clsNetworkList
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public clsNetworkList()
        {
            // The list starts empty rather than null, so Count and enumeration work at once.
            lstNetworks = new List<clsNetwork>();
        }

        /// <summary>
        /// Gets the networks managed by this list
        /// </summary>
        public System.Collections.Generic.IEnumerator<clsNetwork> Networks
        {
            // Each read returns a fresh enumerator positioned before the first network; it must be
            // advanced with MoveNext before Current is read.
            get { return lstNetworks.GetEnumerator(); }
        }

        /// <summary>
        /// Gets or sets the network at a position in the list
        /// </summary>
        /// <param name="iIndex">Index of network to be set</param>
        /// <returns>Network at position iNetIndex</returns>
        public clsNetwork this[int iIndex]
        {
            // An index outside 0..Count-1 throws from the underlying list.
            get { return lstNetworks[iIndex]; }
            set { lstNetworks[iIndex] = value; }
        }

        /// <summary>
        /// Returns an enumerator for this network list
        /// </summary>
        /// <returns>An enumerator for the list of networks</returns>
        public List<clsNetwork>.Enumerator GetEnumerator()
        {
            // Returning the List enumerator type lets foreach run over this class without
            // implementing IEnumerable.
            return lstNetworks.GetEnumerator();
        }

        /// <summary>
        /// Adds an object to this list
        /// </summary>
        /// <param name="objNetwork">Network to add</param>
        public void Add(clsNetwork objNetwork)
        {
            // Duplicates are not checked; the same network can be added twice.
            lstNetworks.Add(objNetwork);
        }

        /// <summary>
        /// Clears out the entire list of networks
        /// </summary>
        public void Clear()
        {
            lstNetworks.Clear();
        }

        /// <summary>
        /// Number of networks in the list
        /// </summary>
        public int Count {  get { return lstNetworks.Count; } }

        List<clsNetwork> lstNetworks;   // Network array        
    }
}
