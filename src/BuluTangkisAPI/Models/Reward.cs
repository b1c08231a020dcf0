namespace BuluTangkisAPI.Models
{
	/// <summary>
	/// One reward of a gift on the server: its server id, the item id it gives, the amount and the
	/// sender's message.
	/// </summary>
	public class Reward
	{
		public int Id;
		public string IdReward;
		public int jum;
		public string message;
	}
}
