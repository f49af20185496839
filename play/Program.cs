/*
 * Reads commands until the game quits; end of input quits.
 */
using System;
using UnityEngine;

Console.WriteLine(Play.Launch());
while (!Engine.HasQuit)
{
    Console.Write("> ");
    string line = Console.ReadLine();
    Console.WriteLine(Play.Do(line ?? "quit"));
}
