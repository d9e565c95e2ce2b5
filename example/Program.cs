using System;
using UnityEngine;

// The start: does Unity's part as host, then takes the player's actions from standard input.
// Options: --platform NAME, --screen WxH, --prefs FILE, --no-fill (the ad networks have no ads).
string platform = "LinuxPlayer", screen = "600x1000", prefs = "PlayerPrefs.txt";
bool adFill = true;
for (int i = 0; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--platform": platform = args[++i]; break;
        case "--screen": screen = args[++i]; break;
        case "--prefs": prefs = args[++i]; break;
        case "--no-fill": adFill = false; break;
        default: Console.Error.WriteLine("unknown option: " + args[i]); return 2;
    }
}
string[] size = screen.Split('x');
Player.Start(Enum.Parse<RuntimePlatform>(platform), int.Parse(size[0]), int.Parse(size[1]), prefs, adFill);
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#"))
        Player.Do(line.Trim());
}
return 0;
