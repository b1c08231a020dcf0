// Stands in for the Soomla Store and Soomla Highway modules: the game imports their namespaces but
// calls nothing from them.
namespace Soomla.Store
{
	public static class StoreInventory { }
}

namespace Soomla.Highway
{
	public static class SoomlaHighway { }
}
