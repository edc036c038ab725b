// Stand-in for the ad service (AdvertManager): no ads can be shown here, so each placement the
// game asks for is only logged.
using UnityEngine;

public class AdvertManager
{
    public static readonly AdvertManager instance = new AdvertManager();

    static void Ask(string placement) => Debug.Log("Ad asked for: " + placement);

    public void StartInstuctions() => Ask("StartInstuctions");
    public void Combo1() => Ask("Combo1");
    public void Combo2() => Ask("Combo2");
    public void Combo3() => Ask("Combo3");
    public void Combo4() => Ask("Combo4");
    public void Combo5() => Ask("Combo5");
    public void Restart() => Ask("Restart");
    public void Home() => Ask("Home");
    public void MenuStart() => Ask("MenuStart");
    public void MenuExit() => Ask("MenuExit");
    public void RateUs() => Ask("RateUs");
}
