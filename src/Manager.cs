/*
 * Runs one endless-runner session and the menus around it from a single MonoBehaviour that other
 * code reaches through the static Instance. Lasting progress lives in PlayerPrefs under string
 * keys: balances, high score, five upgrade levels, the gift cycle, the death counter, the intro
 * flag and the chosen offer. Start seeds any missing key with a default and paints the shop from
 * the stored values. Per-run counters such as score, coinCount, diamondCount, distance and
 * killCount live only in fields until InstantReview and GameOverReview bank them, and
 * RunAgainManager clears them before every run after the first. Button handlers drive panels
 * through Animator parameters, spend coins on upgrades and consumables, and start purchases
 * through IapUnity and rewarded videos through UnityAds, whose success and cancel callbacks credit
 * rewards and update labels.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Every use of Manager.Instance sees only the most recently awakened copy, because Awake
/// overwrites the static field without checking for an earlier one.
/// </summary>
public class Manager : MonoBehaviour {

    /// <summary>
    /// Static handle assigned in Awake; it holds its default null for any code that reads it before
    /// this object's Awake has run.
    /// </summary>
    public static Manager Instance;

    /// <summary>
    /// Points for the current run. Update adds 58 each time timeCount passes timeDelay,
    /// RunAgainManager sets it back to 0, and GameOverReview compares it against the stored
    /// HighScore.
    /// </summary>
    private int score = 0;
    public Text scoreText;
    /// <summary>
    /// Seconds between score ticks, set in the Inspector. With a value of 0.1 a run earns close to
    /// ten ticks of 58 points per second, slightly fewer because the overshoot past the delay is
    /// dropped at each reset.
    /// </summary>
    public float timeDelay;
    /// <summary>
    /// Accumulates scaled frame time toward the next score tick; Update resets it to 0 on each
    /// tick.
    /// </summary>
    private float timeCount;
    /// <summary>
    /// While true, Update leaves score and distance alone but still refreshes the coin label and
    /// its anchor every frame.
    /// </summary>
    public bool isStopScore = false;

    /// <summary>
    /// Coins picked up this run, drawn every frame into coinTextInGamePlay. GameOverReview adds it
    /// to CoinAmount but does not clear it, so TestSucess2xCoin can credit the same amount a second
    /// time; only RunAgainManager zeroes it.
    /// </summary>
    public int coinCount = 0;
    public Text coinTextInGamePlay;

    /// <summary>
    /// Anchor of the score label. Update moves it left in steps as the score gains digits, and
    /// RunAgainManager puts it back at x 335.
    /// </summary>
    public Transform scoreLong;
    /// <summary>
    /// One-shot flags for the score thresholds above 100, 1,000, 10,000, 100,000, 1,000,000 and
    /// 10,000,000, so each left shift is applied once per run instead of on every tick.
    /// </summary>
    private bool isScore2;
    private bool isScore3;
    private bool isScore4;
    private bool isScore5;
    private bool isScore6;
    private bool isScore7;
    /// <summary>
    /// Anchor of the in-run coin label, moved left by Update as coinCount grows and returned to x
    /// 340 by RunAgainManager.
    /// </summary>
    public Transform coinLong;
    /// <summary>
    /// One-shot flags for the coin thresholds above 10, 100, 1,000, 10,000 and 100,000, cleared
    /// together in RunAgainManager.
    /// </summary>
    private bool isCoin1;
    private bool isCoin2;
    private bool isCoin3;
    private bool isCoin4;
    private bool isCoin5;

    /// <summary>
    /// Detail panels for the five upgrades; the Select handlers keep exactly one of them active at
    /// a time, paired with the matching IgSelect highlight.
    /// </summary>
    public GameObject speedPower;
    public GameObject earmCoinPower;
    public GameObject protectPower;
    public GameObject lightningPower;
    public GameObject gunPower;

    /// <summary>
    /// Selection highlights in the order speed, protect, earm, lightning, gun, matching the order
    /// of the Select handlers.
    /// </summary>
    public GameObject IgSelect1;
    public GameObject IgSelect2;
    public GameObject IgSelect3;
    public GameObject IgSelect4;
    public GameObject IgSelect5;


    /// <summary>
    /// Speed upgrade card: the next price, the current and next durations, a description, and the
    /// price container that is hidden at level 5.
    /// </summary>
    public Text priceCoinSpeed;
    public Text second1Speed;
    public Text second2Speed;
    public Text second3Speed;
    public GameObject priceCoinObj;

    /// <summary>
    /// Small stars for the speed upgrade. At level n the first n are active, so level 3 lights
    /// stars 1 to 3.
    /// </summary>
    public GameObject starPowerSmall1;
    public GameObject starPowerSmall2;
    public GameObject starPowerSmall3;
    public GameObject starPowerSmall4;
    public GameObject starPowerSmall5;

    /// <summary>
    /// Large stars that track the small ones exactly, level n lighting the first n.
    /// </summary>
    public GameObject starPowerBig1;
    public GameObject starPowerBig2;
    public GameObject starPowerBig3;
    public GameObject starPowerBig4;
    public GameObject starPowerBig5;

    /// <summary>
    /// Marker for the next step to buy. At level n only marker n+1 is active, and at level 5 none
    /// is.
    /// </summary>
    public GameObject starGreen1;
    public GameObject starGreen2;
    public GameObject starGreen3;
    public GameObject starGreen4;
    public GameObject starGreen5;

    /// <summary>
    /// Protect upgrade card, laid out and painted like the speed set above but driven by the
    /// ProtectLevel key.
    /// </summary>
    public Text priceCoinProtect;
    public Text second1Protect;
    public Text second2Protect;
    public Text second3Protect;
    public GameObject priceCoinProtectObj;

    public GameObject starProtectSmall1;
    public GameObject starProtectSmall2;
    public GameObject starProtectSmall3;
    public GameObject starProtectSmall4;
    public GameObject starProtectSmall5;

    public GameObject starProtectBig1;
    public GameObject starProtectBig2;
    public GameObject starProtectBig3;
    public GameObject starProtectBig4;
    public GameObject starProtectBig5;

    public GameObject starGreenProtect1;
    public GameObject starGreenProtect2;
    public GameObject starGreenProtect3;
    public GameObject starGreenProtect4;
    public GameObject starGreenProtect5;


    /// <summary>
    /// Earm upgrade card, painted from the EarmLevel key with the same layout and tables as the
    /// speed card.
    /// </summary>
    public Text priceCoinEarm;
    public Text second1Earm;
    public Text second2Earm;
    public Text second3Earm;
    public GameObject priceCoinEarmObj;

    public GameObject starEarmSmall1;
    public GameObject starEarmSmall2;
    public GameObject starEarmSmall3;
    public GameObject starEarmSmall4;
    public GameObject starEarmSmall5;

    public GameObject starEarmBig1;
    public GameObject starEarmBig2;
    public GameObject starEarmBig3;
    public GameObject starEarmBig4;
    public GameObject starEarmBig5;

    public GameObject starGreenEarm1;
    public GameObject starGreenEarm2;
    public GameObject starGreenEarm3;
    public GameObject starGreenEarm4;
    public GameObject starGreenEarm5;

    /// <summary>
    /// Lightning upgrade card, painted from the LightLevel key with the same layout and tables as
    /// the speed card.
    /// </summary>
    public Text priceCoinLight;
    public Text second1Light;
    public Text second2Light;
    public Text second3Light;
    public GameObject priceCoinLightObj;

    public GameObject starLightSmall1;
    public GameObject starLightSmall2;
    public GameObject starLightSmall3;
    public GameObject starLightSmall4;
    public GameObject starLightSmall5;

    public GameObject starLightBig1;
    public GameObject starLightBig2;
    public GameObject starLightBig3;
    public GameObject starLightBig4;
    public GameObject starLightBig5;

    public GameObject starGreenLight1;
    public GameObject starGreenLight2;
    public GameObject starGreenLight3;
    public GameObject starGreenLight4;
    public GameObject starGreenLight5;

    /// <summary>
    /// Gun upgrade card, painted from the GunLevel key with the same layout and tables as the speed
    /// card.
    /// </summary>
    public Text priceCoinGun;
    public Text second1Gun;
    public Text second2Gun;
    public Text second3Gun;
    public GameObject priceCoinGunObj;

    public GameObject starGunSmall1;
    public GameObject starGunSmall2;
    public GameObject starGunSmall3;
    public GameObject starGunSmall4;
    public GameObject starGunSmall5;

    public GameObject starGunBig1;
    public GameObject starGunBig2;
    public GameObject starGunBig3;
    public GameObject starGunBig4;
    public GameObject starGunBig5;

    public GameObject starGreenGun1;
    public GameObject starGreenGun2;
    public GameObject starGreenGun3;
    public GameObject starGreenGun4;
    public GameObject starGreenGun5;


    /// <summary>
    /// Top-level panels: the in-run HUD, the home menu and the buy-item overlay that InstantReview
    /// hides.
    /// </summary>
    public GameObject objPanelGamePlay;
    public GameObject objPanelHome;
    public GameObject IgBuyItem;
    /// <summary>
    /// clockItem.LoadItem runs when a first run or the intro starts. clockRevival is stopped
    /// whenever a purchase panel or a video interrupts the revival screen, and restarted when that
    /// detour closes.
    /// </summary>
    public Clock clockItem;
    public Clock clockRevival;
    /// <summary>
    /// Revival screen shown by InstantReview and hidden again by RevivalPlayer and GameOverReview.
    /// </summary>
    public GameObject instantRevival;
    /// <summary>
    /// Whole seconds of running while scoring is active, counted in Update and written to the
    /// results table by GameOverReview.
    /// </summary>
    private int distance;
    /// <summary>
    /// False until the first run of the session starts. Once it is set, RunGame clears the previous
    /// run through RunAgainManager instead of calling clockItem.LoadItem again.
    /// </summary>
    private bool isRunAgain;
    /// <summary>
    /// Public kill tally for the run; this class only resets it and shows it on the results table.
    /// </summary>
    public int killCount;
    /// <summary>
    /// Scaled time gathered toward the next distance step, paired with the fixed one-second step
    /// below.
    /// </summary>
    private float timerCountDistance;
    private float timerDelayDistance = 1f;
    /// <summary>
    /// Diamond price of the next paid revival in this run. It starts at 1, RevivalPlayer doubles it
    /// after each paid use, and RunAgainManager sets it back to 1.
    /// </summary>
    private int indexNumberDiamond = 1;
    public Text distanceTableText;
    public Text killTableText;
    public Text scoreTableText;
    public Text coinTableText;
    /// <summary>
    /// Diamonds picked up but not yet banked. InstantReview and GameOverReview each add it to
    /// CoinDiamond and then zero it, so the same diamonds are never banked twice.
    /// </summary>
    public int diamondCount;
    /// <summary>
    /// Running total of the diamonds banked by InstantReview this run; this is the amount the 2x
    /// diamond video grants again. Diamonds banked only by GameOverReview are not counted here.
    /// </summary>
    private int saveDia;
    public Text coinTextPanelHome;
    public Text diamondTextPanelHome;
    /// <summary>
    /// Shows the stored diamond balance on the revival screen, kept in step by SetCoinDiamond and
    /// InstantReview.
    /// </summary>
    public Text diamondRelText;
    /// <summary>
    /// Holds the current paid-revival price as plain text; RevivalPlayer parses it back into an
    /// integer.
    /// </summary>
    public Text numberDiamondRevivalText;
    /// <summary>
    /// Each heart has a paired parHeart object. Heart turns a heart off and its pair on; nothing in
    /// this class reverses that swap.
    /// </summary>
    public GameObject heart1;
    public GameObject parHeart1;
    public GameObject heart2;
    public GameObject parHeart2;
    public GameObject heart3;
    public GameObject parHeart3;
    public GameObject heart4;
    public GameObject parHeart4;

    /// <summary>
    /// Timer badges for the five consumable items. Each is placed in the first free p slot when
    /// shown and hidden again by RunAgainManager.
    /// </summary>
    public GameObject objtimeItem1;
    public GameObject objtimeItem2;
    public GameObject objtimeItem3;
    public GameObject objtimeItem4;
    public GameObject objtimeItem5;

    /// <summary>
    /// Slot markers for the timer badges; an active marker means its position is taken. SetPoItem
    /// claims the first inactive one and DisPItem frees one chosen by height.
    /// </summary>
    public GameObject p1;
    public GameObject p2;
    public GameObject p3;
    public GameObject p4;
    public GameObject p5;

    /// <summary>
    /// Public one-shot guards for the EnbItem methods. Once set, later calls for that item do
    /// nothing; no method in this class clears them.
    /// </summary>
    public bool isTrasItem1;
    public bool isTrasItem2;
    public bool isTrasItem3;
    public bool isTrasItem4;
    public bool isTrasItem5;

    /// <summary>
    /// For each consumable, bItemNM is the buyable look and bItemN the other look. BuyItemManager
    /// only charges while the M variant is active, and CheckItem only ever switches toward the
    /// non-M look.
    /// </summary>
    public GameObject bItem1M;
    public GameObject bItem1;
    public GameObject bItem2M;
    public GameObject bItem2;
    public GameObject bItem3M;
    public GameObject bItem3;
    public GameObject bItem4M;
    public GameObject bItem4;
    public GameObject bItem5M;
    public GameObject bItem5;
    public Animator animGroundItem4;

    /// <summary>
    /// Home panel animator, driven by the bools Home, Power, Run, RunIntro and Score. The handlers
    /// set the bool for the state they want and clear the ones that compete with it.
    /// </summary>
    public Animator animPanelHome;

    /// <summary>
    /// Paired home and shop toggles. HomeGame and ShopGame set them opposite to each other, and
    /// GameOverReview turns both on.
    /// </summary>
    public GameObject H2;
    public GameObject S2;

    public GameObject purchasePanel;
    public Animator animpurchasePanel;

    /// <summary>
    /// Twelve purchase buttons wired in Start: four coin packs, four diamond packs and four offers,
    /// each forwarding its 1-based index.
    /// </summary>
    public Button btn1Coin;
    public Button btn2Coin;
    public Button btn3Coin;
    public Button btn4Coin;
    public Button btn1Diamond;
    public Button btn2Diamond;
    public Button btn3Diamond;
    public Button btn4Diamond;
    public Button btn1Offer;
    public Button btn2Offer;
    public Button btn3Offer;
    public Button btn4Offer;

    /// <summary>
    /// For each offer, a card and its buy graphic. SetOffer shows one pair and hides the other
    /// three.
    /// </summary>
    public GameObject igBuy1;
    public GameObject igBuy2;
    public GameObject igBuy3;
    public GameObject igBuy4;
    public GameObject obj1Offer;
    public GameObject obj2Offer;
    public GameObject obj3Offer;
    public GameObject obj4Offer;

    /// <summary>
    /// Progress overlays for each kind of purchase. The OnClick handlers show them with pending
    /// text, and the Test callbacks overwrite that text with the result.
    /// </summary>
    public GameObject purchasingCoin;
    public GameObject purchasingDiamond;
    public GameObject purchasingOffer;
    public Text textLoadCoin;
    public Text textLoadDiamond;
    public Text textLoadOffer;

    /// <summary>
    /// Success overlays with their amount labels; the offer overlay uses the two separate coin and
    /// diamond labels.
    /// </summary>
    public GameObject succesCoinIg;
    public GameObject succesDiamondIg;
    public GameObject succesOfferIg;
    public Text succesCoinText;
    public Text succesDiamondText;
    public Text succesCText;
    public Text succesDText;

    /// <summary>
    /// Hidden while the offer panel is open and shown again by ClosePurchase.
    /// </summary>
    public GameObject objClocBuyOffer;

    /// <summary>
    /// Error overlays: the first follows a failed 2x video, the second a failed revival video.
    /// </summary>
    public GameObject objErrorInter;
    public GameObject objErrorRevival;
    public GameObject sucessOrCanRevival;
    public GameObject btnDiaRevival;
    public GameObject btnFreeRevival;
    public GameObject btnVideoFree;
    /// <summary>
    /// Set once a revival video succeeds. After that, CheckVideoRevival no longer offers the
    /// free-video button until RunAgainManager clears the flag.
    /// </summary>
    private bool isOneVideo;
    /// <summary>
    /// Guards the intro start in RunGame so that a repeated call in the same session does nothing;
    /// no method here clears it.
    /// </summary>
    private bool isIntroCpl;
    /// <summary>
    /// True from the start of a normal run until GameOverReview clears it. RunGame does nothing
    /// while it is set, which blocks a second start of the same run.
    /// </summary>
    private bool isRunCircle;

    /// <summary>
    /// Result holder for CheckisMustBuy: true means the stored coins do not cover the next upgrade
    /// step.
    /// </summary>
    private bool isMustBuy;

    /// <summary>
    /// Chest reward panel with its success and cancel states, and the three reward layouts:
    /// diamonds only, coins only, or both.
    /// </summary>
    public GameObject panelChest;
    public GameObject successChest;
    public GameObject CancelChest;
    public GameObject objTypeD;
    public GameObject objTypeC;
    public GameObject objTypeDC;
    public Text type1D;
    public Text type2C;
    public Text type3C;
    public Text type3D;

    /// <summary>
    /// cIg1 and dIg1 are the live 2x buttons and cIg2 and dIg2 their spent looks. The SOCan2
    /// methods only request a video while the 1 variant is active.
    /// </summary>
    public GameObject sOCan2xCoin;
    public GameObject sOCan2xDia;
    public GameObject cIg1;
    public GameObject cIg2;
    public GameObject dIg1;
    public GameObject dIg2;

    /// <summary>
    /// Set when a 2x video is requested and cleared by its success or cancel callback, so repeated
    /// taps cannot request a second video.
    /// </summary>
    private bool isDoubling;

    public GameObject objpanelBuyItem;
    public Animator animPanelBuyItem;

    public GameObject objpanelIntro;
    public Animator animPanelIntro;

    /// <summary>
    /// Camera transform and component. CloseHomeAndIntro tilts to -3 degrees at orthographic size
    /// 11.2, and SetCameraAgain restores 0 degrees and 8.5.
    /// </summary>
    public Transform trasCamera;
    public Camera cameraMain;

    /// <summary>
    /// Shown by GameOverReview on a new high score and hidden again by RunAgainManager.
    /// </summary>
    public GameObject boomScore;
    public Text textHighScore;

    /// <summary>
    /// Rating prompt, opened once by GameOverReview when the death counter reaches 11.
    /// </summary>
    public GameObject panelRate;
    public GameObject objSplash;
    public GameObject objSplashYouGot;

    /// <summary>
    /// Pause UI: the panel, its blur backdrop and the countdown object that ContinueGame swaps in
    /// for the blur.
    /// </summary>
    public GameObject objPanelPause;
    public GameObject objBlurPause;
    public GameObject objCountNumber;
    /// <summary>
    /// No-video overlays, hidden once UnityAds reports a loaded ad. The Check methods never show
    /// them again.
    /// </summary>
    public GameObject noInitChest;
    public GameObject noInitCoin;
    public GameObject noInitDimond;

    /// <summary>
    /// URL passed to Application.OpenURL by OkRate; its value comes from the Inspector.
    /// </summary>
    public string linkADR;

    /// <summary>
    /// Coin balance shown on the chest and buy-item screen, refreshed by CheckCoinChest after each
    /// consumable purchase.
    /// </summary>
    public Text textChest;

    /// <summary>
    /// Unity runs Awake on scene objects before any Start, so Instance is already set when other
    /// components' Start methods reach for it.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Seeds missing PlayerPrefs keys, wires the purchase buttons, and paints the offer and all
    /// five upgrade cards from the stored values.
    /// </summary>
    void Start () {
        // Time.timeScale is global and survives a scene reload, so it is set back to 1 here in
        // case PauseGame left it at 0 or RunGame left it at 1.1.
        Time.timeScale = 1;
        // Hides the chest's no-video overlay if an ad is already loaded when the scene starts.
        CheckVideoChest();
        // Each lambda captures its own literal index, so button N forwards N. The listeners are
        // added in Start and never removed here.
        btn1Coin.onClick.AddListener(() =>
        {
            OnClickBuyCoin(1);
        });
        btn2Coin.onClick.AddListener(() =>
        {
            OnClickBuyCoin(2);
        });
        btn3Coin.onClick.AddListener(() =>
        {
            OnClickBuyCoin(3);
        });
        btn4Coin.onClick.AddListener(() =>
        {
            OnClickBuyCoin(4);
        });
        btn1Diamond.onClick.AddListener(() =>
        {
            OnClickBuyDiamond(1);
        });
        btn2Diamond.onClick.AddListener(() =>
        {
            OnClickBuyDiamond(2);
        });
        btn3Diamond.onClick.AddListener(() =>
        {
            OnClickBuyDiamond(3);
        });
        btn4Diamond.onClick.AddListener(() =>
        {
            OnClickBuyDiamond(4);
        });


        // The offer buttons forward their index the same way; OnClickBuyOffer ignores any index
        // outside 1 to 4.
        btn1Offer.onClick.AddListener(() =>
        {
            OnClickBuyOffer(1);
        });
        btn2Offer.onClick.AddListener(() =>
        {
            OnClickBuyOffer(2);
        });
        btn3Offer.onClick.AddListener(() =>
        {
            OnClickBuyOffer(3);
        });
        btn4Offer.onClick.AddListener(() =>
        {
            OnClickBuyOffer(4);
        });

        // This read happens before the HighScore default is seeded. On a first launch GetInt
        // returns its default 0 for the missing key, so the label still shows 0.
        textHighScore.text = PlayerPrefs.GetInt("HighScore").ToString();
        // RunIntro 0 means the intro has not been completed. RunGame takes the intro path while it
        // is 0, and IntroRunOpenBuyItem sets it to 1.
        if (!PlayerPrefs.HasKey("RunIntro"))
        {
            PlayerPrefs.SetInt("RunIntro", 0);
            PlayerPrefs.Save();
        }

        // Counts finished runs up to 12 for the one-time rating prompt in GameOverReview.
        if (!PlayerPrefs.HasKey("NumberDie"))
        {
            PlayerPrefs.SetInt("NumberDie", 0);
            PlayerPrefs.Save();
        }


        // New players start with 450 coins. That covers any single consumable in BuyItemManager,
        // whose prices top out at 450, but not the first upgrade step at 1000.
        if (!PlayerPrefs.HasKey("CoinAmount"))
        {
            PlayerPrefs.SetInt("CoinAmount", 450);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", 0);
            PlayerPrefs.Save();
        }
        // The starting balance of 8 diamonds pays for three paid revivals in one run at 1, 2 and 4
        // diamonds (7 in total) and leaves 1.
        if (!PlayerPrefs.HasKey("CoinDiamond"))
        {
            PlayerPrefs.SetInt("CoinDiamond", 8);
            PlayerPrefs.Save();
        }

        // Index of the offer to display, 1 to 4, defaulting to the first.
        if (!PlayerPrefs.HasKey("SaveOffer"))
        {
            PlayerPrefs.SetInt("SaveOffer", 1);
            PlayerPrefs.Save();
        }

        // Only the values 1 to 4 call SetOffer. Any other stored value leaves every offer card
        // exactly as the scene built it.
        switch (PlayerPrefs.GetInt("SaveOffer"))
        {
            case 1:
                SetOffer(1);
                break;
            case 2:
                SetOffer(2);
                break;
            case 3:
                SetOffer(3);
                break;
            case 4:
                SetOffer(4);
                break;
            default:
                break;
        }

        // Position in GiveGift's 20-step reward cycle, starting at step 0.
        if (!PlayerPrefs.HasKey("TypeGift"))
        {
            PlayerPrefs.SetInt("TypeGift",0);
            PlayerPrefs.Save();
        }
        // Upgrade level from 0 to 5. The next step costs (level + 1) × 1000 coins, and 5 is the
        // cap.
        if (!PlayerPrefs.HasKey("SpeedLevel"))
        {
            PlayerPrefs.SetInt("SpeedLevel", 0);
            PlayerPrefs.Save();
        }
        // Paints the speed card from the stored level. BuySpeedItem repeats this table after each
        // purchase, and CheckisMustBuy repeats the prices, so a change to prices or durations has
        // to be made in all three places.
        switch (PlayerPrefs.GetInt("SpeedLevel"))
        {
            // Level 0: price 1000, no stars, marker on step 1, duration text 7 going to 8 seconds.
            case 0:
                priceCoinSpeed.text = "1000";

                starPowerSmall1.SetActive(false);
                starPowerSmall2.SetActive(false);
                starPowerSmall3.SetActive(false);
                starPowerSmall4.SetActive(false);
                starPowerSmall5.SetActive(false);

                starPowerBig1.SetActive(false);
                starPowerBig2.SetActive(false);
                starPowerBig3.SetActive(false);
                starPowerBig4.SetActive(false);
                starPowerBig5.SetActive(false);

                starGreen1.SetActive(true);
                starGreen2.SetActive(false);
                starGreen3.SetActive(false);
                starGreen4.SetActive(false);
                starGreen5.SetActive(false);
                second1Speed.text = "7 Sec.";
                second2Speed.text = "-> 8 Sec.";
                second3Speed.text = "Your Nun become \n indestructible and dashes \n forward for 8 seconds";
                break;
            // Level 1: price 2000, the first small and large star lit, marker on step 2, 8 going
            // to 9 seconds.
            case 1:
                priceCoinSpeed.text = "2000";

                starPowerSmall1.SetActive(true);
                starPowerSmall2.SetActive(false);
                starPowerSmall3.SetActive(false);
                starPowerSmall4.SetActive(false);
                starPowerSmall5.SetActive(false);

                starPowerBig1.SetActive(true);
                starPowerBig2.SetActive(false);
                starPowerBig3.SetActive(false);
                starPowerBig4.SetActive(false);
                starPowerBig5.SetActive(false);

                starGreen1.SetActive(false);
                starGreen2.SetActive(true);
                starGreen3.SetActive(false);
                starGreen4.SetActive(false);
                starGreen5.SetActive(false);
                second1Speed.text = "8 Sec.";
                second2Speed.text = "-> 9 Sec.";
                second3Speed.text = "Your Nun become \n indestructible and dashes \n forward for 9 seconds";
                break;
            // Level 2: price 3000, two stars lit, marker on step 3, 9 going to 10 seconds.
            case 2:
                priceCoinSpeed.text = "3000";

                starPowerSmall1.SetActive(true);
                starPowerSmall2.SetActive(true);
                starPowerSmall3.SetActive(false);
                starPowerSmall4.SetActive(false);
                starPowerSmall5.SetActive(false);

                starPowerBig1.SetActive(true);
                starPowerBig2.SetActive(true);
                starPowerBig3.SetActive(false);
                starPowerBig4.SetActive(false);
                starPowerBig5.SetActive(false);

                starGreen1.SetActive(false);
                starGreen2.SetActive(false);
                starGreen3.SetActive(true);
                starGreen4.SetActive(false);
                starGreen5.SetActive(false);
                second1Speed.text = "9 Sec.";
                second2Speed.text = "-> 10 Sec.";
                second3Speed.text = "Your Nun become \n indestructible and dashes \n forward for 10 seconds";
                break;
            // Level 3: price 4000, three stars lit, marker on step 4, 10 going to 11 seconds.
            case 3:
                priceCoinSpeed.text = "4000";

                starPowerSmall1.SetActive(true);
                starPowerSmall2.SetActive(true);
                starPowerSmall3.SetActive(true);
                starPowerSmall4.SetActive(false);
                starPowerSmall5.SetActive(false);

                starPowerBig1.SetActive(true);
                starPowerBig2.SetActive(true);
                starPowerBig3.SetActive(true);
                starPowerBig4.SetActive(false);
                starPowerBig5.SetActive(false);

                starGreen1.SetActive(false);
                starGreen2.SetActive(false);
                starGreen3.SetActive(false);
                starGreen4.SetActive(true);
                starGreen5.SetActive(false);
                second1Speed.text = "10 Sec.";
                second2Speed.text = "-> 11 Sec.";
                second3Speed.text = "Your Nun become \n indestructible and dashes \n forward for 11 seconds";
                break;
            // Level 4: price 5000, four stars lit, marker on step 5, 11 going to 12 seconds.
            case 4:
                priceCoinSpeed.text = "5000";

                starPowerSmall1.SetActive(true);
                starPowerSmall2.SetActive(true);
                starPowerSmall3.SetActive(true);
                starPowerSmall4.SetActive(true);
                starPowerSmall5.SetActive(false);

                starPowerBig1.SetActive(true);
                starPowerBig2.SetActive(true);
                starPowerBig3.SetActive(true);
                starPowerBig4.SetActive(true);
                starPowerBig5.SetActive(false);

                starGreen1.SetActive(false);
                starGreen2.SetActive(false);
                starGreen3.SetActive(false);
                starGreen4.SetActive(false);
                starGreen5.SetActive(true);
                second1Speed.text = "11 Sec.";
                second2Speed.text = "-> 12 Sec.";
                second3Speed.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                break;
            // Level 5 is the cap. The price container is hidden, both duration labels are emptied,
            // and the description keeps the 12-second figure from the last step.
            case 5:
                priceCoinSpeed.text = "MAX";
                priceCoinObj.SetActive(false);
                starPowerSmall1.SetActive(true);
                starPowerSmall2.SetActive(true);
                starPowerSmall3.SetActive(true);
                starPowerSmall4.SetActive(true);
                starPowerSmall5.SetActive(true);

                starPowerBig1.SetActive(true);
                starPowerBig2.SetActive(true);
                starPowerBig3.SetActive(true);
                starPowerBig4.SetActive(true);
                starPowerBig5.SetActive(true);

                starGreen1.SetActive(false);
                starGreen2.SetActive(false);
                starGreen3.SetActive(false);
                starGreen4.SetActive(false);
                starGreen5.SetActive(false);
                second1Speed.text = "";
                second2Speed.text = "";
                second3Speed.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                break;
            // A level outside 0 to 5 leaves the card exactly as the scene built it.
            default:
                break;
        }
        // Same seeding and painting pattern as SpeedLevel, applied to the protect card with
        // identical prices and star rules.
        if (!PlayerPrefs.HasKey("ProtectLevel"))
        {
            PlayerPrefs.SetInt("ProtectLevel", 0);
            PlayerPrefs.Save();
        }
        // Protect table; its case layout matches the speed table case for case.
        switch (PlayerPrefs.GetInt("ProtectLevel"))
        {
            case 0:
                priceCoinProtect.text = "1000";

                starProtectSmall1.SetActive(false);
                starProtectSmall2.SetActive(false);
                starProtectSmall3.SetActive(false);
                starProtectSmall4.SetActive(false);
                starProtectSmall5.SetActive(false);

                starProtectBig1.SetActive(false);
                starProtectBig2.SetActive(false);
                starProtectBig3.SetActive(false);
                starProtectBig4.SetActive(false);
                starProtectBig5.SetActive(false);

                starGreenProtect1.SetActive(true);
                starGreenProtect2.SetActive(false);
                starGreenProtect3.SetActive(false);
                starGreenProtect4.SetActive(false);
                starGreenProtect5.SetActive(false);
                second1Protect.text = "7 Sec.";
                second2Protect.text = "-> 8 Sec.";
                second3Protect.text = "Your Nun become \n indestructible and dashes \n forward for 8 seconds";
                break;
            case 1:
                priceCoinProtect.text = "2000";

                starProtectSmall1.SetActive(true);
                starProtectSmall2.SetActive(false);
                starProtectSmall3.SetActive(false);
                starProtectSmall4.SetActive(false);
                starProtectSmall5.SetActive(false);

                starProtectBig1.SetActive(true);
                starProtectBig2.SetActive(false);
                starProtectBig3.SetActive(false);
                starProtectBig4.SetActive(false);
                starProtectBig5.SetActive(false);

                starGreenProtect1.SetActive(false);
                starGreenProtect2.SetActive(true);
                starGreenProtect3.SetActive(false);
                starGreenProtect4.SetActive(false);
                starGreenProtect5.SetActive(false);
                second1Protect.text = "8 Sec.";
                second2Protect.text = "-> 9 Sec.";
                second3Protect.text = "Your Nun become \n indestructible and dashes \n forward for 9 seconds";
                break;
            case 2:
                priceCoinProtect.text = "3000";

                starProtectSmall1.SetActive(true);
                starProtectSmall2.SetActive(true);
                starProtectSmall3.SetActive(false);
                starProtectSmall4.SetActive(false);
                starProtectSmall5.SetActive(false);

                starProtectBig1.SetActive(true);
                starProtectBig2.SetActive(true);
                starProtectBig3.SetActive(false);
                starProtectBig4.SetActive(false);
                starProtectBig5.SetActive(false);

                starGreenProtect1.SetActive(false);
                starGreenProtect2.SetActive(false);
                starGreenProtect3.SetActive(true);
                starGreenProtect4.SetActive(false);
                starGreenProtect5.SetActive(false);
                second1Protect.text = "9 Sec.";
                second2Protect.text = "-> 10 Sec.";
                second3Protect.text = "Your Nun become \n indestructible and dashes \n forward for 10 seconds";
                break;
            case 3:
                priceCoinProtect.text = "4000";

                starProtectSmall1.SetActive(true);
                starProtectSmall2.SetActive(true);
                starProtectSmall3.SetActive(true);
                starProtectSmall4.SetActive(false);
                starProtectSmall5.SetActive(false);

                starProtectBig1.SetActive(true);
                starProtectBig2.SetActive(true);
                starProtectBig3.SetActive(true);
                starProtectBig4.SetActive(false);
                starProtectBig5.SetActive(false);

                starGreenProtect1.SetActive(false);
                starGreenProtect2.SetActive(false);
                starGreenProtect3.SetActive(false);
                starGreenProtect4.SetActive(true);
                starGreenProtect5.SetActive(false);
                second1Protect.text = "10 Sec.";
                second2Protect.text = "-> 11 Sec.";
                second3Protect.text = "Your Nun become \n indestructible and dashes \n forward for 11 seconds";
                break;
            case 4:
                priceCoinProtect.text = "5000";

                starProtectSmall1.SetActive(true);
                starProtectSmall2.SetActive(true);
                starProtectSmall3.SetActive(true);
                starProtectSmall4.SetActive(true);
                starProtectSmall5.SetActive(false);

                starProtectBig1.SetActive(true);
                starProtectBig2.SetActive(true);
                starProtectBig3.SetActive(true);
                starProtectBig4.SetActive(true);
                starProtectBig5.SetActive(false);

                starGreenProtect1.SetActive(false);
                starGreenProtect2.SetActive(false);
                starGreenProtect3.SetActive(false);
                starGreenProtect4.SetActive(false);
                starGreenProtect5.SetActive(true);
                second1Protect.text = "11 Sec.";
                second2Protect.text = "-> 12 Sec.";
                second3Protect.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                break;
            case 5:
                priceCoinProtect.text = "MAX";
                priceCoinProtectObj.SetActive(false);
                starProtectSmall1.SetActive(true);
                starProtectSmall2.SetActive(true);
                starProtectSmall3.SetActive(true);
                starProtectSmall4.SetActive(true);
                starProtectSmall5.SetActive(true);

                starProtectBig1.SetActive(true);
                starProtectBig2.SetActive(true);
                starProtectBig3.SetActive(true);
                starProtectBig4.SetActive(true);
                starProtectBig5.SetActive(true);

                starGreenProtect1.SetActive(false);
                starGreenProtect2.SetActive(false);
                starGreenProtect3.SetActive(false);
                starGreenProtect4.SetActive(false);
                starGreenProtect5.SetActive(false);
                second1Protect.text = "";
                second2Protect.text = "";
                second3Protect.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                break;
            default:
                break;
        }

        // Same seeding and painting pattern, applied to the earm card.
        if (!PlayerPrefs.HasKey("EarmLevel"))
        {
            PlayerPrefs.SetInt("EarmLevel", 0);
            PlayerPrefs.Save();
        }
        // Earm table; each case lights as many stars as the level and moves the marker to the next
        // step, as on the speed card.
        switch (PlayerPrefs.GetInt("EarmLevel"))
        {
            case 0:
                priceCoinEarm.text = "1000";

                starEarmSmall1.SetActive(false);
                starEarmSmall2.SetActive(false);
                starEarmSmall3.SetActive(false);
                starEarmSmall4.SetActive(false);
                starEarmSmall5.SetActive(false);

                starEarmBig1.SetActive(false);
                starEarmBig2.SetActive(false);
                starEarmBig3.SetActive(false);
                starEarmBig4.SetActive(false);
                starEarmBig5.SetActive(false);

                starGreenEarm1.SetActive(true);
                starGreenEarm2.SetActive(false);
                starGreenEarm3.SetActive(false);
                starGreenEarm4.SetActive(false);
                starGreenEarm5.SetActive(false);
                second1Earm.text = "7 Sec.";
                second2Earm.text = "-> 8 Sec.";
                second3Earm.text = "Your Nun become \n indestructible and dashes \n forward for 8 seconds";
                break;
            case 1:
                priceCoinEarm.text = "2000";

                starEarmSmall1.SetActive(true);
                starEarmSmall2.SetActive(false);
                starEarmSmall3.SetActive(false);
                starEarmSmall4.SetActive(false);
                starEarmSmall5.SetActive(false);

                starEarmBig1.SetActive(true);
                starEarmBig2.SetActive(false);
                starEarmBig3.SetActive(false);
                starEarmBig4.SetActive(false);
                starEarmBig5.SetActive(false);

                starGreenEarm1.SetActive(false);
                starGreenEarm2.SetActive(true);
                starGreenEarm3.SetActive(false);
                starGreenEarm4.SetActive(false);
                starGreenEarm5.SetActive(false);
                second1Earm.text = "8 Sec.";
                second2Earm.text = "-> 9 Sec.";
                second3Earm.text = "Your Nun become \n indestructible and dashes \n forward for 9 seconds";
                break;
            case 2:
                priceCoinEarm.text = "3000";

                starEarmSmall1.SetActive(true);
                starEarmSmall2.SetActive(true);
                starEarmSmall3.SetActive(false);
                starEarmSmall4.SetActive(false);
                starEarmSmall5.SetActive(false);

                starEarmBig1.SetActive(true);
                starEarmBig2.SetActive(true);
                starEarmBig3.SetActive(false);
                starEarmBig4.SetActive(false);
                starEarmBig5.SetActive(false);

                starGreenEarm1.SetActive(false);
                starGreenEarm2.SetActive(false);
                starGreenEarm3.SetActive(true);
                starGreenEarm4.SetActive(false);
                starGreenEarm5.SetActive(false);
                second1Earm.text = "9 Sec.";
                second2Earm.text = "-> 10 Sec.";
                second3Earm.text = "Your Nun become \n indestructible and dashes \n forward for 10 seconds";
                break;
            case 3:
                priceCoinEarm.text = "4000";

                starEarmSmall1.SetActive(true);
                starEarmSmall2.SetActive(true);
                starEarmSmall3.SetActive(true);
                starEarmSmall4.SetActive(false);
                starEarmSmall5.SetActive(false);

                starEarmBig1.SetActive(true);
                starEarmBig2.SetActive(true);
                starEarmBig3.SetActive(true);
                starEarmBig4.SetActive(false);
                starEarmBig5.SetActive(false);

                starGreenEarm1.SetActive(false);
                starGreenEarm2.SetActive(false);
                starGreenEarm3.SetActive(false);
                starGreenEarm4.SetActive(true);
                starGreenEarm5.SetActive(false);
                second1Earm.text = "10 Sec.";
                second2Earm.text = "-> 11 Sec.";
                second3Earm.text = "Your Nun become \n indestructible and dashes \n forward for 11 seconds";
                break;
            case 4:
                priceCoinEarm.text = "5000";

                starEarmSmall1.SetActive(true);
                starEarmSmall2.SetActive(true);
                starEarmSmall3.SetActive(true);
                starEarmSmall4.SetActive(true);
                starEarmSmall5.SetActive(false);

                starEarmBig1.SetActive(true);
                starEarmBig2.SetActive(true);
                starEarmBig3.SetActive(true);
                starEarmBig4.SetActive(true);
                starEarmBig5.SetActive(false);

                starGreenEarm1.SetActive(false);
                starGreenEarm2.SetActive(false);
                starGreenEarm3.SetActive(false);
                starGreenEarm4.SetActive(false);
                starGreenEarm5.SetActive(true);
                second1Earm.text = "11 Sec.";
                second2Earm.text = "-> 12 Sec.";
                second3Earm.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                break;
            case 5:
                priceCoinEarm.text = "MAX";
                priceCoinEarmObj.SetActive(false);
                starEarmSmall1.SetActive(true);
                starEarmSmall2.SetActive(true);
                starEarmSmall3.SetActive(true);
                starEarmSmall4.SetActive(true);
                starEarmSmall5.SetActive(true);

                starEarmBig1.SetActive(true);
                starEarmBig2.SetActive(true);
                starEarmBig3.SetActive(true);
                starEarmBig4.SetActive(true);
                starEarmBig5.SetActive(true);

                starGreenEarm1.SetActive(false);
                starGreenEarm2.SetActive(false);
                starGreenEarm3.SetActive(false);
                starGreenEarm4.SetActive(false);
                starGreenEarm5.SetActive(false);
                second1Earm.text = "";
                second2Earm.text = "";
                second3Earm.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                break;
            default:
                break;
        }

        // Same seeding and painting pattern, applied to the lightning card.
        if (!PlayerPrefs.HasKey("LightLevel"))
        {
            PlayerPrefs.SetInt("LightLevel", 0);
            PlayerPrefs.Save();
        }
        // Lightning table, with the same prices from 1000 to 5000 and MAX at level 5.
        switch (PlayerPrefs.GetInt("LightLevel"))
        {
            case 0:
                priceCoinLight.text = "1000";

                starLightSmall1.SetActive(false);
                starLightSmall2.SetActive(false);
                starLightSmall3.SetActive(false);
                starLightSmall4.SetActive(false);
                starLightSmall5.SetActive(false);

                starLightBig1.SetActive(false);
                starLightBig2.SetActive(false);
                starLightBig3.SetActive(false);
                starLightBig4.SetActive(false);
                starLightBig5.SetActive(false);

                starGreenLight1.SetActive(true);
                starGreenLight2.SetActive(false);
                starGreenLight3.SetActive(false);
                starGreenLight4.SetActive(false);
                starGreenLight5.SetActive(false);
                second1Light.text = "7 Sec.";
                second2Light.text = "-> 8 Sec.";
                second3Light.text = "Your Nun become \n indestructible and dashes \n forward for 8 seconds";
                break;
            case 1:
                priceCoinLight.text = "2000";

                starLightSmall1.SetActive(true);
                starLightSmall2.SetActive(false);
                starLightSmall3.SetActive(false);
                starLightSmall4.SetActive(false);
                starLightSmall5.SetActive(false);

                starLightBig1.SetActive(true);
                starLightBig2.SetActive(false);
                starLightBig3.SetActive(false);
                starLightBig4.SetActive(false);
                starLightBig5.SetActive(false);

                starGreenLight1.SetActive(false);
                starGreenLight2.SetActive(true);
                starGreenLight3.SetActive(false);
                starGreenLight4.SetActive(false);
                starGreenLight5.SetActive(false);
                second1Light.text = "8 Sec.";
                second2Light.text = "-> 9 Sec.";
                second3Light.text = "Your Nun become \n indestructible and dashes \n forward for 9 seconds";
                break;
            case 2:
                priceCoinLight.text = "3000";

                starLightSmall1.SetActive(true);
                starLightSmall2.SetActive(true);
                starLightSmall3.SetActive(false);
                starLightSmall4.SetActive(false);
                starLightSmall5.SetActive(false);

                starLightBig1.SetActive(true);
                starLightBig2.SetActive(true);
                starLightBig3.SetActive(false);
                starLightBig4.SetActive(false);
                starLightBig5.SetActive(false);

                starGreenLight1.SetActive(false);
                starGreenLight2.SetActive(false);
                starGreenLight3.SetActive(true);
                starGreenLight4.SetActive(false);
                starGreenLight5.SetActive(false);
                second1Light.text = "9 Sec.";
                second2Light.text = "-> 10 Sec.";
                second3Light.text = "Your Nun become \n indestructible and dashes \n forward for 10 seconds";
                break;
            case 3:
                priceCoinLight.text = "4000";

                starLightSmall1.SetActive(true);
                starLightSmall2.SetActive(true);
                starLightSmall3.SetActive(true);
                starLightSmall4.SetActive(false);
                starLightSmall5.SetActive(false);

                starLightBig1.SetActive(true);
                starLightBig2.SetActive(true);
                starLightBig3.SetActive(true);
                starLightBig4.SetActive(false);
                starLightBig5.SetActive(false);

                starGreenLight1.SetActive(false);
                starGreenLight2.SetActive(false);
                starGreenLight3.SetActive(false);
                starGreenLight4.SetActive(true);
                starGreenLight5.SetActive(false);
                second1Light.text = "10 Sec.";
                second2Light.text = "-> 11 Sec.";
                second3Light.text = "Your Nun become \n indestructible and dashes \n forward for 11 seconds";
                break;
            case 4:
                priceCoinLight.text = "5000";

                starLightSmall1.SetActive(true);
                starLightSmall2.SetActive(true);
                starLightSmall3.SetActive(true);
                starLightSmall4.SetActive(true);
                starLightSmall5.SetActive(false);

                starLightBig1.SetActive(true);
                starLightBig2.SetActive(true);
                starLightBig3.SetActive(true);
                starLightBig4.SetActive(true);
                starLightBig5.SetActive(false);

                starGreenLight1.SetActive(false);
                starGreenLight2.SetActive(false);
                starGreenLight3.SetActive(false);
                starGreenLight4.SetActive(false);
                starGreenLight5.SetActive(true);
                second1Light.text = "11 Sec.";
                second2Light.text = "-> 12 Sec.";
                second3Light.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                break;
            case 5:
                priceCoinLight.text = "MAX";
                priceCoinLightObj.SetActive(false);
                starLightSmall1.SetActive(true);
                starLightSmall2.SetActive(true);
                starLightSmall3.SetActive(true);
                starLightSmall4.SetActive(true);
                starLightSmall5.SetActive(true);

                starLightBig1.SetActive(true);
                starLightBig2.SetActive(true);
                starLightBig3.SetActive(true);
                starLightBig4.SetActive(true);
                starLightBig5.SetActive(true);

                starGreenLight1.SetActive(false);
                starGreenLight2.SetActive(false);
                starGreenLight3.SetActive(false);
                starGreenLight4.SetActive(false);
                starGreenLight5.SetActive(false);
                second1Light.text = "";
                second2Light.text = "";
                second3Light.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                break;
            default:
                break;
        }

        // Same seeding and painting pattern, applied to the gun card.
        if (!PlayerPrefs.HasKey("GunLevel"))
        {
            PlayerPrefs.SetInt("GunLevel", 0);
            PlayerPrefs.Save();
        }

        // Gun table; level 5 hides priceCoinGunObj the way the other cards hide their price
        // containers.
        switch (PlayerPrefs.GetInt("GunLevel"))
        {
            case 0:
                priceCoinGun.text = "1000";

                starGunSmall1.SetActive(false);
                starGunSmall2.SetActive(false);
                starGunSmall3.SetActive(false);
                starGunSmall4.SetActive(false);
                starGunSmall5.SetActive(false);

                starGunBig1.SetActive(false);
                starGunBig2.SetActive(false);
                starGunBig3.SetActive(false);
                starGunBig4.SetActive(false);
                starGunBig5.SetActive(false);

                starGreenGun1.SetActive(true);
                starGreenGun2.SetActive(false);
                starGreenGun3.SetActive(false);
                starGreenGun4.SetActive(false);
                starGreenGun5.SetActive(false);
                second1Gun.text = "7 Sec.";
                second2Gun.text = "-> 8 Sec.";
                second3Gun.text = "Your Nun become \n indestructible and dashes \n forward for 8 seconds";
                break;
            case 1:
                priceCoinGun.text = "2000";

                starGunSmall1.SetActive(true);
                starGunSmall2.SetActive(false);
                starGunSmall3.SetActive(false);
                starGunSmall4.SetActive(false);
                starGunSmall5.SetActive(false);

                starGunBig1.SetActive(true);
                starGunBig2.SetActive(false);
                starGunBig3.SetActive(false);
                starGunBig4.SetActive(false);
                starGunBig5.SetActive(false);

                starGreenGun1.SetActive(false);
                starGreenGun2.SetActive(true);
                starGreenGun3.SetActive(false);
                starGreenGun4.SetActive(false);
                starGreenGun5.SetActive(false);

                second1Gun.text = "8 Sec.";
                second2Gun.text = "-> 9 Sec.";
                second3Gun.text = "Your Nun become \n indestructible and dashes \n forward for 9 seconds";
                break;
            case 2:
                priceCoinGun.text = "3000";

                starGunSmall1.SetActive(true);
                starGunSmall2.SetActive(true);
                starGunSmall3.SetActive(false);
                starGunSmall4.SetActive(false);
                starGunSmall5.SetActive(false);

                starGunBig1.SetActive(true);
                starGunBig2.SetActive(true);
                starGunBig3.SetActive(false);
                starGunBig4.SetActive(false);
                starGunBig5.SetActive(false);

                starGreenGun1.SetActive(false);
                starGreenGun2.SetActive(false);
                starGreenGun3.SetActive(true);
                starGreenGun4.SetActive(false);
                starGreenGun5.SetActive(false);

                second1Gun.text = "9 Sec.";
                second2Gun.text = "-> 10 Sec.";
                second3Gun.text = "Your Nun become \n indestructible and dashes \n forward for 10 seconds";
                break;
            case 3:
                priceCoinGun.text = "4000";

                starGunSmall1.SetActive(true);
                starGunSmall2.SetActive(true);
                starGunSmall3.SetActive(true);
                starGunSmall4.SetActive(false);
                starGunSmall5.SetActive(false);

                starGunBig1.SetActive(true);
                starGunBig2.SetActive(true);
                starGunBig3.SetActive(true);
                starGunBig4.SetActive(false);
                starGunBig5.SetActive(false);

                starGreenGun1.SetActive(false);
                starGreenGun2.SetActive(false);
                starGreenGun3.SetActive(false);
                starGreenGun4.SetActive(true);
                starGreenGun5.SetActive(false);

                second1Gun.text = "10 Sec.";
                second2Gun.text = "-> 11 Sec.";
                second3Gun.text = "Your Nun become \n indestructible and dashes \n forward for 11 seconds";
                break;
            case 4:
                priceCoinGun.text = "5000";

                starGunSmall1.SetActive(true);
                starGunSmall2.SetActive(true);
                starGunSmall3.SetActive(true);
                starGunSmall4.SetActive(true);
                starGunSmall5.SetActive(false);

                starGunBig1.SetActive(true);
                starGunBig2.SetActive(true);
                starGunBig3.SetActive(true);
                starGunBig4.SetActive(true);
                starGunBig5.SetActive(false);

                starGreenGun1.SetActive(false);
                starGreenGun2.SetActive(false);
                starGreenGun3.SetActive(false);
                starGreenGun4.SetActive(false);
                starGreenGun5.SetActive(true);

                second1Gun.text = "11 Sec.";
                second2Gun.text = "-> 12 Sec.";
                second3Gun.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                break;
            case 5:
                priceCoinGun.text = "MAX";
                priceCoinGunObj.SetActive(false);
                starGunSmall1.SetActive(true);
                starGunSmall2.SetActive(true);
                starGunSmall3.SetActive(true);
                starGunSmall4.SetActive(true);
                starGunSmall5.SetActive(true);

                starGunBig1.SetActive(true);
                starGunBig2.SetActive(true);
                starGunBig3.SetActive(true);
                starGunBig4.SetActive(true);
                starGunBig5.SetActive(true);

                starGreenGun1.SetActive(false);
                starGreenGun2.SetActive(false);
                starGreenGun3.SetActive(false);
                starGreenGun4.SetActive(false);
                starGreenGun5.SetActive(false);

                second1Gun.text = "";
                second2Gun.text = "";
                second3Gun.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                break;
            default:
                break;
        }

        // The home balances are filled last, after every key has been seeded, so a first launch
        // shows 450 coins and 8 diamonds.
        SetCoinDiamond();
    }

    /// <summary>
    /// Reads the balances straight from PlayerPrefs rather than from fields, so it shows any value
    /// written before the call. AddCoin and AddDiamond call it right after saving.
    /// </summary>
    public void SetCoinDiamond()
    {
        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
        diamondTextPanelHome.text = PlayerPrefs.GetInt("CoinDiamond").ToString();
        diamondRelText.text = PlayerPrefs.GetInt("CoinDiamond").ToString();
    }
	/// <summary>
	/// Per-frame HUD upkeep: the coin label and its anchor always, and the distance and score
	/// timers while scoring is on.
	/// </summary>
	void Update () {
        // Refreshed every frame, even while isStopScore is set, so pickups keep showing when
        // scoring is halted.
        coinTextInGamePlay.text = coinCount.ToString();
        // Coin anchor steps run in rising order. When coinCount jumps past several thresholds in
        // one frame, every block passed runs and the last one wins; for example, going from 0 to
        // 150 in one frame sets x to 334 and then 315, ending at 315.
        if (!isCoin1)
        {
            if (coinCount > 10)
            {
                // Only x moves, by 6 to 25 units per digit step, from the baseline 340 down to
                // 245; y stays at -0.4.
                coinLong.localPosition = new Vector3(334,-0.4f,0);
                isCoin1 = true;
            }
        }
        if (!isCoin2)
        {
            if (coinCount > 100)
            {
                coinLong.localPosition = new Vector3(315, -0.4f, 0);
                isCoin2 = true;
            }
        }
        if (!isCoin3)
        {
            if (coinCount > 1000)
            {
                coinLong.localPosition = new Vector3(290, -0.4f, 0);
                isCoin3 = true;
            }
        }
        if (!isCoin4)
        {
            if (coinCount > 10000)
            {
                coinLong.localPosition = new Vector3(270, -0.4f, 0);
                isCoin4 = true;
            }
        }
        if (!isCoin5)
        {
            if (coinCount > 100000)
            {
                coinLong.localPosition = new Vector3(245, -0.4f, 0);
                isCoin5 = true;
            }
        }
     
        // Scoring and distance stop while isStopScore is set. Their timers keep their partial
        // values and carry on from them when it clears.
        if (!isStopScore)
        {
            timeCount += Time.deltaTime;
            timerCountDistance += Time.deltaTime;
            // The strict greater-than check and the reset to 0 drop the overshoot. At 0.02 s per
            // frame the timer passes 1 around the 51st frame, distance rises by 1 and the extra
            // time is discarded, so distance counts slightly fewer seconds than have passed.
            if (timerCountDistance > timerDelayDistance)
            {
                timerCountDistance = 0;
                distance += 1;
            }

            // Same reset pattern as distance, so at most one tick is awarded per frame, even when
            // a long frame spans several delays.
            if (timeCount > timeDelay)
            {
                timeCount = 0;
                // A fixed 58 points per tick, so the score is always a multiple of 58 until
                // RunAgainManager resets it.
                score += 58;
                scoreText.text = score.ToString();

                // Score anchor steps work like the coin ones. The first tick past 100 is the
                // second one (116), which moves the label to x 330; the later thresholds move it
                // to 295, 260, 225, 185 and 155.
                if (!isScore2)
                {
                    if (score > 100)
                    {
                        scoreLong.localPosition = new Vector3(330,-8,0);
                        isScore2 = true;
                    }
                }
                if (!isScore3)
                {
                    if (score > 1000)
                    {
                        scoreLong.localPosition = new Vector3(295, -8, 0);
                        isScore3 = true;
                    }
                }
                if (!isScore4)
                {
                    if (score > 10000)
                    {
                        scoreLong.localPosition = new Vector3(260, -8, 0);
                        isScore4 = true;
                    }
                }
                if (!isScore5)
                {
                    if (score > 100000)
                    {
                        scoreLong.localPosition = new Vector3(225, -8, 0);
                        isScore5 = true;
                    }
                }
                if (!isScore6)
                {
                    if (score > 1000000)
                    {
                        scoreLong.localPosition = new Vector3(185, -8, 0);
                        isScore6 = true;
                    }
                }
                if (!isScore7)
                {
                    if (score > 10000000)
                    {
                        scoreLong.localPosition = new Vector3(155, -8, 0);
                        isScore7 = true;
                    }
                }
            }
        } 
    }

    //Select

    public void SpeedButton()
    {
        // Selects the speed card. Each Select handler turns on one highlight and one detail panel
        // and turns the other four of each off, so exactly one card is visible after any of them
        // runs.
        IgSelect1.SetActive(true);
        IgSelect2.SetActive(false);
        IgSelect3.SetActive(false);
        IgSelect4.SetActive(false);
        IgSelect5.SetActive(false);

        speedPower.SetActive(true);
        protectPower.SetActive(false);
        earmCoinPower.SetActive(false);
        lightningPower.SetActive(false);
        gunPower.SetActive(false);
    }

    public void ProtectButton()
    {
        // Selects the protect card: highlight 2 and protectPower.
        IgSelect1.SetActive(false);
        IgSelect2.SetActive(true);
        IgSelect3.SetActive(false);
        IgSelect4.SetActive(false);
        IgSelect5.SetActive(false);

        speedPower.SetActive(false);
        protectPower.SetActive(true);
        earmCoinPower.SetActive(false);
        lightningPower.SetActive(false);
        gunPower.SetActive(false);
    }

    public void EarmButton()
    {
        // Selects the earm card: highlight 3 and earmCoinPower.
        IgSelect1.SetActive(false);
        IgSelect2.SetActive(false);
        IgSelect3.SetActive(true);
        IgSelect4.SetActive(false);
        IgSelect5.SetActive(false);

        speedPower.SetActive(false);
        protectPower.SetActive(false);
        earmCoinPower.SetActive(true);
        lightningPower.SetActive(false);
        gunPower.SetActive(false);
    }

    public void LightningButton()
    {
        // Selects the lightning card: highlight 4 and lightningPower.
        IgSelect1.SetActive(false);
        IgSelect2.SetActive(false);
        IgSelect3.SetActive(false);
        IgSelect4.SetActive(true);
        IgSelect5.SetActive(false);

        speedPower.SetActive(false);
        protectPower.SetActive(false);
        earmCoinPower.SetActive(false);
        lightningPower.SetActive(true);
        gunPower.SetActive(false);
    }

    public void GunButton()
    {
        // Selects the gun card: highlight 5 and gunPower.
        IgSelect1.SetActive(false);
        IgSelect2.SetActive(false);
        IgSelect3.SetActive(false);
        IgSelect4.SetActive(false);
        IgSelect5.SetActive(true);

        speedPower.SetActive(false);
        protectPower.SetActive(false);
        earmCoinPower.SetActive(false);
        lightningPower.SetActive(false);
        gunPower.SetActive(true);
    }

    //Buy
    public void SplashItem()
    {
        // Turning the splash off before turning it on makes a repeat purchase replay it.
        // SetActive(true) on an object that is already active does not send a fresh OnEnable.
        if (objSplash.activeInHierarchy)
        {
            objSplash.SetActive(false);
        }
        objSplash.SetActive(true);
    }

    public void BuySpeedItem()
    {
        // Buys one speed step when CheckisMustBuy finds the coins sufficient, then repaints the
        // card; otherwise it opens the coin shop.
        if (!CheckisMustBuy("SpeedLevel"))
        {
            // Charges the price for the current level and raises the level by one. For example,
            // level 2 with 3500 coins pays 3000, moves to level 3 and leaves 500. At level 5 no
            // case matches, so nothing is charged and only the repaint runs.
            switch (PlayerPrefs.GetInt("SpeedLevel"))
            {
                case 0:
                    // This check repeats the one in CheckisMustBuy, so the charge happens only
                    // when both agree that the coins suffice.
                    if (PlayerPrefs.GetInt("CoinAmount") >= 1000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("SpeedLevel", 1);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 1000);
                        // Only the home coin label needs refreshing here, since upgrades never
                        // touch the diamond balance.
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }

                    break;
                case 1:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 2000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("SpeedLevel", 2);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 2000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                case 2:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 3000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("SpeedLevel", 3);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 3000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                case 3:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 4000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("SpeedLevel", 4);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 4000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                case 4:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 5000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("SpeedLevel", 5);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 5000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                default:
                    break;
            }
            // Repaints from the stored level using the same table as Start. After a successful
            // step it shows the new next price, or MAX and a hidden price container at level 5.
            switch (PlayerPrefs.GetInt("SpeedLevel"))
            {
                case 0:
                    priceCoinSpeed.text = "1000";

                    starPowerSmall1.SetActive(false);
                    starPowerSmall2.SetActive(false);
                    starPowerSmall3.SetActive(false);
                    starPowerSmall4.SetActive(false);
                    starPowerSmall5.SetActive(false);

                    starPowerBig1.SetActive(false);
                    starPowerBig2.SetActive(false);
                    starPowerBig3.SetActive(false);
                    starPowerBig4.SetActive(false);
                    starPowerBig5.SetActive(false);

                    starGreen1.SetActive(true);
                    starGreen2.SetActive(false);
                    starGreen3.SetActive(false);
                    starGreen4.SetActive(false);
                    starGreen5.SetActive(false);
                    second1Speed.text = "7 Sec.";
                    second2Speed.text = "-> 8 Sec.";
                    second3Speed.text = "Your Nun become \n indestructible and dashes \n forward for 8 seconds";
                    break;
                case 1:
                    priceCoinSpeed.text = "2000";

                    starPowerSmall1.SetActive(true);
                    starPowerSmall2.SetActive(false);
                    starPowerSmall3.SetActive(false);
                    starPowerSmall4.SetActive(false);
                    starPowerSmall5.SetActive(false);

                    starPowerBig1.SetActive(true);
                    starPowerBig2.SetActive(false);
                    starPowerBig3.SetActive(false);
                    starPowerBig4.SetActive(false);
                    starPowerBig5.SetActive(false);

                    starGreen1.SetActive(false);
                    starGreen2.SetActive(true);
                    starGreen3.SetActive(false);
                    starGreen4.SetActive(false);
                    starGreen5.SetActive(false);
                    second1Speed.text = "8 Sec.";
                    second2Speed.text = "-> 9 Sec.";
                    second3Speed.text = "Your Nun become \n indestructible and dashes \n forward for 9 seconds";
                    break;
                case 2:
                    priceCoinSpeed.text = "3000";

                    starPowerSmall1.SetActive(true);
                    starPowerSmall2.SetActive(true);
                    starPowerSmall3.SetActive(false);
                    starPowerSmall4.SetActive(false);
                    starPowerSmall5.SetActive(false);

                    starPowerBig1.SetActive(true);
                    starPowerBig2.SetActive(true);
                    starPowerBig3.SetActive(false);
                    starPowerBig4.SetActive(false);
                    starPowerBig5.SetActive(false);

                    starGreen1.SetActive(false);
                    starGreen2.SetActive(false);
                    starGreen3.SetActive(true);
                    starGreen4.SetActive(false);
                    starGreen5.SetActive(false);
                    second1Speed.text = "9 Sec.";
                    second2Speed.text = "-> 10 Sec.";
                    second3Speed.text = "Your Nun become \n indestructible and dashes \n forward for 10 seconds";
                    break;
                case 3:
                    priceCoinSpeed.text = "4000";

                    starPowerSmall1.SetActive(true);
                    starPowerSmall2.SetActive(true);
                    starPowerSmall3.SetActive(true);
                    starPowerSmall4.SetActive(false);
                    starPowerSmall5.SetActive(false);

                    starPowerBig1.SetActive(true);
                    starPowerBig2.SetActive(true);
                    starPowerBig3.SetActive(true);
                    starPowerBig4.SetActive(false);
                    starPowerBig5.SetActive(false);

                    starGreen1.SetActive(false);
                    starGreen2.SetActive(false);
                    starGreen3.SetActive(false);
                    starGreen4.SetActive(true);
                    starGreen5.SetActive(false);
                    second1Speed.text = "10 Sec.";
                    second2Speed.text = "-> 11 Sec.";
                    second3Speed.text = "Your Nun become \n indestructible and dashes \n forward for 11 seconds";
                    break;
                case 4:
                    priceCoinSpeed.text = "5000";

                    starPowerSmall1.SetActive(true);
                    starPowerSmall2.SetActive(true);
                    starPowerSmall3.SetActive(true);
                    starPowerSmall4.SetActive(true);
                    starPowerSmall5.SetActive(false);

                    starPowerBig1.SetActive(true);
                    starPowerBig2.SetActive(true);
                    starPowerBig3.SetActive(true);
                    starPowerBig4.SetActive(true);
                    starPowerBig5.SetActive(false);

                    starGreen1.SetActive(false);
                    starGreen2.SetActive(false);
                    starGreen3.SetActive(false);
                    starGreen4.SetActive(false);
                    starGreen5.SetActive(true);
                    second1Speed.text = "11 Sec.";
                    second2Speed.text = "-> 12 Sec.";
                    second3Speed.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                    break;
                case 5:
                    priceCoinSpeed.text = "MAX";
                    priceCoinObj.SetActive(false);
                    starPowerSmall1.SetActive(true);
                    starPowerSmall2.SetActive(true);
                    starPowerSmall3.SetActive(true);
                    starPowerSmall4.SetActive(true);
                    starPowerSmall5.SetActive(true);

                    starPowerBig1.SetActive(true);
                    starPowerBig2.SetActive(true);
                    starPowerBig3.SetActive(true);
                    starPowerBig4.SetActive(true);
                    starPowerBig5.SetActive(true);

                    starGreen1.SetActive(false);
                    starGreen2.SetActive(false);
                    starGreen3.SetActive(false);
                    starGreen4.SetActive(false);
                    starGreen5.SetActive(false);
                    second1Speed.text = "";
                    second2Speed.text = "";
                    second3Speed.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                    break;
                default:
                    break;
            }
        }
        else
        {
            // Not enough coins: opens the coin shop through the revival variant, which also stops
            // clockRevival and sets buyed to 2 so that ClosePurchase restarts that clock.
            BuyCoinRevial();
        }
    }
    public void BuyProtectItem()
    {
        // Same flow as BuySpeedItem, applied to ProtectLevel and the protect card.
        if (!CheckisMustBuy("ProtectLevel"))
        {
            // Charges (level + 1) × 1000 coins and raises ProtectLevel by one; level 5 matches no
            // case and is charged nothing.
            switch (PlayerPrefs.GetInt("ProtectLevel"))
            {
                case 0:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 1000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("ProtectLevel", 1);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 1000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }

                    break;
                case 1:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 2000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("ProtectLevel", 2);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 2000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                case 2:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 3000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("ProtectLevel", 3);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 3000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                case 3:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 4000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("ProtectLevel", 4);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 4000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                case 4:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 5000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("ProtectLevel", 5);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 5000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                default:
                    break;
            }
            // Repaints the protect card from the stored level, mirroring its table in Start.
            switch (PlayerPrefs.GetInt("ProtectLevel"))
            {
                case 0:
                    priceCoinProtect.text = "1000";

                    starProtectSmall1.SetActive(false);
                    starProtectSmall2.SetActive(false);
                    starProtectSmall3.SetActive(false);
                    starProtectSmall4.SetActive(false);
                    starProtectSmall5.SetActive(false);

                    starProtectBig1.SetActive(false);
                    starProtectBig2.SetActive(false);
                    starProtectBig3.SetActive(false);
                    starProtectBig4.SetActive(false);
                    starProtectBig5.SetActive(false);

                    starGreenProtect1.SetActive(true);
                    starGreenProtect2.SetActive(false);
                    starGreenProtect3.SetActive(false);
                    starGreenProtect4.SetActive(false);
                    starGreenProtect5.SetActive(false);
                    second1Protect.text = "7 Sec.";
                    second2Protect.text = "-> 8 Sec.";
                    second3Protect.text = "Your Nun become \n indestructible and dashes \n forward for 8 seconds";
                    break;
                case 1:
                    priceCoinProtect.text = "2000";

                    starProtectSmall1.SetActive(true);
                    starProtectSmall2.SetActive(false);
                    starProtectSmall3.SetActive(false);
                    starProtectSmall4.SetActive(false);
                    starProtectSmall5.SetActive(false);

                    starProtectBig1.SetActive(true);
                    starProtectBig2.SetActive(false);
                    starProtectBig3.SetActive(false);
                    starProtectBig4.SetActive(false);
                    starProtectBig5.SetActive(false);

                    starGreenProtect1.SetActive(false);
                    starGreenProtect2.SetActive(true);
                    starGreenProtect3.SetActive(false);
                    starGreenProtect4.SetActive(false);
                    starGreenProtect5.SetActive(false);
                    second1Protect.text = "8 Sec.";
                    second2Protect.text = "-> 9 Sec.";
                    second3Protect.text = "Your Nun become \n indestructible and dashes \n forward for 9 seconds";
                    break;
                case 2:
                    priceCoinProtect.text = "3000";

                    starProtectSmall1.SetActive(true);
                    starProtectSmall2.SetActive(true);
                    starProtectSmall3.SetActive(false);
                    starProtectSmall4.SetActive(false);
                    starProtectSmall5.SetActive(false);

                    starProtectBig1.SetActive(true);
                    starProtectBig2.SetActive(true);
                    starProtectBig3.SetActive(false);
                    starProtectBig4.SetActive(false);
                    starProtectBig5.SetActive(false);

                    starGreenProtect1.SetActive(false);
                    starGreenProtect2.SetActive(false);
                    starGreenProtect3.SetActive(true);
                    starGreenProtect4.SetActive(false);
                    starGreenProtect5.SetActive(false);
                    second1Protect.text = "9 Sec.";
                    second2Protect.text = "-> 10 Sec.";
                    second3Protect.text = "Your Nun become \n indestructible and dashes \n forward for 10 seconds";
                    break;
                case 3:
                    priceCoinProtect.text = "4000";

                    starProtectSmall1.SetActive(true);
                    starProtectSmall2.SetActive(true);
                    starProtectSmall3.SetActive(true);
                    starProtectSmall4.SetActive(false);
                    starProtectSmall5.SetActive(false);

                    starProtectBig1.SetActive(true);
                    starProtectBig2.SetActive(true);
                    starProtectBig3.SetActive(true);
                    starProtectBig4.SetActive(false);
                    starProtectBig5.SetActive(false);

                    starGreenProtect1.SetActive(false);
                    starGreenProtect2.SetActive(false);
                    starGreenProtect3.SetActive(false);
                    starGreenProtect4.SetActive(true);
                    starGreenProtect5.SetActive(false);
                    second1Protect.text = "10 Sec.";
                    second2Protect.text = "-> 11 Sec.";
                    second3Protect.text = "Your Nun become \n indestructible and dashes \n forward for 11 seconds";
                    break;
                case 4:
                    priceCoinProtect.text = "5000";

                    starProtectSmall1.SetActive(true);
                    starProtectSmall2.SetActive(true);
                    starProtectSmall3.SetActive(true);
                    starProtectSmall4.SetActive(true);
                    starProtectSmall5.SetActive(false);

                    starProtectBig1.SetActive(true);
                    starProtectBig2.SetActive(true);
                    starProtectBig3.SetActive(true);
                    starProtectBig4.SetActive(true);
                    starProtectBig5.SetActive(false);

                    starGreenProtect1.SetActive(false);
                    starGreenProtect2.SetActive(false);
                    starGreenProtect3.SetActive(false);
                    starGreenProtect4.SetActive(false);
                    starGreenProtect5.SetActive(true);
                    second1Protect.text = "11 Sec.";
                    second2Protect.text = "-> 12 Sec.";
                    second3Protect.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                    break;
                case 5:
                    priceCoinProtect.text = "MAX";
                    priceCoinProtectObj.SetActive(false);
                    starProtectSmall1.SetActive(true);
                    starProtectSmall2.SetActive(true);
                    starProtectSmall3.SetActive(true);
                    starProtectSmall4.SetActive(true);
                    starProtectSmall5.SetActive(true);

                    starProtectBig1.SetActive(true);
                    starProtectBig2.SetActive(true);
                    starProtectBig3.SetActive(true);
                    starProtectBig4.SetActive(true);
                    starProtectBig5.SetActive(true);

                    starGreenProtect1.SetActive(false);
                    starGreenProtect2.SetActive(false);
                    starGreenProtect3.SetActive(false);
                    starGreenProtect4.SetActive(false);
                    starGreenProtect5.SetActive(false);
                    second1Protect.text = "";
                    second2Protect.text = "";
                    second3Protect.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                    break;
                default:
                    break;
            }
        }
        else
        {
            // Short of coins for the protect step: opens the coin shop in revival mode.
            BuyCoinRevial();
        }
    }
    public void BuyEarmItem()
    {
        // Same flow as BuySpeedItem, applied to EarmLevel and the earm card.
        if (!CheckisMustBuy("EarmLevel"))
        {
            // Charges the step price and raises EarmLevel; for example, level 0 with 1200 coins
            // pays 1000 and leaves 200.
            switch (PlayerPrefs.GetInt("EarmLevel"))
            {
                case 0:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 1000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("EarmLevel", 1);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 1000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }

                    break;
                case 1:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 2000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("EarmLevel", 2);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 2000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                case 2:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 3000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("EarmLevel", 3);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 3000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                case 3:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 4000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("EarmLevel", 4);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 4000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                case 4:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 5000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("EarmLevel", 5);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 5000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                default:
                    break;
            }
            // Repaints the earm card from the stored level, mirroring its table in Start.
            switch (PlayerPrefs.GetInt("EarmLevel"))
            {
                case 0:
                    priceCoinEarm.text = "1000";

                    starEarmSmall1.SetActive(false);
                    starEarmSmall2.SetActive(false);
                    starEarmSmall3.SetActive(false);
                    starEarmSmall4.SetActive(false);
                    starEarmSmall5.SetActive(false);

                    starEarmBig1.SetActive(false);
                    starEarmBig2.SetActive(false);
                    starEarmBig3.SetActive(false);
                    starEarmBig4.SetActive(false);
                    starEarmBig5.SetActive(false);

                    starGreenEarm1.SetActive(true);
                    starGreenEarm2.SetActive(false);
                    starGreenEarm3.SetActive(false);
                    starGreenEarm4.SetActive(false);
                    starGreenEarm5.SetActive(false);
                    second1Earm.text = "7 Sec.";
                    second2Earm.text = "-> 8 Sec.";
                    second3Earm.text = "Your Nun become \n indestructible and dashes \n forward for 8 seconds";
                    break;
                case 1:
                    priceCoinEarm.text = "2000";

                    starEarmSmall1.SetActive(true);
                    starEarmSmall2.SetActive(false);
                    starEarmSmall3.SetActive(false);
                    starEarmSmall4.SetActive(false);
                    starEarmSmall5.SetActive(false);

                    starEarmBig1.SetActive(true);
                    starEarmBig2.SetActive(false);
                    starEarmBig3.SetActive(false);
                    starEarmBig4.SetActive(false);
                    starEarmBig5.SetActive(false);

                    starGreenEarm1.SetActive(false);
                    starGreenEarm2.SetActive(true);
                    starGreenEarm3.SetActive(false);
                    starGreenEarm4.SetActive(false);
                    starGreenEarm5.SetActive(false);
                    second1Earm.text = "8 Sec.";
                    second2Earm.text = "-> 9 Sec.";
                    second3Earm.text = "Your Nun become \n indestructible and dashes \n forward for 9 seconds";
                    break;
                case 2:
                    priceCoinEarm.text = "3000";

                    starEarmSmall1.SetActive(true);
                    starEarmSmall2.SetActive(true);
                    starEarmSmall3.SetActive(false);
                    starEarmSmall4.SetActive(false);
                    starEarmSmall5.SetActive(false);

                    starEarmBig1.SetActive(true);
                    starEarmBig2.SetActive(true);
                    starEarmBig3.SetActive(false);
                    starEarmBig4.SetActive(false);
                    starEarmBig5.SetActive(false);

                    starGreenEarm1.SetActive(false);
                    starGreenEarm2.SetActive(false);
                    starGreenEarm3.SetActive(true);
                    starGreenEarm4.SetActive(false);
                    starGreenEarm5.SetActive(false);
                    second1Earm.text = "9 Sec.";
                    second2Earm.text = "-> 10 Sec.";
                    second3Earm.text = "Your Nun become \n indestructible and dashes \n forward for 10 seconds";
                    break;
                case 3:
                    priceCoinEarm.text = "4000";

                    starEarmSmall1.SetActive(true);
                    starEarmSmall2.SetActive(true);
                    starEarmSmall3.SetActive(true);
                    starEarmSmall4.SetActive(false);
                    starEarmSmall5.SetActive(false);

                    starEarmBig1.SetActive(true);
                    starEarmBig2.SetActive(true);
                    starEarmBig3.SetActive(true);
                    starEarmBig4.SetActive(false);
                    starEarmBig5.SetActive(false);

                    starGreenEarm1.SetActive(false);
                    starGreenEarm2.SetActive(false);
                    starGreenEarm3.SetActive(false);
                    starGreenEarm4.SetActive(true);
                    starGreenEarm5.SetActive(false);
                    second1Earm.text = "10 Sec.";
                    second2Earm.text = "-> 11 Sec.";
                    second3Earm.text = "Your Nun become \n indestructible and dashes \n forward for 11 seconds";
                    break;
                case 4:
                    priceCoinEarm.text = "5000";

                    starEarmSmall1.SetActive(true);
                    starEarmSmall2.SetActive(true);
                    starEarmSmall3.SetActive(true);
                    starEarmSmall4.SetActive(true);
                    starEarmSmall5.SetActive(false);

                    starEarmBig1.SetActive(true);
                    starEarmBig2.SetActive(true);
                    starEarmBig3.SetActive(true);
                    starEarmBig4.SetActive(true);
                    starEarmBig5.SetActive(false);

                    starGreenEarm1.SetActive(false);
                    starGreenEarm2.SetActive(false);
                    starGreenEarm3.SetActive(false);
                    starGreenEarm4.SetActive(false);
                    starGreenEarm5.SetActive(true);
                    second1Earm.text = "11 Sec.";
                    second2Earm.text = "-> 12 Sec.";
                    second3Earm.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                    break;
                case 5:
                    priceCoinEarm.text = "MAX";
                    priceCoinEarmObj.SetActive(false);
                    starEarmSmall1.SetActive(true);
                    starEarmSmall2.SetActive(true);
                    starEarmSmall3.SetActive(true);
                    starEarmSmall4.SetActive(true);
                    starEarmSmall5.SetActive(true);

                    starEarmBig1.SetActive(true);
                    starEarmBig2.SetActive(true);
                    starEarmBig3.SetActive(true);
                    starEarmBig4.SetActive(true);
                    starEarmBig5.SetActive(true);

                    starGreenEarm1.SetActive(false);
                    starGreenEarm2.SetActive(false);
                    starGreenEarm3.SetActive(false);
                    starGreenEarm4.SetActive(false);
                    starGreenEarm5.SetActive(false);
                    second1Earm.text = "";
                    second2Earm.text = "";
                    second3Earm.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                    break;
                default:
                    break;
            }
        }
        else
        {
            // Short of coins for the earm step: opens the coin shop in revival mode.
            BuyCoinRevial();
        }
    }

    public void BuyLightItem()
    {
        // Same flow as BuySpeedItem, applied to LightLevel and the lightning card.
        if (!CheckisMustBuy("LightLevel"))
        {
            // Charges the step price and raises LightLevel; a purchase at level 4 costs 5000 and
            // reaches the cap.
            switch (PlayerPrefs.GetInt("LightLevel"))
            {
                case 0:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 1000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("LightLevel", 1);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 1000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }

                    break;
                case 1:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 2000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("LightLevel", 2);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 2000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                case 2:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 3000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("LightLevel", 3);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 3000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                case 3:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 4000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("LightLevel", 4);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 4000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                case 4:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 5000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("LightLevel", 5);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 5000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                default:
                    break;
            }
            // Repaints the lightning card from the stored level, mirroring its table in Start.
            switch (PlayerPrefs.GetInt("LightLevel"))
            {
                case 0:
                    priceCoinLight.text = "1000";

                    starLightSmall1.SetActive(false);
                    starLightSmall2.SetActive(false);
                    starLightSmall3.SetActive(false);
                    starLightSmall4.SetActive(false);
                    starLightSmall5.SetActive(false);

                    starLightBig1.SetActive(false);
                    starLightBig2.SetActive(false);
                    starLightBig3.SetActive(false);
                    starLightBig4.SetActive(false);
                    starLightBig5.SetActive(false);

                    starGreenLight1.SetActive(true);
                    starGreenLight2.SetActive(false);
                    starGreenLight3.SetActive(false);
                    starGreenLight4.SetActive(false);
                    starGreenLight5.SetActive(false);
                    second1Light.text = "7 Sec.";
                    second2Light.text = "-> 8 Sec.";
                    second3Light.text = "Your Nun become \n indestructible and dashes \n forward for 8 seconds";
                    break;
                case 1:
                    priceCoinLight.text = "2000";

                    starLightSmall1.SetActive(true);
                    starLightSmall2.SetActive(false);
                    starLightSmall3.SetActive(false);
                    starLightSmall4.SetActive(false);
                    starLightSmall5.SetActive(false);

                    starLightBig1.SetActive(true);
                    starLightBig2.SetActive(false);
                    starLightBig3.SetActive(false);
                    starLightBig4.SetActive(false);
                    starLightBig5.SetActive(false);

                    starGreenLight1.SetActive(false);
                    starGreenLight2.SetActive(true);
                    starGreenLight3.SetActive(false);
                    starGreenLight4.SetActive(false);
                    starGreenLight5.SetActive(false);
                    second1Light.text = "8 Sec.";
                    second2Light.text = "-> 9 Sec.";
                    second3Light.text = "Your Nun become \n indestructible and dashes \n forward for 9 seconds";
                    break;
                case 2:
                    priceCoinLight.text = "3000";

                    starLightSmall1.SetActive(true);
                    starLightSmall2.SetActive(true);
                    starLightSmall3.SetActive(false);
                    starLightSmall4.SetActive(false);
                    starLightSmall5.SetActive(false);

                    starLightBig1.SetActive(true);
                    starLightBig2.SetActive(true);
                    starLightBig3.SetActive(false);
                    starLightBig4.SetActive(false);
                    starLightBig5.SetActive(false);

                    starGreenLight1.SetActive(false);
                    starGreenLight2.SetActive(false);
                    starGreenLight3.SetActive(true);
                    starGreenLight4.SetActive(false);
                    starGreenLight5.SetActive(false);
                    second1Light.text = "9 Sec.";
                    second2Light.text = "-> 10 Sec.";
                    second3Light.text = "Your Nun become \n indestructible and dashes \n forward for 10 seconds";
                    break;
                case 3:
                    priceCoinLight.text = "4000";

                    starLightSmall1.SetActive(true);
                    starLightSmall2.SetActive(true);
                    starLightSmall3.SetActive(true);
                    starLightSmall4.SetActive(false);
                    starLightSmall5.SetActive(false);

                    starLightBig1.SetActive(true);
                    starLightBig2.SetActive(true);
                    starLightBig3.SetActive(true);
                    starLightBig4.SetActive(false);
                    starLightBig5.SetActive(false);

                    starGreenLight1.SetActive(false);
                    starGreenLight2.SetActive(false);
                    starGreenLight3.SetActive(false);
                    starGreenLight4.SetActive(true);
                    starGreenLight5.SetActive(false);
                    second1Light.text = "10 Sec.";
                    second2Light.text = "-> 11 Sec.";
                    second3Light.text = "Your Nun become \n indestructible and dashes \n forward for 11 seconds";
                    break;
                case 4:
                    priceCoinLight.text = "5000";

                    starLightSmall1.SetActive(true);
                    starLightSmall2.SetActive(true);
                    starLightSmall3.SetActive(true);
                    starLightSmall4.SetActive(true);
                    starLightSmall5.SetActive(false);

                    starLightBig1.SetActive(true);
                    starLightBig2.SetActive(true);
                    starLightBig3.SetActive(true);
                    starLightBig4.SetActive(true);
                    starLightBig5.SetActive(false);

                    starGreenLight1.SetActive(false);
                    starGreenLight2.SetActive(false);
                    starGreenLight3.SetActive(false);
                    starGreenLight4.SetActive(false);
                    starGreenLight5.SetActive(true);
                    second1Light.text = "11 Sec.";
                    second2Light.text = "-> 12 Sec.";
                    second3Light.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                    break;
                case 5:
                    priceCoinLight.text = "MAX";
                    priceCoinLightObj.SetActive(false);
                    starLightSmall1.SetActive(true);
                    starLightSmall2.SetActive(true);
                    starLightSmall3.SetActive(true);
                    starLightSmall4.SetActive(true);
                    starLightSmall5.SetActive(true);

                    starLightBig1.SetActive(true);
                    starLightBig2.SetActive(true);
                    starLightBig3.SetActive(true);
                    starLightBig4.SetActive(true);
                    starLightBig5.SetActive(true);

                    starGreenLight1.SetActive(false);
                    starGreenLight2.SetActive(false);
                    starGreenLight3.SetActive(false);
                    starGreenLight4.SetActive(false);
                    starGreenLight5.SetActive(false);
                    second1Light.text = "";
                    second2Light.text = "";
                    second3Light.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                    break;
                default:
                    break;
            }
        }
        else
        {
            // Short of coins for the lightning step: opens the coin shop in revival mode.
            BuyCoinRevial();
        }
    }

    /// <summary>
    /// Returns true when the stored coins are below the next step's price for the given level key,
    /// and false when they suffice or the level is already 5. For example, level 4 with 4999 coins
    /// returns true and with 5000 returns false. A level outside 0 to 5 returns true, which sends
    /// the caller to the coin shop.
    /// </summary>
    public bool CheckisMustBuy(string type)
    {
        // Starts as must-buy, so any level that matches no case keeps the true result.
        isMustBuy = true;
        switch (PlayerPrefs.GetInt(type))
        {
            case 0:
                if (PlayerPrefs.GetInt("CoinAmount") >= 1000)
                {
                    isMustBuy = false;
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("CoinAmount") >= 2000)
                {
                    isMustBuy = false;
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("CoinAmount") >= 3000)
                {
                    isMustBuy = false;
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("CoinAmount") >= 4000)
                {
                    isMustBuy = false;
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("CoinAmount") >= 5000)
                {
                    isMustBuy = false;
                }
                break;
            case 5:
                isMustBuy = false;
                break;
            default:
                break;
        }
        return isMustBuy;
    }

    public void BuyGunItem()
    {
        // Same flow as BuySpeedItem, applied to GunLevel and the gun card.
        if (!CheckisMustBuy("GunLevel"))
        {
            // Charges the step price and raises GunLevel; the cost grows by 1000 per level, from
            // 1000 up to 5000.
            switch (PlayerPrefs.GetInt("GunLevel"))
            {
                case 0:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 1000)
                    {
                        SplashItem(); 
                        PlayerPrefs.SetInt("GunLevel", 1);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 1000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }

                    break;
                case 1:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 2000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("GunLevel", 2);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 2000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                case 2:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 3000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("GunLevel", 3);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 3000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                case 3:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 4000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("GunLevel", 4);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 4000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                case 4:
                    if (PlayerPrefs.GetInt("CoinAmount") >= 5000)
                    {
                        SplashItem();
                        PlayerPrefs.SetInt("GunLevel", 5);
                        PlayerPrefs.Save();
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 5000);
                        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
                    }
                    break;
                default:
                    break;
            }
            // Repaints the gun card from the stored level, mirroring its table in Start.
            switch (PlayerPrefs.GetInt("GunLevel"))
            {
                case 0:
                    priceCoinGun.text = "1000";

                    starGunSmall1.SetActive(false);
                    starGunSmall2.SetActive(false);
                    starGunSmall3.SetActive(false);
                    starGunSmall4.SetActive(false);
                    starGunSmall5.SetActive(false);

                    starGunBig1.SetActive(false);
                    starGunBig2.SetActive(false);
                    starGunBig3.SetActive(false);
                    starGunBig4.SetActive(false);
                    starGunBig5.SetActive(false);

                    starGreenGun1.SetActive(true);
                    starGreenGun2.SetActive(false);
                    starGreenGun3.SetActive(false);
                    starGreenGun4.SetActive(false);
                    starGreenGun5.SetActive(false);
                    second1Gun.text = "7 Sec.";
                    second2Gun.text = "-> 8 Sec.";
                    second3Gun.text = "Your Nun become \n indestructible and dashes \n forward for 8 seconds";
                    break;
                case 1:
                    priceCoinGun.text = "2000";

                    starGunSmall1.SetActive(true);
                    starGunSmall2.SetActive(false);
                    starGunSmall3.SetActive(false);
                    starGunSmall4.SetActive(false);
                    starGunSmall5.SetActive(false);

                    starGunBig1.SetActive(true);
                    starGunBig2.SetActive(false);
                    starGunBig3.SetActive(false);
                    starGunBig4.SetActive(false);
                    starGunBig5.SetActive(false);

                    starGreenGun1.SetActive(false);
                    starGreenGun2.SetActive(true);
                    starGreenGun3.SetActive(false);
                    starGreenGun4.SetActive(false);
                    starGreenGun5.SetActive(false);
                    second1Gun.text = "8 Sec.";
                    second2Gun.text = "-> 9 Sec.";
                    second3Gun.text = "Your Nun become \n indestructible and dashes \n forward for 9 seconds";
                    break;
                case 2:
                    priceCoinGun.text = "3000";

                    starGunSmall1.SetActive(true);
                    starGunSmall2.SetActive(true);
                    starGunSmall3.SetActive(false);
                    starGunSmall4.SetActive(false);
                    starGunSmall5.SetActive(false);

                    starGunBig1.SetActive(true);
                    starGunBig2.SetActive(true);
                    starGunBig3.SetActive(false);
                    starGunBig4.SetActive(false);
                    starGunBig5.SetActive(false);

                    starGreenGun1.SetActive(false);
                    starGreenGun2.SetActive(false);
                    starGreenGun3.SetActive(true);
                    starGreenGun4.SetActive(false);
                    starGreenGun5.SetActive(false);
                    second1Gun.text = "9 Sec.";
                    second2Gun.text = "-> 10 Sec.";
                    second3Gun.text = "Your Nun become \n indestructible and dashes \n forward for 10 seconds";
                    break;
                case 3:
                    priceCoinGun.text = "4000";

                    starGunSmall1.SetActive(true);
                    starGunSmall2.SetActive(true);
                    starGunSmall3.SetActive(true);
                    starGunSmall4.SetActive(false);
                    starGunSmall5.SetActive(false);

                    starGunBig1.SetActive(true);
                    starGunBig2.SetActive(true);
                    starGunBig3.SetActive(true);
                    starGunBig4.SetActive(false);
                    starGunBig5.SetActive(false);

                    starGreenGun1.SetActive(false);
                    starGreenGun2.SetActive(false);
                    starGreenGun3.SetActive(false);
                    starGreenGun4.SetActive(true);
                    starGreenGun5.SetActive(false);
                    second1Gun.text = "10 Sec.";
                    second2Gun.text = "-> 11 Sec.";
                    second3Gun.text = "Your Nun become \n indestructible and dashes \n forward for 11 seconds";
                    break;
                case 4:
                    priceCoinGun.text = "5000";

                    starGunSmall1.SetActive(true);
                    starGunSmall2.SetActive(true);
                    starGunSmall3.SetActive(true);
                    starGunSmall4.SetActive(true);
                    starGunSmall5.SetActive(false);

                    starGunBig1.SetActive(true);
                    starGunBig2.SetActive(true);
                    starGunBig3.SetActive(true);
                    starGunBig4.SetActive(true);
                    starGunBig5.SetActive(false);

                    starGreenGun1.SetActive(false);
                    starGreenGun2.SetActive(false);
                    starGreenGun3.SetActive(false);
                    starGreenGun4.SetActive(false);
                    starGreenGun5.SetActive(true);
                    second1Gun.text = "11 Sec.";
                    second2Gun.text = "-> 12 Sec.";
                    second3Gun.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                    break;
                case 5:
                    priceCoinGun.text = "MAX";
                    priceCoinGunObj.SetActive(false);
                    starGunSmall1.SetActive(true);
                    starGunSmall2.SetActive(true);
                    starGunSmall3.SetActive(true);
                    starGunSmall4.SetActive(true);
                    starGunSmall5.SetActive(true);

                    starGunBig1.SetActive(true);
                    starGunBig2.SetActive(true);
                    starGunBig3.SetActive(true);
                    starGunBig4.SetActive(true);
                    starGunBig5.SetActive(true);

                    starGreenGun1.SetActive(false);
                    starGreenGun2.SetActive(false);
                    starGreenGun3.SetActive(false);
                    starGreenGun4.SetActive(false);
                    starGreenGun5.SetActive(false);

                    second1Gun.text = "";
                    second2Gun.text = "";
                    second3Gun.text = "Your Nun become \n indestructible and dashes \n forward for 12 seconds";
                    break;
                default:
                    break;
            }
        }
        else
        {
            isMustBuy = false;
            BuyCoinRevial();
        }
    }

    //BUTTON GAME

    public void HomeGame()
    {
        // Switches the home panel back from shop to home. Power is cleared before Home is set, and
        // H2 and S2 end up opposite to what ShopGame leaves.
        animPanelHome.SetBool("Power", false);
        animPanelHome.SetBool("Home", true);
        H2.SetActive(false);
        S2.SetActive(true);
    }
    public void ShopGame()
    {
        // Opens the shop view: Home is cleared before Power is set, and H2 and S2 are flipped the
        // other way.
        animPanelHome.SetBool("Home", false);
        animPanelHome.SetBool("Power", true);
        H2.SetActive(true);
        S2.SetActive(false);
    }

    public void RunOpenBuyItem()
    {
        // Swaps the home panel for the buy-item panel without touching the animator state.
        objPanelHome.SetActive(false);
        objpanelBuyItem.SetActive(true);
    }

    public void CloseHomeAndIntro()
    {
        // Starts the intro view by tilting the camera and zooming out. Setting isRunAgain at the
        // end means the next RunGame treats the session as already started and resets through
        // RunAgainManager.
        trasCamera.eulerAngles = new Vector3(0, 0, -3);
        cameraMain.orthographicSize =11.2f;
        objPanelHome.SetActive(false);

        // Loads the items for the intro, the same call RunGame makes on a first normal run.
        clockItem.LoadItem();
        isRunAgain = true;
    }

    public void SetCameraAgain()
    {
        // Ends the intro view: the camera angle and size go back to their play values,
        // MapManager.Instance.DisIntro runs, and the run state is reset for the real run.
        trasCamera.eulerAngles = new Vector3(0, 0, 0);
        cameraMain.orthographicSize = 8.5f;
        MapManager.Instance.DisIntro();
        RunAgainManager();
    }

    public void IntroRunOpenBuyItem()
    {
        // Marks the intro as done and saves it, so every later RunGame takes the normal start
        // path. The buy-item and gameplay panels open and the intro panel closes.
        PlayerPrefs.SetInt("RunIntro", 1);
        PlayerPrefs.Save();
        objpanelBuyItem.SetActive(true);
        objPanelGamePlay.SetActive(true);
        objpanelIntro.SetActive(false);
    }

    public void RunAgainIntro()
    {
        // Delegates the intro run itself to the player.
        Player.Instance.RunIntro();
    }

    public void CloseBuyItem()
    {
        // Only fires the closing animation; this method leaves the panel object active.
        animPanelBuyItem.SetTrigger("Close");
    }

    /// <summary>
    /// index 1 is a paid revival using diamonds and index 2 a free one. Any other index does
    /// nothing.
    /// </summary>
    public void RevivalPlayer(int index)
    {
        if (index == 1)
        {
            
            // The price is parsed from the label that InstantReview fills from indexNumberDiamond,
            // so that label has to hold a plain integer when this runs.
            int a =  int.Parse(numberDiamondRevivalText.text);

            if (PlayerPrefs.GetInt("CoinDiamond") >= a)
            {
                PlayerPrefs.SetInt("CoinDiamond", PlayerPrefs.GetInt("CoinDiamond") - a);
                PlayerPrefs.Save();
                diamondTextPanelHome.text = PlayerPrefs.GetInt("CoinDiamond").ToString();
                // The paid price doubles with each use: 1, then 2, then 4 diamonds within one run.
                // With 8 diamonds, three revivals cost 1 + 2 + 4 = 7 and leave 1, and a fourth
                // would need 8.
                indexNumberDiamond = a * 2;
                numberDiamondRevivalText.text = indexNumberDiamond.ToString();
                // Player revival runs only after the diamonds are saved and the labels updated;
                // the revival screen then gives way to the HUD.
                Player.Instance.RivivalPlayer();
                objPanelHome.SetActive(false);
                instantRevival.SetActive(false);
                objPanelGamePlay.SetActive(true);
            }
            else
            {
                // Short of diamonds: opens the diamond shop and pauses the revival countdown until
                // ClosePurchase restarts it.
                BuyDiamondRevial();
            }
        }

        // Free revival: no balance changes and the paid price stays where it is.
        if (index == 2)
        {
            Player.Instance.RivivalPlayer();
            objPanelHome.SetActive(false);
            instantRevival.SetActive(false);
            objPanelGamePlay.SetActive(true);
        }
    }

    public void InstantReview()
    {
        // Shown on death before the results. It banks pending diamonds at once, adds them to
        // saveDia for the 2x video, and displays the current revival price.
        objPanelGamePlay.SetActive(false);
        // The label is computed from the balance before saving plus diamondCount, so it already
        // shows the value the next line stores.
        diamondRelText.text = (PlayerPrefs.GetInt("CoinDiamond") + diamondCount).ToString();
        PlayerPrefs.SetInt("CoinDiamond", PlayerPrefs.GetInt("CoinDiamond") + diamondCount);
        PlayerPrefs.Save();
        saveDia = saveDia + diamondCount;
        // Zeroed so that GameOverReview does not bank the same diamonds again.
        diamondCount = 0;
        numberDiamondRevivalText.text = indexNumberDiamond.ToString();
        // The buy-item overlay is hidden so that only the revival screen is shown over the stopped
        // run.
        IgBuyItem.SetActive(false);
        instantRevival.SetActive(true);
    }

    public void GameOverReview()
    {
        // Closes the run: banks coins and diamonds, updates the high score and results table, sets
        // up the 2x buttons and advances the rating counter. Clearing isRunCircle first lets
        // RunGame start another run.
        isRunCircle = false;
        // Drops the no-video overlays on the results and chest screens if an ad has loaded since
        // the last check.
        CheckVideoCoinDimond();
        CheckVideoChest();
        MusicManager.Instance.SetVolumeBackground(0.3f, false);
        // coinCount is added here but not zeroed, because TestSucess2xCoin grants the same amount
        // again.
        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") + coinCount);
        PlayerPrefs.Save();
        // Diamonds collected after the last InstantReview are banked here and cleared, so they
        // stay out of saveDia.
        PlayerPrefs.SetInt("CoinDiamond", PlayerPrefs.GetInt("CoinDiamond") + diamondCount);
        PlayerPrefs.Save();
        diamondCount = 0;
        coinTextPanelHome.text = PlayerPrefs.GetInt("CoinAmount").ToString();
        // Strictly greater, so matching the record neither saves it nor plays the high-score
        // effect.
        if (score > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", score);
            PlayerPrefs.Save();
            MusicManager.Instance.HightScore();
            boomScore.SetActive(true);
        }
        textHighScore.text = PlayerPrefs.GetInt("HighScore").ToString();

        H2.SetActive(true);
        S2.SetActive(true);
        distanceTableText.text = distance.ToString();
        killTableText.text = killCount.ToString();
        scoreTableText.text = score.ToString();
        coinTableText.text = coinCount.ToString();
        diamondTextPanelHome.text = PlayerPrefs.GetInt("CoinDiamond").ToString();

        // With no coins collected, the coin doubler switches to its spent look so that SOCan2Coin
        // will not request a video.
        if (coinCount == 0)
        {
            cIg1.SetActive(false);
            cIg2.SetActive(true);
        }
        // Diamond doubling depends on saveDia, not diamondCount, so diamonds banked only in this
        // method never arm it.
        if (saveDia == 0)
        {
            dIg1.SetActive(false);
            dIg2.SetActive(true);
        }
        instantRevival.SetActive(false);
        objPanelHome.SetActive(true);
        animPanelHome.SetBool("Score", true);
        // Counts runs until the stored value reaches 12. The prompt opens only when the counter
        // lands on exactly 11: a stored 10 becomes 11 and shows it, a stored 11 becomes 12 and
        // does not, and from 12 on counting stops.
        if (PlayerPrefs.GetInt("NumberDie")< 12)
        {
            PlayerPrefs.SetInt("NumberDie", PlayerPrefs.GetInt("NumberDie") + 1);
            PlayerPrefs.Save();
            if (PlayerPrefs.GetInt("NumberDie") == 11)
            {
                panelRate.SetActive(true);
            }
        }
       
    }

    public void LaterRate()
    {
        // Closes the prompt without touching NumberDie, so it does not come back once the counter
        // has passed 11.
        panelRate.SetActive(false);
    }

    public void OkRate()
    {
        // Closes the prompt and opens the Inspector-supplied address in the platform's handler.
        panelRate.SetActive(false);
        Application.OpenURL(linkADR);
    }


    /// <summary>
    /// Start-button handler with three paths: the first-launch intro, a first normal run that loads
    /// items, and later runs that reset state through RunAgainManager.
    /// </summary>
    public void RunGame()
    {
        // Offers the free revival video for this run if an ad is ready and no revival video has
        // succeeded yet.
        CheckVideoRevival();

        if (PlayerPrefs.GetInt("RunIntro") == 0)
        {
            // Runs once per session; HomeClose fires the RunIntro animation instead of the normal
            // Run one.
            if (!isIntroCpl)
            {
                // Game time runs at 1.1 during play. PauseGame sets it to 0 and YesGame to 1.
                Time.timeScale = 1.1f;
                isIntroCpl = true;
                HomeClose();

                // Hides a splash still showing from a purchase so it does not overlap the run.
                if (objSplash.activeInHierarchy)
                {
                    objSplash.SetActive(false);
                }
            }
        }
        else
        {
                // Ignored while a run is already in progress.
                if (!isRunCircle)
                {
                // First normal run of the session: the fields still hold their initial values, so
                // only the item load is needed before play.
                if (!isRunAgain)
                {
                    Time.timeScale = 1.1f;
                    isRunCircle = true;
                    // Music is raised to 0.6 for play; GameOverReview drops it back to 0.3.
                    MusicManager.Instance.SetVolumeBackground(0.6f, true);
                    animPanelHome.SetBool("Power", false);
                    animPanelHome.SetBool("Home", false);
                    animPanelHome.SetBool("Run", true);

                    objPanelGamePlay.SetActive(true);
                    clockItem.LoadItem();
                    isRunAgain = true;

                    if (objSplash.activeInHierarchy)
                    {
                        objSplash.SetActive(false);
                    }
                }
                else
                {
                    // Later runs: the previous run's counters, anchors and timer badges are
                    // cleared through RunAgainManager before play.
                    Time.timeScale = 1.1f;
                    isRunCircle = true;
                    MusicManager.Instance.SetVolumeBackground(0.6f, true);
                    animPanelHome.SetBool("Power", false);
                    animPanelHome.SetBool("Home", false);
                    animPanelHome.SetBool("Run", true);


                    objPanelGamePlay.SetActive(true);
                    RunAgainManager();


                    if (objSplash.activeInHierarchy)
                    {
                        objSplash.SetActive(false);
                    }
                }
                   
                }
            
        }
    }

    public void EnbIntro()
    {
        objpanelIntro.SetActive(true);
    }

    public void HomeClose()
    {
        // Clears the three other home bools before setting RunIntro, so only the intro
        // transition's condition holds.
        animPanelHome.SetBool("Power", false);
        animPanelHome.SetBool("Home", false);
        animPanelHome.SetBool("Run", false);
        animPanelHome.SetBool("RunIntro", true);
    }

    public void IntroToRun()
    {
        // Only fires the closing animation of the intro panel.
        animPanelIntro.SetTrigger("Close");
    }

    public void RunAgainManager()
    {
        // Clears everything a run accumulates: the revival video flag, the revival price, the
        // counters, the anchor flags and positions, the high-score effect and the timer badges.
        isOneVideo = false;
        indexNumberDiamond = 1;
        killCount = 0;
        distance = 0;
        score = 0;
        scoreText.text = score.ToString();
        coinCount = 0;
        saveDia = 0;
        coinTextInGamePlay.text = coinCount.ToString();

        // Clearing the threshold flags lets Update shift the anchors again as the new run's
        // numbers grow.
        isScore2 = false;
        isScore3 = false;
        isScore4 = false;
        isScore5 = false;
        isScore6 = false;
        isScore7 = false;

        isCoin1 = false;
        isCoin2 = false;
        isCoin3 = false;
        isCoin4 = false;
        isCoin5 = false;

        // Baseline anchor positions for single-digit values; Update shifts left from here.
        coinLong.localPosition = new Vector3(340, -0.4f, 0);
        scoreLong.localPosition = new Vector3(335, -8, 0);
        boomScore.SetActive(false);
        // Timer badges are hidden, but the p slot markers and isTrasItem flags are left as they
        // are.
        objtimeItem1.SetActive(false);
        objtimeItem2.SetActive(false);
        objtimeItem3.SetActive(false);
        objtimeItem4.SetActive(false);
        objtimeItem5.SetActive(false);
        MusicManager.Instance.It3LoopStop();
        MusicManager.Instance.It4LoopStop();
        // Offers the revival video again at the start of each run if an ad is ready; isOneVideo
        // was cleared above for the same reason.
        if (UnityAds.instance.UnityAdsloaded())
        {
            btnVideoFree.SetActive(true);
        }
        Player.Instance.RunAgainPlayer();

    }

    public void Heart(int index, int type)
    {
        // type 1 swaps out the heart at the given index, 1 to 4. type 2 swaps out every heart
        // whose parHeart is not yet active. Any other type or index does nothing.
        if (type == 1)
        {
            if (index == 4 )
            {
                parHeart4.SetActive(true);
                heart4.SetActive(false);
            }

            if (index == 3)
            {
                parHeart3.SetActive(true);
                heart3.SetActive(false);
            }

            if (index == 2)
            {
                parHeart2.SetActive(true);
                heart2.SetActive(false);
            }

            if (index == 1)
            {
                parHeart1.SetActive(true);
                heart1.SetActive(false);
            }
        }
        else if(type == 2)
        {
            // activeInHierarchy is also false when a parent is inactive, so a type 2 call made
            // while the HUD is hidden swaps all four.
            if (!parHeart4.activeInHierarchy)
            {
                parHeart4.SetActive(true);
                heart4.SetActive(false);
            }

            if (!parHeart3.activeInHierarchy)
            {
                parHeart3.SetActive(true);
                heart3.SetActive(false);
            }

            if (!parHeart2.activeInHierarchy)
            {
                parHeart2.SetActive(true);
                heart2.SetActive(false);
            }

            if (!parHeart1.activeInHierarchy)
            {
                parHeart1.SetActive(true);
                heart1.SetActive(false);
            }
        }
    }

    public void EnbItem1()
    {
        // Shows item 1's timer once. Both the public isTrasItem1 flag and the badge's current
        // state must allow it, and the badge is moved into a free slot before it is enabled.
        if (!isTrasItem1)
        {
            if (!objtimeItem1.activeInHierarchy)
            {
                isTrasItem1 = true;
                SetPoItem(objtimeItem1);
                objtimeItem1.SetActive(true);
            }
        }
    }

    public void EnbItem2()
    {
        // Same as EnbItem1, for item 2's timer badge.
        if (!isTrasItem2)
        {
            if (!objtimeItem2.activeInHierarchy)
            {
                isTrasItem2 = true;
                SetPoItem(objtimeItem2);
                objtimeItem2.SetActive(true);
            }
        }
    }

    public void EnbItem3()
    {
        // Same as EnbItem1, for item 3's timer badge.
        if (!isTrasItem3)
        {
            if (!objtimeItem3.activeInHierarchy)
            {
                isTrasItem3 = true;
                SetPoItem(objtimeItem3);
                objtimeItem3.SetActive(true);
            }
        }
    }

    public void EnbItem4()
    {
        // Same as EnbItem1, for item 4's timer badge.
        if (!isTrasItem4)
        {
            if (!objtimeItem4.activeInHierarchy)
            {
                isTrasItem4 = true;
                SetPoItem(objtimeItem4);
                objtimeItem4.SetActive(true);
            }
        }
    }

    public void EnbItem5()
    {
        // Same as EnbItem1, for item 5's timer badge.
        if (!isTrasItem5)
        {
            if (!objtimeItem5.activeInHierarchy)
            {
                isTrasItem5 = true;
                SetPoItem(objtimeItem5);
                objtimeItem5.SetActive(true);
            }
        }
    }

    public void SetPoItem(GameObject obj)
    {
        // Claims the first inactive slot marker in the order p1 to p5 and copies its local
        // position to obj. When all five are active, obj keeps its current position and no slot is
        // claimed.
        if (!p1.activeInHierarchy)
        {
            p1.SetActive(true);
            obj.transform.localPosition = p1.transform.localPosition;
        }
        else if (!p2.activeInHierarchy)
        {
            p2.SetActive(true);
            obj.transform.localPosition = p2.transform.localPosition;
        }
        else if (!p3.activeInHierarchy)
        {
            p3.SetActive(true);
            obj.transform.localPosition = p3.transform.localPosition;
        }
        else if (!p4.activeInHierarchy)
        {
            p4.SetActive(true);
            obj.transform.localPosition = p4.transform.localPosition;
        }
        else if (!p5.activeInHierarchy)
        {
            p5.SetActive(true);
            obj.transform.localPosition = p5.transform.localPosition;
        }
    }

    public void DisPItem(Vector3 point)
    {
        // Frees the slot whose height band contains point.y: above 360 frees p1, above 260 p2,
        // above 160 p3, above 60 p4, and anything else p5. For example, y = 300 frees p2, and y =
        // 60 exactly falls through to p5.
        if (point.y > 360)
        {
            p1.SetActive(false);
        }
        else if (point.y > 260)
        {
            p2.SetActive(false);
        }
        else if (point.y > 160)
        {
            p3.SetActive(false);
        }
        else if (point.y > 60)
        {
            p4.SetActive(false);
        }
        else
        {
            p5.SetActive(false);
        }
    }

    public void SetEnbBuyed()
    {
        // Reports every visible timer badge to Player by its 1-based item index; several can be
        // reported in one call.
        if (objtimeItem1.activeInHierarchy)
        {
            Player.Instance.SetIndexBuyItem(1);
        }
        if (objtimeItem2.activeInHierarchy)
        {
            Player.Instance.SetIndexBuyItem(2);
        }
        if (objtimeItem3.activeInHierarchy)
        {
            Player.Instance.SetIndexBuyItem(3);
        }
        if (objtimeItem4.activeInHierarchy)
        {
            Player.Instance.SetIndexBuyItem(4);
        }
        if (objtimeItem5.activeInHierarchy)
        {
            Player.Instance.SetIndexBuyItem(5);
        }
    }

    public void CheckItem()
    {
        // Switches each consumable to its non-buyable look once the stored coins fall below its
        // price, using the same prices as BuyItemManager: 350 for items 1 and 3, 450 for item 2,
        // 150 for item 4 and 200 for item 5. It never switches back.
        if (PlayerPrefs.GetInt("CoinAmount") < 350)
        {
            bItem1.SetActive(true);
            bItem1M.SetActive(false);
            bItem3.SetActive(true);
            bItem3M.SetActive(false);
        }

        if (PlayerPrefs.GetInt("CoinAmount") < 450)
        {
            bItem2.SetActive(true);
            bItem2M.SetActive(false);
        }

        if (PlayerPrefs.GetInt("CoinAmount") < 150)
        {
            bItem4.SetActive(true);
            bItem4M.SetActive(false);
        }

        if (PlayerPrefs.GetInt("CoinAmount") < 200)
        {
            bItem5.SetActive(true);
            bItem5M.SetActive(false);
        }
    }

    public void BuyItemManager(int index)
    {
        // Buys one consumable when its buyable look is active and the coins cover its price. With
        // 400 coins, buying item 1 leaves 50, and the CheckItem call then flips items 2 to 5 as
        // well, since 50 is below every price. An index outside 1 to 5 does nothing.
        switch (index)
        {
            case 1:
                if (bItem1M.activeInHierarchy)
                {
                    if (PlayerPrefs.GetInt("CoinAmount") >= 350)
                    {
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 350);
                        PlayerPrefs.Save();
                        // Refreshes the chest coin label and the other item buttons before this
                        // one is marked bought.
                        CheckCoinChest();
                        CheckItem();
                        bItem1.SetActive(true);
                        bItem1M.SetActive(false);
                        // Player gets the item index only after the coins are saved.
                        Player.Instance.SetBuyItem(1);
                    }
                }
                break;
            case 2:
                if (bItem2M.activeInHierarchy)
                {
                    // Item 2 is the dearest consumable at 450, exactly the starting coin balance.
                    if (PlayerPrefs.GetInt("CoinAmount") >= 450)
                    {
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 450);
                        PlayerPrefs.Save();
                        CheckCoinChest();
                        CheckItem();
                        bItem2.SetActive(true);
                        bItem2M.SetActive(false);
                        Player.Instance.SetBuyItem(2);
                    }
                }
                break;
            case 3:
                if (bItem3M.activeInHierarchy)
                {
                    if (PlayerPrefs.GetInt("CoinAmount") >= 350)
                    {
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 350);
                        PlayerPrefs.Save();
                        CheckCoinChest();
                        CheckItem();
                        bItem3.SetActive(true);
                        bItem3M.SetActive(false);
                        Player.Instance.SetBuyItem(3);
                    }
                }
                break;
            case 4:
                if (bItem4M.activeInHierarchy)
                {
                    // Item 4 is the cheapest at 150, so it is the last one CheckItem switches off.
                    if (PlayerPrefs.GetInt("CoinAmount") >= 150)
                    {
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 150);
                        PlayerPrefs.Save();
                        CheckCoinChest();
                        CheckItem();
                        bItem4.SetActive(true);
                        bItem4M.SetActive(false);
                        Player.Instance.SetBuyItem(4);
                    }
                }
                break;
            case 5:
                if (bItem5M.activeInHierarchy)
                {
                    if (PlayerPrefs.GetInt("CoinAmount") >= 200)
                    {
                        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") - 200);
                        PlayerPrefs.Save();
                        CheckCoinChest();
                        CheckItem();
                        bItem5.SetActive(true);
                        bItem5M.SetActive(false);
                        Player.Instance.SetBuyItem(5);
                    }
                }
                break;
            default:
                break;
        }
    }

    public void GrItem4()
    {
        // The trigger is sent only while the animator's object is active.
        if (animGroundItem4.gameObject.activeInHierarchy)
        {
            animGroundItem4.SetTrigger("end");
        }
    }

    public void LoadingManager()
    {

        // Returns from loading to the home panel in its home state and checks again whether the
        // chest video is ready.
        objPanelHome.SetActive(true);
        CheckVideoChest();
        animPanelHome.SetBool("Home", true);
    }



    //Buy Mini
    public void BuyCoin()
    {

        // Menu-side coin shop: no clock is touched and buyed stays as it is.
        purchasePanel.SetActive(true);
        animpurchasePanel.SetTrigger("CoinP");
    }

    public void BuyCoinRevial()
    {
        // Revival-side variant of BuyCoin: it also stops the revival countdown and sets buyed to 2
        // so that ClosePurchase restarts it.
        purchasePanel.SetActive(true);
        animpurchasePanel.SetTrigger("CoinP");
        clockRevival.StopClock();
        buyed = 2;
    }

    public  void BuyDiamond()
    {
        // Menu-side diamond shop, opened through the DiamondP trigger.
        purchasePanel.SetActive(true);
        animpurchasePanel.SetTrigger("DiamondP");
    }

    public void BuyDiamondRevial()
    {
        // Revival-side diamond shop, reached from RevivalPlayer when the paid price cannot be met;
        // it pauses the countdown like BuyCoinRevial.
        purchasePanel.SetActive(true);
        animpurchasePanel.SetTrigger("DiamondP");
        clockRevival.StopClock();
        buyed = 2;
    }

    public void BuyOffer()
    {
        // The offer clock object is hidden while the offer panel is open; ClosePurchase shows it
        // again.
        objClocBuyOffer.SetActive(false);
        purchasePanel.SetActive(true);
        animpurchasePanel.SetTrigger("OfferP");
    }

    /// <summary>
    /// 1 for a shop opened from the menus and 2 for one opened from the revival flow; ClosePurchase
    /// acts on it and returns it to 1.
    /// </summary>
    private int buyed = 1;
    public void ClosePurchase()
    {
        // Both paths fire the End trigger and show the offer clock again. Only the revival path
        // restarts clockRevival, so a menu-side close never restarts a countdown.
        if (buyed == 1)
        {
            objClocBuyOffer.SetActive(true);
            animpurchasePanel.SetTrigger("End");
        }
        else if (buyed == 2)
        {
            objClocBuyOffer.SetActive(true);
            animpurchasePanel.SetTrigger("End");
            clockRevival.RestartClock();
            buyed = 1;
        }
    }

    public void OnClickBuyCoin(int index)
    {
        // Shows the pending overlay and passes the pack index to IapUnity. TestBuyCoinSuccses and
        // TestBuyCoinCancel later overwrite the same label. An index other than 1 to 4 is ignored
        // without showing anything.
        switch (index)
        {
            case 1:
                textLoadCoin.text = "Pending...";
                purchasingCoin.SetActive(true);
                IapUnity.Instance.OnClick_BuyCoin(1);
                break;
            case 2:
                textLoadCoin.text = "Pending...";
                purchasingCoin.SetActive(true);
                IapUnity.Instance.OnClick_BuyCoin(2);
                break;
            case 3:
                textLoadCoin.text = "Pending...";
                purchasingCoin.SetActive(true);
                IapUnity.Instance.OnClick_BuyCoin(3);
                break;
            case 4:
                textLoadCoin.text = "Pending...";
                purchasingCoin.SetActive(true);
                IapUnity.Instance.OnClick_BuyCoin(4);
                break;
        }
    }

    public void OnClickBuyDiamond(int index)
    {
        // Diamond counterpart of OnClickBuyCoin; the pack index goes to IapUnity unchanged.
        switch (index)
        {
            case 1:
                textLoadDiamond.text = "Pending...";
                purchasingDiamond.SetActive(true);
                IapUnity.Instance.OnClick_BuyDiamond(1);
                break;
            case 2:
                textLoadDiamond.text = "Pending...";
                purchasingDiamond.SetActive(true);
                IapUnity.Instance.OnClick_BuyDiamond(2);
                break;
            case 3:
                textLoadDiamond.text = "Pending...";
                purchasingDiamond.SetActive(true);
                IapUnity.Instance.OnClick_BuyDiamond(3);
                break;
            case 4:
                textLoadDiamond.text = "Pending...";
                purchasingDiamond.SetActive(true);
                IapUnity.Instance.OnClick_BuyDiamond(4);
                break;
        }
    }


    public void OnClickBuyOffer(int index)
    {
        // Offer counterpart of OnClickBuyCoin, showing the offer overlay before handing the index
        // to IapUnity.
        switch (index)
        {
            case 1:
                textLoadOffer.text = "Pending...";
                purchasingOffer.SetActive(true);
                IapUnity.Instance.OnClick_BuyOffer(1);
                break;
            case 2:
                textLoadOffer.text = "Pending...";
                purchasingOffer.SetActive(true);
                IapUnity.Instance.OnClick_BuyOffer(2);
                break;
            case 3:
                textLoadOffer.text = "Pending...";
                purchasingOffer.SetActive(true);
                IapUnity.Instance.OnClick_BuyOffer(3);
                break;
            case 4:
                textLoadOffer.text = "Pending...";
                purchasingOffer.SetActive(true);
                IapUnity.Instance.OnClick_BuyOffer(4);
                break;
        }
    }

    public void TestBuyCoinSuccses(int testCoin)
    {
        // Credits the coin pack for the given index: 1 gives 27,000 coins, 2 gives 180,000, 3
        // gives 390,000 and 4 gives 1,000,000. The success text is written out per case, so an
        // amount change has to be made in both places.
        switch (testCoin)
        {
            case 1:
                SpashYouGot();
                textLoadCoin.text = "Purchase Successful";
                AddCoin(27000);
                succesCoinText.text = "27000 COIN";
                succesCoinIg.SetActive(true);
                break;
            case 2:
                SpashYouGot();
                textLoadCoin.text = "Purchase Successful";
                AddCoin(180000);
                succesCoinText.text = "180000 COIN";
                succesCoinIg.SetActive(true);
                break;
            case 3:
                SpashYouGot();
                textLoadCoin.text = "Purchase Successful";
                AddCoin(390000);
                succesCoinText.text = "390000 COIN";
                succesCoinIg.SetActive(true);
                break;
            case 4:
                SpashYouGot();
                textLoadCoin.text = "Purchase Successful";
                AddCoin(1000000);
                succesCoinText.text = "1000000 COIN";
                succesCoinIg.SetActive(true);
                break;
        }
    }

    public void TestBuyCoinCancel()
    {
        // Only the label changes; the pending overlay stays open until ClosePurchasingCoin hides
        // it.
        textLoadCoin.text = "Purchase Cancelled";
    }

    public void TestBuyDiamondSuccses(int testDiamond)
    {
        // Credits the diamond pack for the given index: 25, 145, 400 or 900 diamonds. Any other
        // index credits nothing and shows no success overlay.
        switch (testDiamond)
        {
            case 1:
                SpashYouGot();
                textLoadDiamond.text = "Purchase Successful";
                AddDiamond(25);
                succesDiamondText.text = "25 DIAMOND";
                succesDiamondIg.SetActive(true);
                break;
            case 2:
                SpashYouGot();
                textLoadDiamond.text = "Purchase Successful";
                AddDiamond(145);
                succesDiamondText.text = "145 DIAMOND";
                succesDiamondIg.SetActive(true);
                break;
            case 3:
                SpashYouGot();
                textLoadDiamond.text = "Purchase Successful";
                AddDiamond(400);
                succesDiamondText.text = "400 DIAMOND";
                succesDiamondIg.SetActive(true);
                break;
            case 4:
                SpashYouGot();
                textLoadDiamond.text = "Purchase Successful";
                AddDiamond(900);
                succesDiamondText.text = "900 DIAMOND";
                succesDiamondIg.SetActive(true);
                break;
        }
    }

    public void SpashYouGot()
    {
        // Same off-then-on restart as SplashItem, so each reward replays the splash.
        objSplashYouGot.SetActive(false);
        objSplashYouGot.SetActive(true);
    }
    public void TestBuyDiamondCancel()
    {

        // Only the label changes; the diamond overlay stays open until ClosePurchasingDiamond
        // hides it.
        textLoadDiamond.text = "Purchase Cancelled";
    }

    public void TestBuyOfferSuccses(int testOffer)
    {
        // Each offer grants the amounts of the same-numbered coin and diamond packs together. For
        // example, offer 2 adds 180,000 coins and 145 diamonds, and each Add call saves and
        // refreshes the balances separately.
        switch (testOffer)
        {
            case 1:
                SpashYouGot();
                textLoadDiamond.text = "Purchase Successful";
                AddCoin(27000);
                AddDiamond(25);


                textLoadOffer.text = "Purchase Successful";
                succesCText.text = "27000 COIN";
                succesDText.text = "25 DIAMOND";
                succesOfferIg.SetActive(true);
                break;
            case 2:
                SpashYouGot();
                textLoadDiamond.text = "Purchase Successful";
                AddCoin(180000);
                AddDiamond(145);
                textLoadOffer.text = "Purchase Successful";
                succesCText.text = "180000 COIN";
                succesDText.text = "145 DIAMOND";
                succesOfferIg.SetActive(true);
                break;
            case 3:
                SpashYouGot();
                textLoadDiamond.text = "Purchase Successful";
                AddCoin(390000);
                AddDiamond(400);
                textLoadOffer.text = "Purchase Successful";
                succesCText.text = "390000 COIN";
                succesDText.text = "400 DIAMOND";
                succesOfferIg.SetActive(true);
                break;
            case 4:
                SpashYouGot();
                textLoadDiamond.text = "Purchase Successful";
                AddCoin(1000000);
                AddDiamond(900);
                textLoadOffer.text = "Purchase Successful";
                succesCText.text = "1000000 COIN";
                succesDText.text = "900 DIAMOND";
                succesOfferIg.SetActive(true);
                break;
        }
    }

    public void TestBuyOfferCancel()
    {
        // Only the offer label changes; nothing is credited.
        textLoadOffer.text = "Purchase Cancelled";
    }

    public void AddCoin(int index)
    {
        // Adds to the stored balance, saves, and refreshes both home balances and the revival
        // label. A negative argument subtracts in the same way.
        PlayerPrefs.SetInt("CoinAmount", PlayerPrefs.GetInt("CoinAmount") + index);
        PlayerPrefs.Save();
        SetCoinDiamond();
    }

    public void AddDiamond(int index)
    {
        // Diamond counterpart of AddCoin, used by packs, offers, chest gifts and the 2x diamond
        // video.
        PlayerPrefs.SetInt("CoinDiamond", PlayerPrefs.GetInt("CoinDiamond") + index);
        PlayerPrefs.Save();
        SetCoinDiamond();
    }

    public void CloseSuccessCoin()
    {
        succesCoinIg.SetActive(false);
    }

    public void CloseSuccessDiamond()
    {
        succesDiamondIg.SetActive(false);
    }

    public void CloseSuccessOffer()
    {
        succesOfferIg.SetActive(false);
    }

    public void ClosePurchasingCoin()
    {
        purchasingCoin.SetActive(false);
    }

    public void ClosePurchasingDiamond()
    {
        purchasingDiamond.SetActive(false);
    }

    public void ClosePurchasingOffer()
    {
        purchasingOffer.SetActive(false);
    }

    public void SetOffer(int index)
    {
        // Hides all four cards and buy graphics, then shows the pair for the given index; an index
        // outside 1 to 4 leaves them all hidden.
        obj1Offer.SetActive(false);
        obj2Offer.SetActive(false);
        obj3Offer.SetActive(false);
        obj4Offer.SetActive(false);

        igBuy1.SetActive(false);
        igBuy2.SetActive(false);
        igBuy3.SetActive(false);
        igBuy4.SetActive(false);

        switch (index)
        {
            case 1:
                obj1Offer.SetActive(true);
                igBuy1.SetActive(true);
                break;
            case 2:
                obj2Offer.SetActive(true);
                igBuy2.SetActive(true);
                break;
            case 3:
                obj3Offer.SetActive(true);
                igBuy3.SetActive(true);
                break;
            case 4:
                obj4Offer.SetActive(true);
                igBuy4.SetActive(true);
                break;
            default:
                break;
        }
    }
    public void EnbObjErrorInter()
    {
        // Shown when a 2x video is cancelled; DisObjErrorInter closes it.
        objErrorInter.SetActive(true);
    }
    public void DisObjErrorInter()
    {
        objErrorInter.SetActive(false);
    }

    //Reavial
    public void RevivalVideo()
    {
        // Pauses the revival countdown while the video plays. 4 is the ad kind this class uses for
        // revival; 2 and 3 are used for the coin and diamond doublers.
        clockRevival.StopClock();
        UnityAds.instance.ShowUnityADS(4);
    }

    public void SuccessVideoRevival()
    {
        // Marks this run's revival video as used and swaps the diamond and video buttons for the
        // free revival button, then looks again for loaded ads for the other screens.
        isOneVideo = true;
        sucessOrCanRevival.SetActive(false);
        btnDiaRevival.SetActive(false);
        btnVideoFree.SetActive(false);
        btnFreeRevival.SetActive(true);
        CheckVideoCoinDimond();
        CheckVideoChest();
    }
    public void CancelVideoRevival()
    {
        // A cancelled video shows the revival error. The countdown stays stopped until
        // DisRevivalError restarts it.
        sucessOrCanRevival.SetActive(false);
        EnbRevivalError();
    }

    public void EnbRevivalError()
    {
        objErrorRevival.SetActive(true);
    }

    public void DisRevivalError()
    {
        // Closing the error restarts the revival countdown that RevivalVideo stopped.
        objErrorRevival.SetActive(false);
        clockRevival.RestartClock();
    }

    public void IntRevivalManager()
    {
        // Puts the revival screen back to its paid button; ResetRevival sets the same two objects
        // in the opposite order.
        btnFreeRevival.SetActive(false);
        btnDiaRevival.SetActive(true);
    }

    private void DGift(string indexD)
    {
        // Only shows the reward text; the caller credits the diamonds.
        objTypeD.SetActive(true);
        type1D.text = indexD + " DIAMOND";
    }

    private void CGift(string indexC)
    {
        // Only shows the reward text; the caller credits the coins.
        objTypeC.SetActive(true);
        type2C.text = indexC + " COIN";
    }

    private void DCGift(string indexC, string indexD)
    {
        // Shows both reward texts in the combined layout; the caller credits both amounts.
        objTypeDC.SetActive(true);
        type3D.text = indexD + " DIAMOND";
        type3C.text= indexC + " COIN";
    }

    public void GiveGift()
    {
        // Chest reward from a fixed 20-step cycle stored in TypeGift. Each call grants the entry
        // for the current step, then moves on and wraps to 0 after step 19.
        SpashYouGot();
        panelChest.SetActive(true);
        successChest.SetActive(true);

        // The two ranges split the table into steps 0 to 9 and 10 to 19. A negative stored value
        // matches no case and grants nothing but still moves up by one.
        if (PlayerPrefs.GetInt("TypeGift") < 10)
        {
            switch (PlayerPrefs.GetInt("TypeGift"))
            {
                case 0:
                    CGift("750");
                    AddCoin(750);
                    break;
                case 1:
                    DCGift("250", "2");
                    AddCoin(250);
                    AddDiamond(2);
                    break;
                case 2:
                    CGift("250");
                    AddCoin(250);
                    break;
                case 3:
                    DGift("1");
                    AddDiamond(1);
                    break;
                case 4:
                    CGift("650");
                    AddCoin(650);
                    break;
                case 5:
                    DGift("2");
                    AddDiamond(2);
                    break;
                case 6:
                    CGift("550");
                    AddCoin(550);
                    break;
                case 7:
                    DCGift("300", "1");
                    AddCoin(300);
                    AddDiamond(1);
                    break;
                case 8:
                    DCGift("200", "2");
                    AddCoin(200);
                    AddDiamond(2);
                    break;
                case 9:
                    CGift("650");
                    AddCoin(650);
                    break;
                default:
                    break;
            }
        }
        else if (PlayerPrefs.GetInt("TypeGift") < 20)
        {
            switch (PlayerPrefs.GetInt("TypeGift"))
            {
                case 10:
                    DGift("2");
                    AddDiamond(2);
                    break;
                case 11:
                    DGift("1");
                    AddDiamond(1);
                    break;
                case 12:
                    CGift("500");
                    AddCoin(500);
                    break;
                case 13:
                    CGift("400");
                    AddCoin(400);
                    break;
                case 14:
                    DCGift("300", "1");
                    AddCoin(300);
                    AddDiamond(1);
                    break;
                case 15:
                    DCGift("750", "1");
                    AddCoin(750);
                    AddDiamond(1);
                    break;
                case 16:
                    DGift("3");
                    AddDiamond(3);
                    break;
                case 17:
                    CGift("800");
                    AddCoin(800);
                    break;
                case 18:
                    CGift("1000");
                    AddCoin(1000);
                    break;
                case 19:
                    DCGift("500", "2");
                    AddCoin(500);
                    AddDiamond(2);
                    break;
                default:
                    break;
            }
        }

        // For example, step 19 grants 500 coins and 2 diamonds, the counter becomes 20 and is
        // reset to 0, so the next chest gives 750 coins.
        PlayerPrefs.SetInt("TypeGift", PlayerPrefs.GetInt("TypeGift") + 1);
        PlayerPrefs.Save();
        if (PlayerPrefs.GetInt("TypeGift") >= 20)
        {
            PlayerPrefs.SetInt("TypeGift", 0);
            PlayerPrefs.Save();

        }
    }

    public void CloseGiftSucess()
    {
        // Clears all three reward layouts, so the next gift shows only its own layout.
        panelChest.SetActive(false);
        successChest.SetActive(false);
        objTypeD.SetActive(false);
        objTypeC.SetActive(false);
        objTypeDC.SetActive(false);
    }

    public void CloseGiftCancel()
    {
        // Closes the chest panel from its cancel state without crediting anything.
        panelChest.SetActive(false);
        CancelChest.SetActive(false);
    }

    public void SOCan2Coin()
    {
        // Requests the coin doubling video only while the live coin button is shown and no
        // doubling request is pending.
        if (cIg1.activeInHierarchy)
        {
            if (!isDoubling)
            {
                UnityAds.instance.ShowUnityADS(2);
                isDoubling = true;
            }
        }
    }

    public void SOCan2Dia()
    {
        // Diamond counterpart of SOCan2Coin, using ad kind 3 and the dIg1 button.
        if (dIg1.activeInHierarchy)
        {
            if (!isDoubling)
            {
                UnityAds.instance.ShowUnityADS(3);
                isDoubling = true;
            }
        }
    }

    public void TestSucess2xCoin()
    {
        // Grants coinCount again on top of what GameOverReview banked, so the run's coins count
        // twice. A 120-coin run banks 120, this adds 120 more, and the table shows 240. The button
        // then switches to its spent look.
        SpashYouGot();
        sOCan2xCoin.SetActive(false);
        panelChest.SetActive(true);
        successChest.SetActive(true);
        CGift(coinCount.ToString());
        AddCoin(coinCount);
        coinTableText.text = (coinCount * 2).ToString();
        isDoubling = false;
        cIg1.SetActive(false);
        cIg2.SetActive(true);
        CheckVideoCoinDimond();
    }

    public void TestCancel2xCoin()
    {
        // Cancelled coin video: shows the error and clears isDoubling so the button can be tried
        // again.
        sOCan2xCoin.SetActive(false);
        EnbObjErrorInter();
        isDoubling = false;
    }

    public void TestSucess2xDia()
    {
        // Grants saveDia again as a diamond gift; the results table is not changed for diamonds
        // here.
        SpashYouGot();
        sOCan2xDia.SetActive(false);
        panelChest.SetActive(true);
        successChest.SetActive(true);
        DGift(saveDia.ToString());
        AddDiamond(saveDia);
        isDoubling = false;
        dIg1.SetActive(false);
        dIg2.SetActive(true);
        CheckVideoCoinDimond();
    }

    public void TestCancel2xDia()
    {
        // Cancelled diamond video: shows the error and clears isDoubling for another try.
        sOCan2xDia.SetActive(false);
        EnbObjErrorInter();
        isDoubling = false;
    }

    public void Set2XIg()
    {
        // Re-arms whichever doubler shows its spent look, so both buttons are live again.
        if (!cIg1.activeInHierarchy)
        {
            cIg1.SetActive(true);
            cIg2.SetActive(false);
        }
        if (!dIg1.activeInHierarchy)
        {
            dIg1.SetActive(true);
            dIg2.SetActive(false);
        }
    }

    public void PauseGame()
    {
        // Does nothing once Player.Instance.isDeath is true; otherwise it shows the pause UI and
        // stops scaled time.
        if (!Player.Instance.isDeath)
        {
            objBlurPause.SetActive(true);
            objCountNumber.SetActive(false);
            objPanelPause.SetActive(true);
            Time.timeScale = 0;
        }
    }

    public void ContinueGame()
    {
        // Swaps the blur for the countdown object and leaves Time.timeScale at 0; this method
        // alone does not resume play.
        objBlurPause.SetActive(false);
        objCountNumber.SetActive(true);
    }

    public void YesGame()
    {
        // Quits the run from pause. Time goes back to 1 first so that scaled-time animations on
        // the results screen run, then the player is stopped and the run is closed through
        // GameOverReview.
        Time.timeScale = 1;
        objPanelPause.SetActive(false);
        objPanelGamePlay.SetActive(false);
        Player.Instance.StopPlayer();
        GameOverReview();
    }

    public void ResetRevival()
    {
        // Resets the revival screen to its paid button for the next death.
        btnDiaRevival.SetActive(true);
        btnFreeRevival.SetActive(false);
    }

    public void CheckVideoChest()
    {
        // Only ever hides the chest overlay; a later failure to load does not bring it back.
        if (UnityAds.instance.UnityAdsloaded())
        {
            noInitChest.SetActive(false);
        }
    }

    public void CheckVideoRevival()
    {
        // Skipped once a revival video has succeeded this run.
        if (!isOneVideo)
        {
            if (UnityAds.instance.UnityAdsloaded())
            {
                btnVideoFree.SetActive(true);
            }
        }
    }

    public void CheckVideoCoinDimond()
    {
        // Hides both doubling overlays together when an ad is ready.
        if (UnityAds.instance.UnityAdsloaded())
        {
            noInitCoin.SetActive(false);
            noInitDimond.SetActive(false);
        }
    }

    public void CheckCoinChest()
    {
        // Mirrors the stored coin balance into the chest label after a consumable purchase.
        textChest.text = PlayerPrefs.GetInt("CoinAmount").ToString();
    }
    #region Pause
    /// <summary>
    /// Pausing on focus loss applies only while this gameplay canvas is active, so menus are left
    /// alone.
    /// </summary>
    public GameObject canvasGamePlay;
    /// <summary>
    /// With no pause-flag parameter, this method reacts in the same way to every call Unity makes
    /// to it, while the gameplay canvas is active.
    /// </summary>
    void OnApplicationPause()
    {
        if (canvasGamePlay.activeInHierarchy)
        {
            PauseGame();
        }
    }
    #endregion
}
