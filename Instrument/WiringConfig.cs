/*
 * Describes how a power connection is wired: wiring type, grounding, neutral, a signed conductor
 * count, attribute flags, where voltage and current transformers sit, which current transformers
 * are reversed, and which current phase each voltage phase is paired with. It is built from a
 * WIRING value, a conductor count or a phase label; the count and label paths go through
 * SetConductors, which also sets default transformer locations and pairing. Equals compares only
 * wiring and neutral, while CompareTo orders by the signed conductor count.
 */
using System;
namespace Instrument {
	[Serializable]
	public class WiringConfig : IComparable {

		// Attributes
		public enum WiringAttribute { VariableCTs, ReversibleCTs, NeutralCT, LineAssociation, DifferentVTs, Ion76XX,
			// names used by the drivers
			DifferentCTs = VariableCTs, SetableLineAssociations = LineAssociation, LineAssoc = LineAssociation }

		// Variables
		private WIRING				eWiring;
		private GROUND				eGround;
		private int					iConductors;	// negative = load wiring count
		private bool				bNeutral;
		/// <summary>
		/// Indexed by WiringAttribute value; the arrays below are indexed by PHASE, with slots A to
		/// C for voltage transformers and A to N for current transformers and pairing.
		/// </summary>
		private bool[]				lstAttributes		= new bool[Enum.GetValues(typeof(WiringAttribute)).Length];
		private bool[]				lstVTLocations		= new bool[3];
		private bool[]				lstCTLocations		= new bool[4];
		private bool[]				lstCTReversals		= new bool[4];
		/// <summary>
		/// The slot is the voltage phase and its content the current phase paired with it;
		/// SetLineAssociation changes it by swapping two entries.
		/// </summary>
		private PHASE[]				lstLineAssoc		= new PHASE[4];
		private bool				bReadOnly;


