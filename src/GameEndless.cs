/// <summary>
/// The endless match (ApplicationManager.currMatch is null), on the same object as Game; the
/// minigames use it when Game is disabled.
/// </summary>
public class GameEndless : Game {
}
