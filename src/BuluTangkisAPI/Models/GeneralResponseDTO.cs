using System.Collections.Generic;

namespace BuluTangkisAPI.Models
{
	/// <summary>
	/// A plain server answer: a code (a number or a date, as text) and named values.
	/// </summary>
	public class GeneralResponseDTO
	{
		public string code;
		public Dictionary<string, string> KeyValues = new Dictionary<string, string>();
	}
}
