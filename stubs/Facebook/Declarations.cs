// Stands in for Facebook SDK types that only the game's interface declarations in
// AnimationOrTween/Enums.cs name.
namespace Facebook.Unity
{
	public class AccessToken { }
	public interface IFacebookCallbackHandler { }
}
