// Console host: does the engine's part for the game's scripts. It registers the scenes, loads
// Splash (which loads MainMenu by itself) and runs one command a line from standard input (see
// README). At the end of input PlayerPrefs is saved, as Unity does on quit.
using System;
using UnityEngine;

Scenes.Register();
Engine.Load("Splash");
string line;
while ((line = Console.ReadLine()) != null)
{
    Commands.Do(line);
}
PlayerPrefs.Save();
