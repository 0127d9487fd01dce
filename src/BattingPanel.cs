/*
 * Each of the four button handlers spends one unit of a power-up shot from InventoryData, but only
 * when that count is above zero. On success it arms the chosen special shot on
 * BatsmanInputProcessor, flags the current ball's BallChar as a special shot, logs an analytics
 * event with a count of 1, calls setInventory after the decrement, refreshes the in-game purchase
 * text and hides the batting panel and the shot buttons. The handlers differ only in the counter,
 * the shot taken from ShotSelector and the event label.
 */
using UnityEngine;
using UnityEngine.UI;
public class BattingPanel : MonoBehaviour
{
    /// <summary>
    /// Deactivated by every handler once a power-up shot is armed; nothing here turns it back on.
    /// </summary>
    public GameObject Hitting_Shots_Strikes;

    public void helicopterShotBtn()
    {
        // A count of zero or below skips the whole block, so nothing is spent, armed, logged or
        // hidden.
        if (InventoryData.instance.helicopters > 0)
        {
            BatsmanInputProcessor.bip.isSpecialShotAvailable = true;
            BatsmanInputProcessor.bip.specialShot = ShotSelector.ss.helicopterShot;
            InventoryData.instance.helicopters--;
            BallInformationHolder.ballInfo.ballchar.isSpecialShot = true;
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Used", "Helicopter Shot", 1);
            InventoryData.instance.setInventory();

            InGameIAPElements.instance.refreshIAPInventoryText();
            InGameIAPElements.instance.showBattingPanel = false;

            Hitting_Shots_Strikes.SetActive(false);
        }
    }

    public void reverseShotBtn()
    {
        if (InventoryData.instance.reverses > 0)
        {
            BatsmanInputProcessor.bip.isSpecialShotAvailable = true;
            BatsmanInputProcessor.bip.specialShot = ShotSelector.ss.reverseShot;
            InventoryData.instance.reverses--;
            BallInformationHolder.ballInfo.ballchar.isSpecialShot = true;
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Used", "Reverse Sweep Shot", 1);
            // setInventory runs after the decrement, so it sees the reduced count.
            InventoryData.instance.setInventory();

            InGameIAPElements.instance.refreshIAPInventoryText();
            InGameIAPElements.instance.showBattingPanel = false;

            Hitting_Shots_Strikes.SetActive(false);
        }
    }

    public void scoopShotBtn()
    {
        if (InventoryData.instance.scoops > 0)
        {
            BatsmanInputProcessor.bip.isSpecialShotAvailable = true;
            BatsmanInputProcessor.bip.specialShot = ShotSelector.ss.scoopShot;
            InventoryData.instance.scoops--;
            BallInformationHolder.ballInfo.ballchar.isSpecialShot = true;
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Used", "Scoop Shot", 1);
            InventoryData.instance.setInventory();

            InGameIAPElements.instance.refreshIAPInventoryText();
            InGameIAPElements.instance.showBattingPanel = false;

            Hitting_Shots_Strikes.SetActive(false);
        }
    }

    public void upperCutShotBtn()
    {
        if (InventoryData.instance.upper_Cuts > 0)
        {
            BatsmanInputProcessor.bip.isSpecialShotAvailable = true;
            BatsmanInputProcessor.bip.specialShot = ShotSelector.ss.upperCutShot;
            InventoryData.instance.upper_Cuts--;
            BallInformationHolder.ballInfo.ballchar.isSpecialShot = true;
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Used", "Upper Cut Shot", 1);
            InventoryData.instance.setInventory();

            InGameIAPElements.instance.refreshIAPInventoryText();
            InGameIAPElements.instance.showBattingPanel = false;

            Hitting_Shots_Strikes.SetActive(false);
        }
    }

}
