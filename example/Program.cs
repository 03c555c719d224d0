// The start: builds the scene list, opens the main menu and plays it from the input lines on
// standard input, printing the trace on standard output. An argument opens another scene of the
// list instead (1-10 the campaign, 11 challenge, 12 survival).
using UnityEngine;

Scenes.Register();
Engine.LoadScene(args.Length > 0 ? int.Parse(args[0]) : 0);
var device = new Device(System.Console.Out);
device.Frames(1);
device.Run(System.Console.In);
