// The start: does the Unity player's part. It registers a builder for each scene, loads MainMenu and
// carries out a player's actions, one a line, from standard input (see Commands).
using System;
using UnityEngine;

Scenes.Register();
Host.Load("MainMenu");
Commands.Run(0.1f);
string line;
while (!Host.Quit && (line = Console.ReadLine()) != null)
	Commands.Do(line);
