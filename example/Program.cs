// The start: plays the game's scene and reads the README's commands, one a line, from standard input.
using System;

GameScene.Load();
Console.WriteLine(GameScene.Screen());
// Stops at the end of input or once the application has quit.
for (string line; !GameScene.Quit && (line = Console.ReadLine()) != null;)
{
    string screen = GameScene.Command(line);
    // Nothing is printed for the command that quit.
    if (!GameScene.Quit)
    {
        Console.WriteLine(screen);
    }
}
