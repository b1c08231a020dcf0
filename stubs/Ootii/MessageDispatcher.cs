// Stands in for the ootii Messages plugin: the game imports its namespace but calls nothing from it.
namespace com.ootii.Messages
{
	public static class MessageDispatcher { }
}
