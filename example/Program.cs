// The start: builds the scene list, opens the main menu and plays it from the input lines on
// standard input, printing the trace on standard output.
using UnityEngine;

Scenes.Register();
Engine.LoadScene(0);
var device = new Device(System.Console.Out);
device.Frames(1);
device.Run(System.Console.In);
