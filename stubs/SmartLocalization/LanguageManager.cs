// Stands in for the SmartLocalization plugin: the game imports its namespace but calls nothing from it.
namespace SmartLocalization
{
	public static class LanguageManager { }
}
