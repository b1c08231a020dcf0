// Stands in for Google Play Games plugin types that only the game's interface declarations in
// AnimationOrTween/Enums.cs name.
namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes { }
	public class PlayerStats { }
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration { }
}
