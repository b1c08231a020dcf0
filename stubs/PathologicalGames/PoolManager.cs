// Stands in for the PathologicalGames pooling plugin: the game imports its namespace but calls nothing
// from it.
namespace PathologicalGames
{
	public static class PoolManager { }
}
