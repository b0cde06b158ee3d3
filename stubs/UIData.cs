// Stand-in for the game's ad component on the scene object "UIData". No ad network runs here:
// each call writes one line naming the ad asked for and that none is shown. No reward is granted.
using System;
using UnityEngine;

public class UIData : MonoBehaviour
{
    public void ShowAd(string placement)
    {
        Console.WriteLine("UIData: ad \"" + placement + "\" asked for; no ad network here, none shown");
    }

    // The rewarded ad behind the menu's "reward" button.
    public void ShowAdXX()
    {
        Console.WriteLine("UIData: rewarded ad asked for; no ad network here, none shown, no reward");
    }
}