		// Constructors
		public WiringConfig( WIRING eWiring, bool bNeutral )
			: this( eWiring, bNeutral, GROUND.None ) {
		}
		/// <summary>
		/// Single and Independent force a neutral and no ground, Dual forces no ground, and the
		/// three-phase types keep the ground given; without a neutral the count is negative, so
		/// Delta with no neutral stores -3. WIRING values past Independent leave the count at 0. No
		/// constructor sets voltage transformer locations, so VTCount is 0 until SetVTLocation is
		/// called.
		/// </summary>
		public WiringConfig( WIRING eWiring, bool bNeutral, GROUND eGround ) {
			this.eWiring     = eWiring;
			this.eGround     = eGround;
			this.bNeutral    = bNeutral;

			// Setup defaults
			switch ( eWiring ) {
				case WIRING.Single:
					// no config options except that neutral must exist and ground must be none
					this.bNeutral    = true;
					this.eGround     = GROUND.None;
					iConductors      = 1;
					break;

				case WIRING.Dual:
					// no config options except that ground must be none
					this.eGround     = GROUND.None;
					iConductors      = bNeutral ? 2 : -2;
					break;

				case WIRING.Wye:
				case WIRING.Delta:
				case WIRING.OpenDelta:
					// neutral is config option, ground capability varies
					iConductors      = bNeutral ? 3 : -3;
					break;

				case WIRING.Independent:
					// no config options except that neutral must exist and ground must be none
					this.bNeutral    = true;
					this.eGround     = GROUND.None;
					iConductors      = 3;
					break;
			}

			// Set default CT locations
			SetDefaultCTLocations();
		}
		/// <summary>
		/// Accepts -3, -2, 0, 1, 2 and 3; any other count, -1 included, throws ArgumentException
		/// from SetConductors. Only this constructor sets ReadOnly.
		/// </summary>
		public WiringConfig( int iConductors, bool bReadOnly = false ) {
			// Set configuration based on conductor string
			SetConductors( iConductors );

			// Reset default CT locations
			SetDefaultCTLocations();

			this.bReadOnly = bReadOnly;
		}
		/// <summary>
		/// Each A, B or C lowers the count by one and any N flips it to positive, so "A,B,C" gives
		/// -3, Delta, and "A,B,C,N" gives 3, Wye. A label with no phase letters is read as a plain
		/// conductor count through Convert.ToInt32.
		/// </summary>
		public WiringConfig( string strLabel ) {
			int		iPhases = 0;
			bool	bNeutral = false;
			char	cPhase;
			bool	bReversed;
			int		i;

			// Verify input
			foreach ( char cLag in strLabel ) {
				switch ( cLag ) {
					case 'A':
					case 'B':
					case 'C':
						iPhases--;
						break;

					case 'N':
						bNeutral = true;
						break;
				}
			}

			if ( iPhases == 0 ) {
				SetConductors( Convert.ToInt32(strLabel) );
				return;
			}

			bReversed = false;
			i = 0;
			if ( bNeutral ) {
				iPhases = Math.Abs( iPhases );
			}

			// Set conductors
			SetConductors( iPhases );

			// Scan label
			foreach ( char cLabel in strLabel ) {
				// SetConductors has already reset the pairing to A to N in order, and this scan
				// overwrites it in label order, so "B,A,C" pairs voltage A with current B. A minus
				// sign marks every following phase reversed until a plus sign, so "A,-B,+C"
				// reverses only B.
				cPhase = cLabel;

				switch ( cPhase ) {
					case ',':
						// ignore
						break;

					case '-':
						bReversed = true;
						break;

					case '+':
						bReversed = false;
						break;

					case 'A':
						lstCTReversals[0] = bReversed;
						lstLineAssoc[i++] = PHASE.A;
						break;

					case 'B':
						lstCTReversals[1] = bReversed;
						lstLineAssoc[i++] = PHASE.B;
						break;

					case 'C':
						lstCTReversals[2] = bReversed;
						lstLineAssoc[i++] = PHASE.C;
						break;

					case 'N':
						// N goes to the N slot whenever the whole label ends in N, even if this N
						// is not the last character; otherwise it takes the next free slot.
						if ( strLabel.EndsWith("N") ) {
							lstLineAssoc[3] = PHASE.N;
						} else {
							lstLineAssoc[i++] = PHASE.N;
						}
						break;
				}
			}
		}
		/// <summary>
		/// Flags are only set, never cleared; NeutralCT also marks a current transformer in the N
		/// slot, which CTCount then counts.
		/// </summary>
		public void SetAttributes( params WiringAttribute[] lstAttributes ) {
			for ( int i = 0; i < lstAttributes.Length; i++ ) {
				this.lstAttributes[(int)lstAttributes[i]] = true;
				if ( lstAttributes[i] == WiringAttribute.NeutralCT ) {
					lstCTLocations[3] = true;
				}
			}
		}
		/// <summary>
		/// Maps the signed count to wiring and neutral, forcing no ground: 3 Wye, 2 and -2 Dual
		/// with and without neutral, 1 Single, -3 Delta, 0 Independent.
		/// </summary>
		private void SetConductors( int iConductors ) {
			// Setup (force certain properties)
			eGround = GROUND.None;

			switch ( iConductors ) {
				case 3:
					// no config options
					eWiring			= WIRING.Wye;
					bNeutral		= true;
					break;

				case 2:
					// no config options except that ground must be none
					eWiring			= WIRING.Dual;
					bNeutral		= true;
					break;

				case 1:
					// no config options except that ground must be none
					eWiring			= WIRING.Single;
					bNeutral		= true;
					break;

				case -2:
					// no config options except that ground must be none
					eWiring			= WIRING.Dual;
					bNeutral		= false;
					break;

				case -3:
					// no config options except that ground
					eWiring			= WIRING.Delta;
					bNeutral		= false;
					break;

				case 0:
					// no config options
					eWiring			= WIRING.Independent;
					bNeutral		= true;
					break;

				default:
					throw new ArgumentException();
			}

			// Save value for future use
			this.iConductors = iConductors;

			// Set default CT locations
			SetDefaultCTLocations();
		}
		/// <summary>
		/// Marks current transformers on A to C, leaving the N slot as it was, and pairs each
		/// voltage phase with the same current phase.
		/// </summary>
		private void SetDefaultCTLocations() {
			for ( int i = 0; i < 3; i++ ) {
				lstCTLocations[i] = true;
			}
			for ( PHASE ePhase = PHASE.A; ePhase <= PHASE.N; ePhase++ ) {
				lstLineAssoc[(int)ePhase] = ePhase;
			}
		}
		/// <summary>
		/// Copies every setting except ReadOnly, so a copy is never read-only.
		/// </summary>
		public WiringConfig( WiringConfig obj ) {
			eWiring         = obj.eWiring;
			eGround         = obj.eGround;
			iConductors     = obj.iConductors;
			bNeutral        = obj.bNeutral;
			Array.Copy( obj.lstAttributes, lstAttributes, lstAttributes.Length );
			Array.Copy( obj.lstVTLocations, lstVTLocations, 3 );
			Array.Copy( obj.lstCTLocations, lstCTLocations, 4 );
			Array.Copy( obj.lstCTReversals, lstCTReversals, 4 );
			Array.Copy( obj.lstLineAssoc, lstLineAssoc, 4 );
		}

