// Starts the viewer's scene as the engine would, then hands it the events given as arguments
// (tap:NAME, doubletap:NAME, click:NAME), each followed by one frame, printing the state after each.
using System;

Scene scene = new Scene();
scene.Start();
Console.Write("--- start\n" + scene.Describe());
foreach (string arg in args)
{
    int colon = arg.IndexOf(':');
    string name = arg.Substring(colon + 1);
    switch (colon < 0 ? arg : arg.Substring(0, colon))
    {
        case "tap": scene.Tap(name); break;
        case "doubletap": scene.DoubleTap(name); break;
        case "click": scene.Click(name); break;
        default:
            Console.Error.WriteLine("unknown event " + arg + "; use tap:NAME, doubletap:NAME or click:NAME");
            return 1;
    }
    scene.Frame();
    Console.Write("--- " + arg + " (asks for view \"" + name + "\")\n" + scene.Describe());
}
return 0;
