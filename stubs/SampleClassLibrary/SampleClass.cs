// Stands in for the SampleClassLibrary plugin library: the game imports its namespace but calls
// nothing from it.
namespace SampleClassLibrary
{
	public static class SampleClass { }
}
