/*
 * Holds one value, a number of up to eight bytes or a string, in a single shared byte store, so it
 * can be written as one type and read back as another. Byte arrays are loaded and unloaded in big-
 * or little-endian order by picking a start index and a signed count from the host byte order,
 * which each constructor detects first. DataSize follows the last value set: the marshalled size
 * of a number, or a string's character count.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Interface
{
	public partial class MultiType
	{
		// maximum size of a variable in this object (supports int64 and real64)
		private const int MAX_BYTES = 8;

		// common data container supporting in-place conversion between all supported data types
		// (the Fixed array length must correspond to MAX_BYTES)

		[StructLayout(LayoutKind.Explicit)]
		private unsafe struct clsUnion
		{
			/// <summary>
			/// Every field sits at offset zero, so all of them view the same eight bytes; writing
			/// one type and reading another reinterprets the bits, it does not convert them.
			/// </summary>
			[FieldOffset(0)]
			public fixed byte Byte [MAX_BYTES];
			[FieldOffset(0)]
			public UInt16 Uint16;
			[FieldOffset(0)]
			public Int16 Sint16;
			[FieldOffset(0)]
			public UInt32 Uint32;
			[FieldOffset(0)]
			public Int32 Sint32;
			[FieldOffset(0)]
			public Single Single;
			[FieldOffset(0)]
			public Int64 Sint64;
			[FieldOffset(0)]
			public UInt64 Uint64;
			[FieldOffset(0)]
			public Double Double;
		}

		private clsUnion objUnion;
		/// <summary>
		/// Byte count of the current value; the endian fetch methods use it to decide how many
		/// bytes to copy out.
		/// </summary>
		private int iDataSize;
		private bool bIsString;
		private bool bSystemBigEndian;
		private string strText = "";

		public MultiType()
		{
			CheckSystemEndian();
		}
		public MultiType(UInt16 iValue)
		{
			CheckSystemEndian();
			U16 = iValue;
		}
		private void CheckSystemEndian()
		{
			byte[] bTest = new byte[4];
			bTest[0] = 1;
			for ( int i = 1; i < 4; i++) bTest[i] = 0;

			StoreBytes( bTest, 0, 4);
			// The four bytes 1,0,0,0 read as a UInt32 equal 1 only when byte 0 is the least
			// significant, so any other result marks a big-endian host.
			bSystemBigEndian = (objUnion.Uint32 != (UInt32) bTest[0]);
			bTest[0] = 0;
			// Resets the size so a new object reports no value after the test.
			iDataSize = 0;
		}
		public void StoreBigEndian( byte[] iBytes, int iMSBindex, int iCount)
		{
			if ( bSystemBigEndian) StoreBytes( iBytes, iMSBindex, iCount);
			else StoreBytes( iBytes, iMSBindex + iCount - Math.Sign( iCount), -iCount);
		}
		public void StoreLittleEndian( byte[] iBytes, int iLSBindex, int iCount)
		{
			if ( bSystemBigEndian) StoreBytes( iBytes, iLSBindex + iCount - Math.Sign( iCount), -iCount);
			else StoreBytes( iBytes, iLSBindex, iCount);
		}
		public bool FetchBigEndian( byte[] iBytes, int iMSBindex)
		{
			if ( bSystemBigEndian) return FetchBytes( iBytes, iMSBindex, iDataSize);
			// Same mirroring using the stored size: a 2-byte value fetched at index 10 passes
			// start 11 and count -2.
			return FetchBytes( iBytes, iMSBindex + iDataSize - 1, -iDataSize);
		}
		public bool FetchLittleEndian( byte[] iBytes, int iLSBindex)
		{
			if ( bSystemBigEndian) return FetchBytes( iBytes, iLSBindex + iDataSize - 1, -iDataSize);
			return FetchBytes( iBytes, iLSBindex, iDataSize);
		}

		public UInt16 U16
		{
			// Returns the first two bytes whatever type was stored last: after U16 = 0xFFFF, S16
			// reads -1.
			get {return objUnion.Uint16;}
			set {SetValue( (object) value);}
		}
		public Int16 S16
		{
			get {return objUnion.Sint16;}
			set {SetValue( (object) value);}
		}
		public UInt32 U32
		{
			get {return objUnion.Uint32;}
			set {SetValue( (object) value);}
		}
		public Int32 S32
		{
			get {return objUnion.Sint32;}
			set {SetValue( (object) value);}
		}
		public Single F32
		{
			get {return objUnion.Single;}
			set {SetValue( (object) value);}
		}
		public UInt64 U64
		{
			get {return objUnion.Uint64;}
			set {SetValue( (object) value);}
		}
		public Int64 S64
		{
			get {return objUnion.Sint64;}
			set {SetValue( (object) value);}
		}
		public Double F64
		{
			get {return objUnion.Double;}
			set {SetValue( (object) value);}
		}

		public string Text
		{
			get {return strText;}
			set {SetValue( value);}
		}

		public byte DataSize
		{
			get {return (byte) iDataSize;}
		}

		public object GetValue( Type type)
		{
			if ( type == typeof( string)) return strText;
			if ( type == typeof( UInt16)) return objUnion.Uint16;
			if ( type == typeof( Int16)) return objUnion.Sint16;
			if ( type == typeof( UInt32)) return objUnion.Uint32;
			if ( type == typeof( Int32)) return objUnion.Sint32;
			if ( type == typeof( Single)) return objUnion.Single;
			if ( type == typeof( UInt64)) return objUnion.Uint64;
			if ( type == typeof( Int64)) return objUnion.Sint64;
			if ( type == typeof( Double)) return objUnion.Double;
			// Types outside the nine handled return null.
			return null;
		}
		public void SetValue( object objValue)
		{
			Type objType = objValue.GetType();
			if ( objType == typeof( string))
			{
				strText = (string) objValue;
				iDataSize = strText.Length;
				bIsString = true;
				return;
			}
			// A smaller type overwrites only its own leading bytes, so wider getters still see
			// bytes left from earlier values.
			if ( objType == typeof( UInt16)) objUnion.Uint16 = (UInt16) objValue;
			else if ( objType == typeof( Int16)) objUnion.Sint16 = (Int16) objValue;
			else if ( objType == typeof( UInt32)) objUnion.Uint32 = (UInt32) objValue;
			else if ( objType == typeof( Int32)) objUnion.Sint32 = (Int32) objValue;
			else if ( objType == typeof( Single)) objUnion.Single = (Single) objValue;
			else if ( objType == typeof( UInt64)) objUnion.Uint64 = (UInt64) objValue;
			else if ( objType == typeof( Int64)) objUnion.Sint64 = (Int64) objValue;
			else if ( objType == typeof( Double)) objUnion.Double = (Double) objValue;

			iDataSize = Marshal.SizeOf( objType);
			bIsString = false;
		}
	}
}
