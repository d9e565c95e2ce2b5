// Shared part of the ad SDK stand-ins in this folder: no ad service can be reached here, so a
// network's ad is ready once it was loaded (when the host's adFill says there is one to give),
// showing it prints a line and uses it up. Not any ad network's code.
using System;
using UnityEngine;

internal static class Ads
{
    internal static bool IsReady(string ad)
    {
        return Host.readyAds.Contains(ad);
    }

    internal static void Load(string ad, Action loaded, Action failed)
    {
        if (Host.adFill)
        {
            Host.readyAds.Add(ad);
            loaded();
        }
        else
            failed();
    }

    internal static bool Show(string ad)
    {
        if (!Host.readyAds.Remove(ad))
            return false;
        Host.Print("ad: " + ad + " shown");
        return true;
    }
}
