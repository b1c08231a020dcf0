using System.Collections.Generic;

namespace BuluTangkisAPI.Models
{
	/// <summary>
	/// One gift: the rewards it holds and the id of the player who sent it (0: the gamemaster).
	/// </summary>
	public class RewardDTO
	{
		public int IdSender;
		public List<Reward> rewardDatas = new List<Reward>();
	}
}
