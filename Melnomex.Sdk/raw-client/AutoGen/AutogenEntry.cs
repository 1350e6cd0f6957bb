using System;

namespace Melnomex.Server.API
{
	/// <summary>
	/// Pairs a data type with its codec type; neither field is checked, so either may be null.
	/// </summary>
	public struct AutogenEntry
	{
		public Type Data;
		public Type Codec;

		public AutogenEntry (Type _Data, Type _Codec)
		{
			Data = _Data;
			Codec = _Codec;
		}
	}
}
