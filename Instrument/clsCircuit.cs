using System;
using System.Collections;
using System.Collections.Generic;

namespace Instrument
{
	/// <summary>
	/// One circuit of a multi-circuit meter: its terminals (the meter's channel numbers, or
	/// nodes) in order, and the phase of each. Enumerating it gives an xTerminal per terminal.
	/// </summary>
	[Serializable]
	public class clsCircuit : IEnumerable, IComparable
	{
		/// <summary>
		/// One terminal of the circuit: its node (channel), phase and position in the circuit.
		/// </summary>
		[Serializable]
		public struct xTerminal
		{
			public int Node;
			public PHASE Phase;
			public int Index;

			/// <summary>
			/// The phase letter, or the channel number when the terminal has no phase.
			/// </summary>
			public string Label
			{
				get { return (Phase >= PHASE.A && Phase <= PHASE.N) ? "ABCN".Substring((int)Phase, 1) : "Ch " + Node.ToString("0"); }
			}
		}

		private int iID;
		private string strDescription = "";
		/// <summary>
		/// First auxiliary channel of the meter; 0 when the meter has none.
		/// </summary>
		private int iAuxNode;
		private List<int> lstNodes = new List<int>();
		private List<PHASE> lstPhases = new List<PHASE>();

		public clsCircuit()
		{
		}

		public clsCircuit(int[] lstNodes)
		{
			foreach (int iNode in lstNodes)
				AddTerminal(iNode);
		}

		public clsCircuit(int iNode, PHASE ePhase)
		{
			AddTerminal(iNode, ePhase);
		}

		public int ID
		{
			get { return this.iID; }
			set { this.iID = value; }
		}

		public string Description
		{
			get { return this.strDescription; }
			set { this.strDescription = value; }
		}

		public int AuxNode
		{
			get { return this.iAuxNode; }
			set { this.iAuxNode = value; }
		}

		/// <summary>
		/// A circuit is auxiliary when its first terminal is an auxiliary channel.
		/// </summary>
		public bool IsAux
		{
			get { return (iAuxNode > 0 && lstNodes.Count > 0 && lstNodes[0] >= iAuxNode); }
		}

		public int NodeCount
		{
			get { return lstNodes.Count; }
		}

		public int FirstNode
		{
			get { return (lstNodes.Count > 0) ? lstNodes[0] : 0; }
		}

		public int LastNode
		{
			get { return (lstNodes.Count > 0) ? lstNodes[lstNodes.Count - 1] : 0; }
		}

		/// <summary>
		/// Whether any terminal has a phase; without phases a terminal is found by its position,
		/// A being the first.
		/// </summary>
		public bool HasPhases
		{
			get { return lstPhases.Exists(ePhase => ePhase != PHASE.None); }
		}

		public void AddTerminal(int iNode)
		{
			AddTerminal(iNode, PHASE.None);
		}

		public void AddTerminal(int iNode, PHASE ePhase)
		{
			lstNodes.Add(iNode);
			lstPhases.Add(ePhase);
		}

		public void ChangePhase(int iNode, PHASE ePhase)
		{
			int iIndex = lstNodes.IndexOf(iNode);

			if (iIndex >= 0)
				lstPhases[iIndex] = ePhase;
		}

		public int Node(int iIndex)
		{
			return lstNodes[iIndex];
		}

		public PHASE Phase(int iIndex)
		{
			return lstPhases[iIndex];
		}

		/// <summary>
		/// Position of the terminal on the phase, or -1 when there is none.
		/// </summary>
		public int TerminalIndex(PHASE ePhase)
		{
			if (!HasPhases)
				return ((int)ePhase >= 0 && (int)ePhase < lstNodes.Count) ? (int)ePhase : -1;

			return lstPhases.IndexOf(ePhase);
		}

		/// <summary>
		/// Node of the terminal on the phase, or 0 when there is none.
		/// </summary>
		public int GetNode(PHASE ePhase)
		{
			int iIndex = TerminalIndex(ePhase);

			return (iIndex >= 0) ? lstNodes[iIndex] : 0;
		}

		/// <summary>
		/// PHASE.None, the circuit as a whole, always exists.
		/// </summary>
		public bool PhaseExists(PHASE ePhase)
		{
			return (ePhase == PHASE.None || TerminalIndex(ePhase) >= 0);
		}

		/// <summary>
		/// Takes each terminal's phase from a phase map indexed by node.
		/// </summary>
		public void SetPhases(PHASE[] lstPhaseMap)
		{
			for (int i = 0; i < lstNodes.Count; i++)
				lstPhases[i] = (lstNodes[i] >= 0 && lstNodes[i] < lstPhaseMap.Length) ? lstPhaseMap[lstNodes[i]] : PHASE.None;
		}

		/// <summary>
		/// Works out each terminal's phase from the panel layout: phases repeat down the rows of
		/// the panel, one per row for iSystemType phases. Sequential channels take one row each;
		/// the other layouts put two channels (odd and even) on each row. Auxiliary channels are
		/// A, B, C and N from the first one on.
		/// </summary>
		public void SetPhases(int iSystemType, BranchConfig eConfig)
		{
			for (int i = 0; i < lstNodes.Count; i++)
			{
				int iNode = lstNodes[i];

				if (iAuxNode > 0 && iNode >= iAuxNode)
					lstPhases[i] = (PHASE)(iNode - iAuxNode);
				else if (eConfig == BranchConfig.None || iSystemType <= 0 || iNode <= 0)
					lstPhases[i] = PHASE.None;
				else if (eConfig == BranchConfig.Sequential)
					lstPhases[i] = (PHASE)((iNode - 1) % iSystemType);
				else
					lstPhases[i] = (PHASE)(((iNode - 1) / 2) % iSystemType);
			}
		}

		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < lstNodes.Count; i++)
			{
				xTerminal xTerm = new xTerminal();
				xTerm.Node = lstNodes[i];
				xTerm.Phase = lstPhases[i];
				xTerm.Index = i;
				yield return xTerm;
			}
		}

		/// <summary>
		/// Circuits sort by ID.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj == null)
				return +1;
			if (!(obj is clsCircuit))
				throw new ArgumentException();
			return iID.CompareTo(((clsCircuit)obj).iID);
		}

		/// <summary>
		/// Flex circuits (ID below 100) show their number and terminals, e.g. "5 (1A,3B,5C)"; the
		/// others (per-channel 107, legacy multi-pole 301) their first channel, e.g. "7".
		/// </summary>
		public override string ToString()
		{
			if (iID > 0 && iID < 100)
			{
				string strTerminals = "";
				foreach (xTerminal xTerm in this)
					strTerminals += (strTerminals == "" ? "" : ",") + xTerm.Node.ToString("0") + (xTerm.Phase != PHASE.None ? xTerm.Label : "");
				return (iID.ToString("0") + " (" + strTerminals + ")");
			}
			return FirstNode.ToString("0");
		}
	}
}
