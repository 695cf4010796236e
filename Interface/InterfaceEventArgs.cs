/*
 * Carries either an exception or one traffic record (port, direction, register and data) as event
 * data, and the unused half keeps its defaults: a null exception, or empty strings and a direction
 * of zero.
 */
using System;

namespace Interface
{
	public class InterfaceEventArgs : EventArgs
	{
		private Exception objException;
		private string strPort = "", strRegister = "", strData = "";
		private int iDirection;

		public InterfaceEventArgs(Exception obj)
		{
			objException = obj;
		}
		public InterfaceEventArgs(string strPort, int iDirection, string strRegister, string strData)
		{
			this.strPort = strPort;
			this.iDirection = iDirection;
			this.strRegister = strRegister;
			this.strData = strData;
		}

		/// <summary>
		/// Null for traffic records, because only the exception constructor sets it.
		/// </summary>
		public Exception GetException
		{
			get
			{
				return objException;
			}
		}

		public string Port
		{
			get
			{
				return strPort;
			}
		}
		public int Direction
		{
			get
			{
				return iDirection;
			}
		}

		public string Register
		{
			get
			{
				return strRegister;
			}
		}
		public string Data
		{
			get
			{
				return strData;
			}
		}
	}
}
