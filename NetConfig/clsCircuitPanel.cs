/*
 * Holds a fixed-size list of circuits for each device key, and saves or loads the whole map to a
 * file. The file is XML when its name ends in ".xml" in any letter case, and uses binary
 * serialization otherwise. clsCircuitPanel is an array that Add fills in order.
 * clsCktPanelCollection keeps every panel in one static dictionary, which Retrieve, Store and the
 * load and save methods all share. Binary loads pass through CircuitPanelBinder, which refuses any
 * type outside the program's assemblies and a small set of core-library types. In the XML form
 * each branch is a two-digit terminal plus an optional phase letter, which LoadXML parses back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.XPath;

using Instrument;

namespace NetConfig
{
	[Serializable]
	public class clsCircuitPanel : IEnumerable
	{
		/// <summary>
		/// Its length is fixed by the constructor, and slots from iCount onward stay null.
		/// </summary>
		private clsCircuit[] lstCircuits;

		/// <summary>
		/// Number of slots filled so far, which is also the next index Add writes to.
		/// </summary>
		private int iCount;

		public clsCircuitPanel(int iQuantity)
		{
			lstCircuits = new clsCircuit[iQuantity];

			iCount = 0;
		}

		/// <summary>
		/// Appends in order, and once the array is full any further circuit is dropped without an
		/// error.
		/// </summary>
		public void Add(clsCircuit objCircuit)
		{
			if ((lstCircuits != null) && (iCount < lstCircuits.Length))
				lstCircuits[iCount++] = objCircuit;
		}

		/// <summary>
		/// Yields only the iCount filled slots, so SaveXML and other callers never see the unused
		/// null slots.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < iCount; i++)
				yield return lstCircuits[i];
		}

		public int Count
		{
			get
			{
				if (lstCircuits != null)
					return lstCircuits.Length;
				else
					return 0;
			}
		}

	}//end class clsCircuitPanel

	public class clsCktPanelCollection
	{
		/// <summary>
		/// Static, so every instance reads and writes the same map, and each constructor call
		/// replaces it with an empty one.
		/// </summary>
		public static Dictionary<clsDeviceKey, clsCircuitPanel> lstCircuitPanels;

		public clsCktPanelCollection()
		{
			lstCircuitPanels = new Dictionary<clsDeviceKey, clsCircuitPanel>();
		}

		/// <summary>
		/// Returns null when no panel is stored under the key.
		/// </summary>
		public clsCircuitPanel Retrieve(clsDeviceKey objDeviceKey)
		{
			clsCircuitPanel objCircuitPanel = null;

			if (lstCircuitPanels.ContainsKey(objDeviceKey))
				objCircuitPanel = lstCircuitPanels[objDeviceKey];

			return objCircuitPanel;
		}

		/// <summary>
		/// Replaces any panel already stored under the same key.
		/// </summary>
		public void Store(clsDeviceKey objDeviceKey, clsCircuitPanel objCircuitPanel)
		{
			lstCircuitPanels[objDeviceKey] = objCircuitPanel;
		}

		/// <summary>
		/// A missing file is not an error; it just leaves the map empty.
		/// </summary>
		public void LoadFromFile(string strFilename)
		{
			if (File.Exists(strFilename))
			{
				if (strFilename.ToLower().EndsWith(".xml"))
					LoadXML(strFilename);

				else
					LoadBinary(strFilename);
			}
			else
			{
				lstCircuitPanels.Clear();
			}
		}

		public void SaveToFile(string strFilename)
		{
			// Whether it's XML or Binary depends on the filename's extension.
			if (strFilename.ToLower().EndsWith(".xml"))
				SaveXML(strFilename);
			else
				SaveBinary(strFilename);
		}

		/// <summary>
		/// The file's contents replace the whole map rather than merging into it, and if
		/// deserialization throws, the previous map stays because the assignment never runs.
		/// </summary>
		private void LoadBinary(string strFilename)
		{
            Stream objStream = File.OpenRead(strFilename);

            try
            {
                BinaryFormatter objFormatter = new BinaryFormatter();

                // Only the types that make up a circuit panel collection may be read back.
                objFormatter.Binder = new CircuitPanelBinder();

                lstCircuitPanels = (Dictionary<clsDeviceKey, clsCircuitPanel>)objFormatter.Deserialize(objStream);

                objStream.Close();
            }
            finally
            {
                if (objStream != null)
                    objStream.Close();
            }
		}

		/// <summary>
		/// File.Create truncates an existing file before the map is written.
		/// </summary>
		private void SaveBinary(string strFilename)
		{			
            Stream objStream = File.Create(strFilename);
            BinaryFormatter objFormatter = new BinaryFormatter();
            try
            {
                objFormatter.Serialize(objStream, lstCircuitPanels);
            }
            finally
            {
                if (objStream != null)
                    objStream.Close();
            }
		}

		private void LoadXML(string strFilename)
		{
			XmlDocument xmlDoc = new XmlDocument();

			// With no resolver, external entities and DTDs that the file refers to are not
			// fetched.
			xmlDoc.XmlResolver = null;

			xmlDoc.Load(strFilename);

			// The map is cleared only after Load succeeds, so a malformed file throws and leaves
			// the current map as it was.
			lstCircuitPanels.Clear();

            // Each CT branch connection is found between a terminal number (e.g. "07") and a phase.
            // To identify which CT uniquely, we need the device model, serial number, and panel number.

			// Iterate over all "device" nodes.
            foreach (XmlNode xmlDevice in xmlDoc.SelectNodes("collection/device"))
            {
                string strModel = xmlDevice.SelectSingleNode("model").InnerText;
                string strSerial = xmlDevice.SelectSingleNode("serial").InnerText;
                int iPanel = 0;
                // A non-numeric panel value leaves iPanel at 0.
                int.TryParse(xmlDevice.SelectSingleNode("panel").InnerText, out iPanel);

                clsDeviceKey objDeviceKey = new clsDeviceKey(strModel, strSerial, iPanel);
                // The capacity equals the number of circuit nodes, so every circuit read below
                // fits.
                clsCircuitPanel objCircuitPanel = new clsCircuitPanel(xmlDevice.SelectNodes("circuit").Count);

                // Within the 'device' node, iterate over all 'circuit' nodes.
                foreach (XmlNode xmlCircuit in xmlDevice.SelectNodes("circuit"))
                {
                    clsCircuit objCircuit = new clsCircuit(new int[0]);

                    int iIdent = 0;
                    // A non-numeric ident gives ID 0.
                    int.TryParse(xmlCircuit.SelectSingleNode("ident").InnerText, out iIdent);
                    objCircuit.ID = iIdent;

                    objCircuit.Description = xmlCircuit.SelectSingleNode("descr").InnerText;

                    // Within the 'circuit' node, iterate over all 'branch' nodes.
                    // Read the branch and exctract the number and CT, adding to the Circuit.
                    foreach (XmlNode objNode in xmlCircuit.SelectNodes("branch"))
                    {
                        // Upper-casing lets a lower-case phase letter match, so "07b" becomes
                        // "07B".
                        string strBranch = objNode.InnerText.ToUpper();
                        int iLen = strBranch.Length;
                        PHASE iPhase = PHASE.None;
                        // A single character is always read as a terminal number, so "7" gives
                        // terminal 7 with no phase, and a lone "A" is rejected by the parse below.
                        if (iLen >= 2)
                        {
                            switch (strBranch[iLen - 1])
                            {
                                case 'A':
                                    iPhase = PHASE.A;
                                    break;
                                case 'B':
                                    iPhase = PHASE.B;
                                    break;
                                case 'C':
                                    iPhase = PHASE.C;
                                    break;
                                case 'N':
                                    iPhase = PHASE.N;
                                    break;
                            }

                            // Dropping the phase letter leaves only the digits, so "07B" becomes
                            // "07" and parses as 7.
                            if (iPhase != PHASE.None)
                                iLen--;
                        }

                        int iTerminal;

                        // Text that isn't a number, and terminals outside 1 to 99, are skipped
                        // silently; for example "00A" parses to 0 and is dropped.
                        if (int.TryParse(strBranch.Substring(0, iLen), out iTerminal) && iTerminal > 0 && iTerminal < 100)
                            objCircuit.AddTerminal(iTerminal, iPhase);

                    }//end foreach object node

                    objCircuitPanel.Add(objCircuit);

                }//end foreach circuit node

                // Dictionary.Add throws on a repeated device key, which ends the load with the
                // panels read so far already in the map.
                lstCircuitPanels.Add(objDeviceKey, objCircuitPanel);

            }//end foreach device node
		}

		private void SaveXML(string strFilename)
		{
            // Writes the same layout that LoadXML reads: a collection element holding device
            // elements, each holding circuit elements with their branches.
            XmlTextWriter writer = new XmlTextWriter(strFilename, System.Text.Encoding.UTF8);
            
            writer.Formatting = Formatting.Indented;

            // Passing true marks the document as standalone in the XML declaration.
            writer.WriteStartDocument(true);

            writer.WriteStartElement("collection");

            foreach (clsDeviceKey objDeviceKey in lstCircuitPanels.Keys)
            {
                writer.WriteStartElement("device");

                writer.WriteElementString("model", objDeviceKey.Model);
                writer.WriteElementString("serial", objDeviceKey.Serial);
                // XmlConvert writes culture-invariant digits, which LoadXML reads back with
                // int.TryParse.
                writer.WriteElementString("panel", XmlConvert.ToString(objDeviceKey.Panel));

                foreach (clsCircuit objCircuit in lstCircuitPanels[objDeviceKey])
                {
                    writer.WriteStartElement("circuit");

                    writer.WriteElementString("ident", XmlConvert.ToString(objCircuit.ID));
                    writer.WriteElementString("descr", objCircuit.Description);
                    foreach (clsCircuit.xTerminal xTerm in objCircuit)
                        writer.WriteElementString("branch", xTerm.Node.ToString("00") + (xTerm.Phase == PHASE.None ? "" : xTerm.Phase.ToString()));

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.WriteEndDocument();

            writer.Close();
		}

		// Restricts binary deserialization to the program's own types (circuit panels, and the
		// device settings that frmMain imports) and generic collections and nullables of them.
		internal sealed class CircuitPanelBinder : SerializationBinder
		{
			/// <summary>
			/// Type.GetType with false returns null for an unknown type instead of throwing, so
			/// unknown and refused types both end in the same SerializationException, which stops
			/// Deserialize.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type objType = Type.GetType(typeName + ", " + assemblyName, false);

				if (objType == null || !IsAllowed(objType))
					throw new SerializationException("Type not permitted in file: " + typeName);

				return objType;
			}

			/// <summary>
			/// The check recurses: an array is judged by its element type, and a generic type by
			/// each of its type arguments. For Dictionary&lt;clsDeviceKey, clsCircuitPanel&gt;, the
			/// dictionary passes as a core-library generic collection, and both arguments pass as
			/// program types.
			/// </summary>
			private static bool IsAllowed(Type objType)
			{
				if (objType.IsArray)
					return IsAllowed(objType.GetElementType());

				// Simple value types that can appear as fields of stored types.
				if (objType.IsPrimitive || objType == typeof(string) || objType == typeof(decimal) || objType == typeof(DateTime))
					return true;

				Assembly objAssembly = objType.Assembly;

				bool bOwnType = objAssembly == typeof(clsCircuitPanel).Assembly
				             || objAssembly == typeof(clsCircuit).Assembly
				             || objAssembly == typeof(clsDeviceKey).Assembly;

				// Generic collections qualify only from System.Collections.Generic in the core
				// library, as does Nullable, and only when every type argument is allowed.
				bool bCollection = objType.IsGenericType
				                && objAssembly == typeof(object).Assembly
				                && (objType.Namespace == "System.Collections.Generic" || objType.GetGenericTypeDefinition() == typeof(Nullable<>));

				// Any other type is refused, including non-generic core-library types.
				if (!bOwnType && !bCollection)
					return false;

				if (objType.IsGenericType)
				{
					foreach (Type objArg in objType.GetGenericArguments())
						if (!IsAllowed(objArg))
							return false;
				}

				return true;
			}
		}
	}
}//NameSpace
