using System;
namespace Teldara.Utils
{
	/// <summary>
	/// Operator dial-code prefixes that end with "*", so that further fields can be appended after
	/// them.
	/// </summary>
	public class CodesUssd
	{
		/// <summary>
		/// Get-only with an initializer, so each instance always returns this fixed prefix.
		/// </summary>
		public String transfert_argent_compte{get;}="145*1*1*";
		public String transfert_argent_compte_moov {get;} = "155*1*1*";
	}
}