		// Properties
		public WIRING Wiring {
			get {
				return eWiring;
			}
		}

		public GROUND Ground {
			get {
				return eGround;
			}
		}

		public bool Neutral {
			get {
				return bNeutral;
			}
		}

		public int Conductors {
			get {
				return iConductors;
			}
		}

		public int SourcePhaseCount {
			get {
				return Math.Abs(iConductors);
			}
		}

		/// <summary>
		/// A Dual wiring without neutral, count -2, is measured as one phase; an Independent wiring
		/// built from count 0 reports 0 here, while the WIRING constructor gives it 3.
		/// </summary>
		public int MeterPhaseCount {
			get {
				return (iConductors != -2) ? Math.Abs(iConductors) : 1;
			}
		}

		public int WireCount {
			get {
				return SourcePhaseCount + (bNeutral ? 1 : 0);
			}
		}

		public bool GetAttribute( WiringAttribute eAttribute ) {
			return lstAttributes[(int)eAttribute];
		}

		/// <summary>
		/// Phases outside A to C, None included, read as false and are ignored by the setter
		/// instead of throwing.
		/// </summary>
		public bool GetVTLocation( PHASE ePhase ) {
			if ( (int)ePhase < 0 || (int)ePhase > 2 ) {
				return false;
			} else {
				return lstVTLocations[(int)(ePhase)];
			}
		}

		public void SetVTLocation( PHASE ePhase, bool bValue ) {
			if ( (int)ePhase >= 0 && (int)ePhase <= 2 ) {
				lstVTLocations[(int)(ePhase)] = bValue;
			}
		}

		public bool GetCTLocation( PHASE ePhase ) {
			if ( (int)ePhase < 0 || (int)ePhase > 3 ) {
				return false;
			} else {
				return lstCTLocations[(int)(ePhase)];
			}
		}

		public void SetCTLocation( PHASE ePhase, bool bValue ) {
			if ( (int)ePhase >= 0 && (int)ePhase <= 3 ) {
				lstCTLocations[(int)(ePhase)] = bValue;
			}
		}

		public bool GetCTReversal( PHASE ePhase ) {
			if ( (int)ePhase < 0 || (int)ePhase > 3 ) {
				return false;
			} else {
				return lstCTReversals[(int)(ePhase)];
			}
		}
		
		public void SetCTReversal( PHASE ePhase, bool bValue ) {
			if ( (int)ePhase >= 0 && (int)ePhase <= 3 ) {
				lstCTReversals[(int)(ePhase)] = bValue;
			}
		}

		public PHASE GetLineAssociation( PHASE eVoltagePhase ) {
			if ( (int)eVoltagePhase >= 0 && (int)eVoltagePhase <= 3 ) {
				return lstLineAssoc[(int)(eVoltagePhase)];
			}
			return PHASE.None;
		}

		/// <summary>
		/// Keeps each current phase in a single slot by swapping: from the default pairing,
		/// SetLineAssociation(A, B) moves A's old partner A into slot B, then puts B in slot A.
		/// Out-of-range phases, or a pair already set, change nothing.
		/// </summary>
		public void SetLineAssociation( PHASE eVoltagePhase, PHASE eCurrentPhase ) {
			if ( (int)eVoltagePhase >= 0 && (int)eVoltagePhase <= 3
			  && (int)eCurrentPhase >= 0 && (int)eCurrentPhase <= 3
			  && lstLineAssoc[(int)(eVoltagePhase)] != eCurrentPhase ) {

				for ( PHASE ePhase = PHASE.A; ePhase <= PHASE.N; ePhase++ ) {
					if ( (ePhase != eVoltagePhase) && (lstLineAssoc[(int)(ePhase)] == eCurrentPhase) ) {
						lstLineAssoc[(int)(ePhase)] = lstLineAssoc[(int)(eVoltagePhase)];
						break;
					}
				}
				lstLineAssoc[(int)(eVoltagePhase)] = eCurrentPhase;
			}
		}

