namespace Interface
{
	public partial class MultiType
	{
		/// <summary>
		/// Loads the value from iCount bytes starting at iIndex; a negative count walks backwards,
		/// so the byte at iIndex lands first in the union. The same bytes, taken in buffer order,
		/// also become the text (up to the first NUL).
		/// </summary>
		private unsafe void StoreBytes( byte[] iBytes, int iIndex, int iCount)
		{
			int iSize = System.Math.Abs( iCount);
			int iStep = System.Math.Sign( iCount);

			fixed ( byte* pUnion = objUnion.Byte)
			{
				for ( int i = 0; i < iSize && i < MAX_BYTES; i++)
					pUnion[ i] = iBytes[ iIndex + i * iStep];
			}

			int iFirst = ( iCount < 0) ? iIndex + iCount + 1 : iIndex;
			char[] lstChars = new char[ iSize];
			int iLength = 0;
			while ( iLength < iSize && iBytes[ iFirst + iLength] != 0)
			{
				lstChars[ iLength] = (char) iBytes[ iFirst + iLength];
				iLength++;
			}
			strText = new string( lstChars, 0, iLength);
			iDataSize = iSize;
		}

		/// <summary>
		/// Writes the value into iCount bytes starting at iIndex (backwards for a negative count);
		/// text goes out in buffer order. Returns true when the buffer already held those bytes,
		/// which is how echoes and checksums are verified.
		/// </summary>
		private unsafe bool FetchBytes( byte[] iBytes, int iIndex, int iCount)
		{
			int iSize = System.Math.Abs( iCount);
			int iStep = System.Math.Sign( iCount);
			bool bMatch = true;
			byte iByte;

			if ( bIsString)
			{
				int iFirst = ( iCount < 0) ? iIndex + iCount + 1 : iIndex;
				for ( int i = 0; i < iSize; i++)
				{
					iByte = ( i < strText.Length) ? (byte) strText[ i] : (byte) 0;
					if ( iBytes[ iFirst + i] != iByte) bMatch = false;
					iBytes[ iFirst + i] = iByte;
				}
				return bMatch;
			}

			fixed ( byte* pUnion = objUnion.Byte)
			{
				for ( int i = 0; i < iSize && i < MAX_BYTES; i++)
				{
					iByte = pUnion[ i];
					if ( iBytes[ iIndex + i * iStep] != iByte) bMatch = false;
					iBytes[ iIndex + i * iStep] = iByte;
				}
			}
			return bMatch;
		}
	}
}
