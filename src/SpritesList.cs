/*
 * Serializable wrapper that lets a Sprite array be indexed directly, so list[i] means parts[i].
 */
using PathologicalGames;

[System.Serializable]
public struct SpritesList{
    
	public UnityEngine.Sprite[] parts;
	public UnityEngine.Sprite this[int index]
	{
		get { return parts[index]; }
		set { parts[index] = value; }
	}
}
