/*
 * Carries one message from an instrument driver to MessageEvent subscribers: either an exception,
 * or a model prefix, an error flag and text.
 */
using System;

using Interface;

namespace Instrument {

	// Event arguments class
	public class InstrumentEventArgs : EventArgs {
		// Variables
		private Exception objException;
		private bool bError;
		/// <summary>
		/// Both strings default to empty, so arguments built from an exception report an empty
		/// prefix and message and IsError false.
		/// </summary>
		private string strMakeModel = "";
		private string strMessage = "";

		// Constructor
		public InstrumentEventArgs( Exception obj ) {
			objException = obj;
		}

		public InstrumentEventArgs( string strMakeModel, bool bError, string strMessage ) {
			this.strMakeModel = strMakeModel;
			this.bError       = bError;
			this.strMessage   = strMessage;
		}

		// Properties
		public Exception GetException {
			get {
				return objException;
			}
		}

		public string MakeModel {
			get {
				return strMakeModel;
			}
		}

		public bool IsError {
			get {
				return bError;
			}
		}

		public string Message {
			get {
				return strMessage;
			}
		}
	}

}
