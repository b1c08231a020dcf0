using System.Collections.Generic;

namespace BuluTangkisAPI.Models
{
	/// <summary>
	/// One gift: the rewards it holds.
	/// </summary>
	public class RewardDTO
	{
		public List<Reward> rewardDatas = new List<Reward>();
	}
}
