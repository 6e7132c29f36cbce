// Stands in for Unity playing the game's scene: reads commands from stdin and prints what they show.
public static class Program
{
	public static void Main()
	{
		Game game = new Game();
		string line;
		while (!game.Quit && (line = System.Console.ReadLine()) != null)
		{
			string output = game.Run(line);
			if (output.Length > 0)
			{
				System.Console.WriteLine(output);
			}
		}
	}
}
