/*
 * Runs a coin shop for eleven power-up kinds. Prices are inspector fields, counts live in
 * InventoryData.instance and are reached through forwarding properties, and the coin balance lives
 * in CoinManagement.instance. Start loads coins and inventory, then fills the price and count
 * labels. Each buy method plays the button sound and checks that the balance covers the price. If
 * it does, it adds five to one count, stores that count with PlayerPrefs, subtracts the price,
 * refreshes both labels, saves the coins through setCoins and logs an analytics event. Awake sets
 * the static instance and keeps the object alive across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryManagement : MonoBehaviour
{
    /// <summary>
    /// Points at whichever instance ran Awake last; nothing here clears it or turns away a second
    /// copy.
    /// </summary>
    public static InventoryManagement instance;

    /// <summary>
    /// Coin cost of one purchase of each kind; every purchase grants five units, so these are
    /// prices per pack of five, not per unit.
    /// </summary>
    public int priceHelicopterShot;
    public int priceReverseShot;
    public int priceScoopShot;
    public int priceUpper_CutShot;
    public int priceYorkerBall;
    public int priceReverse_SwingBall;
    public int priceCarrom_BowlBall;
    public int priceDoosraBall;
    public int priceGooglyBall;
    public int priceFlipperBall;
    public int priceTwoX_Speed_BoostRun;

    /// <summary>
    /// Balance label, rewritten by Start, by refreshCoinStatus and by every successful buy.
    /// </summary>
    public Text coinStatus;
    /// <summary>
    /// Price labels, filled once in Start with " x" before the number, so a price of 50 shows as "
    /// x50".
    /// </summary>
    public Text priceHelicopterShotText;
    public Text priceReverseShotText;
    public Text priceScoopShotText;
    public Text priceUpper_CutShotText;
    public Text priceYorkerBallText;
    public Text priceReverse_SwingBallText;
    public Text priceCarrom_BowlBallText;
    public Text priceDoosraBallText;
    public Text priceGooglyBallText;
    public Text priceFlipperBallText;
    public Text priceTwoX_Speed_BoostRunText;


    /// <summary>
    /// Count labels, one per kind, shown as the bare number and updated by the matching buy method.
    /// </summary>
    public Text HelicoptersNo;
    public Text ReversesNo;
    public Text ScoopsNo;
    public Text Upper_CutsNo;
    public Text YorkersNo;
    public Text Reverse_SwingsNo;
    public Text Carrom_BowlsNo;
    public Text DoosrasNo;
    public Text GooglysNo;
    public Text FlippersNo;
    public Text TwoX_Speed_BoostNo;

    /// <summary>
    /// These properties store nothing themselves: get and set go straight to a field of
    /// InventoryData.instance, so that object must exist before any of them is touched.
    /// </summary>
    public int Helicopters
    {
        get { return 
		InventoryData.instance.helicopters; }
        set { InventoryData.instance.helicopters = value; }
    }

    public int Reverses
    {
        get { return InventoryData.instance.reverses; }
        set { InventoryData.instance.reverses = value; }
    }

    public int Scoops
    {
        get { return InventoryData.instance.scoops; }
        set { InventoryData.instance.scoops = value; }
    }

    public int Upper_Cuts
    {
        get { return InventoryData.instance.upper_Cuts; }
        set { InventoryData.instance.upper_Cuts = value; }
    }
    public int Yorkers
    {
        get { return InventoryData.instance.yorkers; }
        set { InventoryData.instance.yorkers = value; }
    }

    public int Reverse_Swings
    {
        get { return InventoryData.instance.reverse_Swings; }
        set { InventoryData.instance.reverse_Swings = value; }
    }

    public int Carrom_Bowls
    {
        get { return InventoryData.instance.carrom_Bowls; }
        set { InventoryData.instance.carrom_Bowls = value; }
    }
    public int Doosras
    {
        get { return InventoryData.instance.doosras; }
        set { InventoryData.instance.doosras = value; }
    }

    public int Googlys
    {
        get { return InventoryData.instance.googlys; }
        set { InventoryData.instance.googlys = value; }
    }

    public int Flippers
    {
        get { return InventoryData.instance.flippers; }
        set { InventoryData.instance.flippers = value; }
    }
    public int TwoX_Speed_Boost
    {
        get { return InventoryData.instance.twoX_Speed_Boost; }
        set { InventoryData.instance.twoX_Speed_Boost = value; }
    }
    /// <summary>
    /// DontDestroyOnLoad keeps this object when a new scene loads, and instance is then pointed at
    /// it.
    /// </summary>
    void Awake()
	{
        DontDestroyOnLoad(this);
        instance = this;
 
    }

    void Start()
	{
        // Coins and inventory are loaded before any label is written, so the labels show loaded
        // values rather than whatever the fields held before.
        CoinManagement.instance.getCoins();
        getInventory();

        // Concatenating with an empty string turns the int into its decimal text.
        coinStatus.text = "" + CoinManagement.instance.coins_;

        priceHelicopterShotText.text = " x" + priceHelicopterShot;
        priceReverseShotText.text = " x" + priceReverseShot;
        priceScoopShotText.text = " x" + priceScoopShot;
        priceUpper_CutShotText.text = " x" + priceUpper_CutShot;
        priceYorkerBallText.text = " x" + priceYorkerBall;
        priceReverse_SwingBallText.text =" x" + priceReverse_SwingBall;
        priceCarrom_BowlBallText.text =" x"+ priceCarrom_BowlBall;
        priceDoosraBallText.text =" x" + priceDoosraBall;
        priceGooglyBallText.text =" x" + priceGooglyBall;
        priceFlipperBallText.text =" x" + priceFlipperBall;
        priceTwoX_Speed_BoostRunText.text =" x" + priceTwoX_Speed_BoostRun;

        // Counts come through the forwarding properties, so they show what getInventory left in
        // InventoryData.instance.
        HelicoptersNo.text = "" + Helicopters;
        ReversesNo.text = "" + Reverses;
        ScoopsNo.text = "" + Scoops;
        Upper_CutsNo.text = "" + Upper_Cuts;
        YorkersNo.text = "" + Yorkers;
        Reverse_SwingsNo.text = "" + Reverse_Swings;
        Carrom_BowlsNo.text = "" + Carrom_Bowls;
        DoosrasNo.text = "" + Doosras;
        GooglysNo.text = "" + Googlys;
        FlippersNo.text = "" + Flippers;
        TwoX_Speed_BoostNo.text = "" + TwoX_Speed_Boost;
    }

    /// <summary>
    /// Redraws the balance label from CoinManagement.instance.coins_. This class updates that label
    /// itself only in Start and in its buy methods, so coins changed elsewhere need this call.
    /// </summary>
    public void refreshCoinStatus()
    {
        coinStatus.text = "" + CoinManagement.instance.coins_;
    }

    /// <summary>
    /// Plays the button-press clip; each buy method calls it first, so the sound plays even when
    /// the purchase is refused.
    /// </summary>
    public void playSound()
    {
        SfxPlayer.sp.playSound(SfxClips.sp.btnPress);
    }

    /// <summary>
    /// Pattern shared by all eleven buy methods. With 120 coins and a price of 100, the count rises
    /// by 5, the balance drops to 20, and both labels and the saved coins are updated. With 90
    /// coins, only the sound plays.
    /// </summary>
    public void buyHelicopterShots()
    {

        playSound();
        // Because of >=, a balance exactly equal to the price is enough and leaves 0 coins.
        if (CoinManagement.instance.coins_ >= priceHelicopterShot)
        {
            Helicopters = Helicopters + 5;

            // The new count is written to PlayerPrefs under its own key before the coins are
            // deducted. Each kind uses a different key string, spelled exactly as shown.
            PlayerPrefs.SetInt("helicopter", Helicopters);
            // The in-memory balance is reduced first, and that same value is then shown and passed
            // to setCoins, so the label and the saved value agree.
            CoinManagement.instance.coins_ = CoinManagement.instance.coins_ - priceHelicopterShot;

            coinStatus.text = "" + CoinManagement.instance.coins_;
            HelicoptersNo.text = "" + Helicopters;
            CoinManagement.instance.setCoins(CoinManagement.instance.coins_);
            // The last argument is the number of units granted, not the price paid.
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Bought", "Helicopter Shot", 5);
        }
    }

    /// <summary>
    /// Same steps as buyHelicopterShots, using the reverse-shot price, count, label and the
    /// "reverses" key.
    /// </summary>
    public void buyReversesShots()
    {
        playSound();
        if (CoinManagement.instance.coins_ >= priceReverseShot)
        {
            Reverses = Reverses + 5;

            PlayerPrefs.SetInt("reverses", Reverses);
            CoinManagement.instance.coins_ = CoinManagement.instance.coins_ - priceReverseShot;

            coinStatus.text = "" + CoinManagement.instance.coins_;
            ReversesNo.text = "" + Reverses;
            CoinManagement.instance.setCoins(CoinManagement.instance.coins_);
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Bought", "Reverse Sweep Shot", 5);
        }
    }

    /// <summary>
    /// Same steps, using the scoop price, count and the "scoops" key.
    /// </summary>
    public void buyScoopsShots()
    {
        playSound();
        if (CoinManagement.instance.coins_ >= priceScoopShot)
        {
            Scoops = Scoops + 5;

            PlayerPrefs.SetInt("scoops", Scoops);
            CoinManagement.instance.coins_ = CoinManagement.instance.coins_ - priceScoopShot;

            coinStatus.text = "" + CoinManagement.instance.coins_;
            ScoopsNo.text = "" + Scoops;
            CoinManagement.instance.setCoins(CoinManagement.instance.coins_);
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Bought", "Scoop Shot", 5);
        }
    }

    /// <summary>
    /// Same steps, using the upper-cut price, count and the "upper_Cuts" key.
    /// </summary>
    public void buyUpper_CutsShots()
    {
        playSound();
        if (CoinManagement.instance.coins_ >= priceUpper_CutShot)
        {
            Upper_Cuts = Upper_Cuts + 5;

            PlayerPrefs.SetInt("upper_Cuts", Upper_Cuts);
            CoinManagement.instance.coins_ = CoinManagement.instance.coins_ - priceUpper_CutShot;

            coinStatus.text = "" + CoinManagement.instance.coins_;
            Upper_CutsNo.text = "" + Upper_Cuts;
            CoinManagement.instance.setCoins(CoinManagement.instance.coins_);
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Bought", "Upper Cut Shot", 5);
        }
    }

    /// <summary>
    /// First of the bowling kinds; the steps match the shot purchases, using the yorker price and
    /// the "yorkers" key.
    /// </summary>
    public void buyYorkers_Bowls()
    {
        playSound();
        if (CoinManagement.instance.coins_ >= priceYorkerBall)
        {
            Yorkers = Yorkers + 5;

            PlayerPrefs.SetInt("yorkers", Yorkers);
            CoinManagement.instance.coins_ = CoinManagement.instance.coins_ - priceYorkerBall;

            coinStatus.text = "" + CoinManagement.instance.coins_;
            YorkersNo.text = "" + Yorkers;
            CoinManagement.instance.setCoins(CoinManagement.instance.coins_);
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Bought", "Yorker", 5);
        }
    }

    public void buyReverse_Swings_Bowls()
    {
        playSound();
        if (CoinManagement.instance.coins_ >= priceReverse_SwingBall)
        {
            Reverse_Swings = Reverse_Swings + 5;

            PlayerPrefs.SetInt("reverse_Swings", Reverse_Swings);
            CoinManagement.instance.coins_ = CoinManagement.instance.coins_ - priceReverse_SwingBall;

            coinStatus.text = "" + CoinManagement.instance.coins_;
            Reverse_SwingsNo.text = "" + Reverse_Swings;
            CoinManagement.instance.setCoins(CoinManagement.instance.coins_);
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Bought", "Reverse Swing", 5);
        }
    }

    /// <summary>
    /// Same steps, using the carrom price, count and the "carrom_Bowls" key.
    /// </summary>
    public void buyCarrom_Bowls()
    {
        playSound();
        if (CoinManagement.instance.coins_ >= priceCarrom_BowlBall)
        {
            Carrom_Bowls = Carrom_Bowls + 5;

            PlayerPrefs.SetInt("carrom_Bowls", Carrom_Bowls);
            CoinManagement.instance.coins_ = CoinManagement.instance.coins_ - priceCarrom_BowlBall;

            coinStatus.text = "" + CoinManagement.instance.coins_;
            Carrom_BowlsNo.text = "" + Carrom_Bowls;
            CoinManagement.instance.setCoins(CoinManagement.instance.coins_);
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Bought", "Carrom", 5);
        }
    }

    public void buyDoosras_Bowls()
    {
        playSound();
        if (CoinManagement.instance.coins_ >= priceDoosraBall)
        {
            Doosras = Doosras + 5;

            PlayerPrefs.SetInt("doosras", Doosras);
            CoinManagement.instance.coins_ = CoinManagement.instance.coins_ - priceDoosraBall;

            coinStatus.text = "" + CoinManagement.instance.coins_;
            DoosrasNo.text = "" + Doosras;
            CoinManagement.instance.setCoins(CoinManagement.instance.coins_);
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Bought", "Doosra", 5);
        }
    }

    public void buyGooglys_Bowls()
    {
        playSound();
        if (CoinManagement.instance.coins_ >= priceGooglyBall)
        {
            Googlys = Googlys + 5;

            PlayerPrefs.SetInt("googlys", Googlys);
            CoinManagement.instance.coins_ = CoinManagement.instance.coins_ - priceGooglyBall;

            coinStatus.text = "" + CoinManagement.instance.coins_;
            GooglysNo.text = "" + Googlys;
            CoinManagement.instance.setCoins(CoinManagement.instance.coins_);
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Bought", "Googly", 5);
        }
    }

    /// <summary>
    /// The key here is "Flippers" with a capital F, so any code reading the count back must use
    /// that exact spelling.
    /// </summary>
    public void buyFlippers_Bowls()
    {
        playSound();
        if (CoinManagement.instance.coins_ >= priceFlipperBall)
        {
            Flippers = Flippers + 5;

            PlayerPrefs.SetInt("Flippers", Flippers);
            CoinManagement.instance.coins_ = CoinManagement.instance.coins_ - priceFlipperBall;

            coinStatus.text = "" + CoinManagement.instance.coins_;
            FlippersNo.text = "" + Flippers;
            CoinManagement.instance.setCoins(CoinManagement.instance.coins_);
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Bought", "Flipper", 5);
        }
    }

    /// <summary>
    /// Same steps, using the speed-boost price, count and the "twoX_Speed_Boost" key.
    /// </summary>
    public void buyTwoX_Speed_Boost()
    {
        playSound();
        if (CoinManagement.instance.coins_ >= priceTwoX_Speed_BoostRun)
        {
            TwoX_Speed_Boost = TwoX_Speed_Boost + 5;

            PlayerPrefs.SetInt("twoX_Speed_Boost", TwoX_Speed_Boost);
            CoinManagement.instance.coins_ = CoinManagement.instance.coins_ - priceTwoX_Speed_BoostRun;

            coinStatus.text = "" + CoinManagement.instance.coins_;
            TwoX_Speed_BoostNo.text = "" + TwoX_Speed_Boost;
            CoinManagement.instance.setCoins(CoinManagement.instance.coins_);
            GoogleAnalyticsV3.instance.LogEvent("Power Up", "Bought", "2x Speed Boost", 5);
        }
    }

    /// <summary>
    /// Thin wrapper so holders of this shop can save the whole inventory through
    /// InventoryData.instance. The buy methods instead save their own single count directly with
    /// PlayerPrefs.
    /// </summary>
    public void setInventory()
    {
        InventoryData.instance.setInventory();
    }

    /// <summary>
    /// Called from Start before the count labels are filled; loading is left to
    /// InventoryData.instance.
    /// </summary>
    public void getInventory()
    {
        InventoryData.instance.getInventory();
    }
}
