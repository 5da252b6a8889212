// The start program: replaced by the scene, the frame loop and the typed commands.
class Program
{
	static void Main()
	{
	}
}