		public int VTCount {
			get {
				int		iSum = 0;

				foreach ( bool bValue in lstVTLocations ) {
					if ( bValue ) {
						iSum++;
					}
				}
				return iSum;
			}
		}

		public int CTCount {
			get {
				int		iSum = 0;

				foreach ( bool bValue in lstCTLocations ) {
					if ( bValue ) {
						iSum++;
					}
				}
				return iSum;
			}
		}

		public int CTReversalCount {
			get {
				int		iSum = 0;

				foreach ( bool bValue in lstCTReversals ) {
					if ( bValue ) {
						iSum++;
					}
				}
				return iSum;
			}
		}

		/// <summary>
		/// Lists A, B, C up to MeterPhaseCount by casting indices to PHASE, then N when asked; a
		/// Delta without neutral with bNeutralPhase true gives A, B, C, N.
		/// </summary>
		public PHASE[] MeterPhaseList( bool bNeutralPhase ) {
			PHASE[]  eList = new PHASE[MeterPhaseCount + (bNeutralPhase ? 1 : 0)];
			for ( int i = 0; i < MeterPhaseCount; i++ ) {
				eList[i] = (PHASE)i;
			}
			if ( bNeutralPhase ) {
				eList[MeterPhaseCount] = PHASE.N;
			}
			return eList;
		}

		public bool ReadOnly {
			get {
				return bReadOnly;
			}
		}

		// Methods
		public override string ToString() {
			string	strValue = "";

			switch ( eWiring ) {
				case WIRING.Single:
					strValue = "1-ph 2-wire L-N";
					break;

				case WIRING.Dual:
					strValue = bNeutral ? "1-ph 3-wire L-N-L" : "1-ph 2-wire L-L";
					break;

				case WIRING.Wye:
					strValue = "3-ph " + (bNeutral ? "4" : "3") + "-wire Wye";
					switch ( eGround ) {
						case GROUND.Straight:
							strValue += ", Gnd";
							break;

						case GROUND.Resistance:
							strValue += ", Res Gnd";
							break;
					}
					break;

				case WIRING.OpenDelta:
				case WIRING.Delta:
					string strOpen = (eWiring == WIRING.OpenDelta) ? "Open " : "";
					if ( bNeutral ) {
						strValue = "3-ph 4-wire " + strOpen + "Delta, Ctr Tap";
					} else {
						strValue = "3-ph 3-wire " + strOpen + "Delta";
					}
					switch ( eGround ) {
						case GROUND.Straight:
							strValue += ", " + (bNeutral ? "" : "Corner ") + "Gnd";
							break;

						case GROUND.Resistance:
							strValue += ", Res Gnd";
							break;
					}
					break;

				case WIRING.Independent:
					strValue = "3 Indy L-N";
					break;
			}

			return strValue;
		}

		/// <summary>
		/// Ground, transformer settings, pairing and attributes are ignored, so two configs
		/// differing only in ground are equal.
		/// </summary>
		public override bool Equals( object obj ) {
			if ( obj is WiringConfig ) {
				WiringConfig objConfig = (WiringConfig)obj;

				if ( eWiring == objConfig.eWiring && bNeutral == objConfig.bNeutral ) {
					return true;
				}
			}
			return false;
		}

		public override int GetHashCode() {
			// Built from the two fields that Equals compares, so equal configs hash alike.
			return ((int)eWiring << 1) | (bNeutral ? 1 : 0);
		}

		/// <summary>
		/// Orders by signed conductor count, so no-neutral wirings sort first: Delta without
		/// neutral, -3, against Dual with neutral, 2, gives -5. Null sorts before any config and a
		/// non-WiringConfig argument throws.
		/// </summary>
		public int CompareTo( object obj ) {
			if ( obj == null ) {
				return +1;
			} else if ( !(obj is WiringConfig) ) {
				throw new ArgumentException();
			} else {
				return iConductors - ((WiringConfig)obj).iConductors;
			}
		}

	}

}
