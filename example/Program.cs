/// <summary>
/// The start: loads "Title" and reads one command a line until quit or the end of input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.start();
        System.Console.Write(Host.screen());
        string line;
        while ((line = System.Console.ReadLine()) != null && line.Trim() != "quit")
            System.Console.Write(Host.command(line));
    }
}
