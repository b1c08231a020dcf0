using System;

/// <summary>
/// One reward: an item id (or SPECIAL_ATTACK, SKILL_POINTS, COIN ...) and its amount. Read from the
/// level progression XML as &lt;Reward&gt;; distinct from BuluTangkisAPI.Models.Reward, the server's.
/// </summary>
[Serializable]
public class Reward {
	public string id;
	public int jum;
}
