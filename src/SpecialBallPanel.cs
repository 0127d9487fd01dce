/*
 * Spends special-delivery power-ups from button presses. Each handler acts only when its inventory
 * count is above zero. It then records on BowlingUser.bUI that a special shot was pressed and
 * which SpecialBallProperty preset to bowl, takes one from the count, logs an analytics event,
 * saves the inventory and refreshes the in-game count text. SpecialBallProperty holds the six
 * shared presets the handlers choose from.
 */
using UnityEngine;

public class SpecialBallPanel : MonoBehaviour {

    public void googlyBtn()
    {
        // Nothing here checks hasPressedSpecialShot, so each press with stock left spends another
        // unit and replaces the chosen preset. With a count of 1, a second press does nothing.
        if (InventoryData.instance.googlys > 0)
        {
            BowlingUser.bUI.hasPressedSpecialShot = true;
            BowlingUser.bUI.sbp = SpecialBallProperty.googly;

            // The count drops before setInventory, so the saved and displayed values are already
            // one lower.
            InventoryData.instance.googlys--;
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Used", "Googly", 1L);
            InventoryData.instance.setInventory();
            InGameIAPElements.instance.refreshIAPInventoryText();
        }


    }

    public void flipperBtn()
    {
        if (InventoryData.instance.flippers > 0)
        {
            BowlingUser.bUI.hasPressedSpecialShot = true;
            BowlingUser.bUI.sbp = SpecialBallProperty.flipper;

            InventoryData.instance.flippers--;
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Used", "Flipper", 1L);
            InventoryData.instance.setInventory();
            InGameIAPElements.instance.refreshIAPInventoryText();
        }
        
    }

    public void carromBtn()
    {
        if (InventoryData.instance.carrom_Bowls > 0)
        {
            BowlingUser.bUI.hasPressedSpecialShot = true;
            BowlingUser.bUI.sbp = SpecialBallProperty.carrom;

            InventoryData.instance.carrom_Bowls--;
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Used", "Carrom", 1L);
            InventoryData.instance.setInventory();
            InGameIAPElements.instance.refreshIAPInventoryText();
        }
        

    }

    public void doosraBtn()
    {
		// Same steps as the handlers above, applied to the doosra count and preset.
		if(InventoryData.instance.doosras>0){
			BowlingUser.bUI.hasPressedSpecialShot = true;
			BowlingUser.bUI.sbp = SpecialBallProperty.doosra;
			
			InventoryData.instance.doosras--;
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Used", "Doosra", 1L);
            InventoryData.instance.setInventory();
            InGameIAPElements.instance.refreshIAPInventoryText();
        }
    }

    public void yorkerBtn()
    {
		if(InventoryData.instance.yorkers>0){
        	BowlingUser.bUI.hasPressedSpecialShot = true;
        	BowlingUser.bUI.sbp = SpecialBallProperty.yorker;
		
			InventoryData.instance.yorkers--;
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Used", "Yorker", 1L);
            InventoryData.instance.setInventory();
            InGameIAPElements.instance.refreshIAPInventoryText();
        }
    }

    public void reverseSwingBtn()
    {
        if (InventoryData.instance.reverse_Swings > 0)
        {
            BowlingUser.bUI.hasPressedSpecialShot = true;
            BowlingUser.bUI.sbp = SpecialBallProperty.reverseSwing;

            InventoryData.instance.reverse_Swings--;
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Used", "Reverse Swing", 1L);
            InventoryData.instance.setInventory();
            InGameIAPElements.instance.refreshIAPInventoryText();
        }
    }
}

/// <summary>
/// Each static preset is one shared instance, so changing a field on it changes it for every later
/// user of that preset.
/// </summary>
public class SpecialBallProperty
{
    public string name;
    public Vector3 bounceAt;
    public float isSpinSwingValue;
    public float speed;

    /// <summary>
    /// a  = bounce (x,y,z)
    ///  b = isSpinSwing value
    ///  c = speed
    /// </summary>
    public SpecialBallProperty (string name, Vector3 bounceAt, float isSpinSwingValue, float speed)
    {
        this.name = name;
        this.bounceAt = bounceAt;
        this.isSpinSwingValue = isSpinSwingValue;
        this.speed = speed;
    }

    /// <summary>
    /// All presets bounce at z 9 except reverseSwing at z 5. Carrom and doosra carry the same
    /// values, googly has the opposite spin sign, and yorker is the fastest at 36.
    /// </summary>
    public static SpecialBallProperty googly = new SpecialBallProperty("Googly", new Vector3(0, 0, 9), 0.2f, 22);
    public static SpecialBallProperty flipper = new SpecialBallProperty("Flipper", new Vector3(0, 0, 9), 0, 25);
    public static SpecialBallProperty carrom = new SpecialBallProperty("Carrom", new Vector3(0, 0, 9), -0.2f, 22);
    public static SpecialBallProperty doosra = new SpecialBallProperty("Doosra", new Vector3(0, 0, 9), -0.2f, 22);
    public static SpecialBallProperty yorker = new SpecialBallProperty("Yorker", new Vector3(0, 0, 9), 0, 36);
    public static SpecialBallProperty reverseSwing = new SpecialBallProperty("ReverseSwing", new Vector3(0, 0, 5), 0, 30);
}
