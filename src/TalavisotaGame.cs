/*
 * A side-scrolling air-combat game: one class holds the images, sounds, lists, meters and timers,
 * and it moves between screens by clearing the game and building the next screen from scratch.
 * Begin scales sizes to the real screen and opens the main menu. Each screen fills btns with
 * buttons and menuListPressed with actions at matching indexes, and PhoneSelect runs the action of
 * the touched button. StartGame builds the chosen plane, the scenery, collision handlers,
 * controls, meters and timers; from then on timers spawn and scroll enemies and crates, fire enemy
 * bullets, tilt the plane and play animations. Collision handlers change the meters and lists, and
 * running out of hit points or crashing calls InGameMenu, which saves the score and leaves the
 * round.
 */
using System;
using System.Collections.Generic;
using Jypeli;
using Jypeli.Controls;
using Jypeli.Widgets;

public class TalavisotaGame : PhysicsGame
{
    /// <summary>
    /// Start at 1920 by 1080 so the field initializers below have a size to scale from; Begin
    /// overwrites both with the real screen size, but values already computed from them, such as
    /// fighterMaxVelocity and bulletDistance, keep their 1920-based results until code assigns them
    /// again.
    /// </summary>
    private static double screenx = 1920, screeny = 1080;
    private Vector _size = new Vector(screenx, screeny);


    /// <summary>
    /// Shared by three of the animation arrays below as their first frame.
    /// </summary>
    private readonly static Image empty = Game.LoadImage("empty");              //tyhjä kuva
    private readonly static Image ganim1 = Game.LoadImage("ganim1");              //palavan koneen animaatiokuva
    private readonly static Image ganim2 = Game.LoadImage("ganim2");              //palavan koneen animaatiokuva
    private readonly static Image ganim3 = Game.LoadImage("ganim3");              //palavan koneen animaatiokuva
    private readonly static Image ganim4 = Game.LoadImage("ganim4");              //palavan koneen animaatiokuva
    private readonly static Image ganim5 = Game.LoadImage("ganim5");              //palavan koneen animaatiokuva

    private readonly static Image banim1 = Game.LoadImage("tummaAnim1");              //mustan savun animaatiokuva
    private readonly static Image banim2 = Game.LoadImage("tummaAnim2");              //mustan savun animaatiokuva
    private readonly static Image banim3 = Game.LoadImage("tummaAnim3");              //mustan savun animaatiokuva
    private readonly static Image banim4 = Game.LoadImage("tummaAnim4");              //mustan savun animaatiokuva
    private readonly static Image banim5 = Game.LoadImage("tummaAnim5");              //mustan savun animaatiokuva
    private readonly static Image banim6 = Game.LoadImage("tummaAnim6");              //mustan savun animaatiokuva
    private readonly static Image banim7 = Game.LoadImage("tummaAnim7");              //mustan savun animaatiokuva
    private readonly static Image banim8 = Game.LoadImage("tummaAnim8");              //mustan savun animaatiokuva
    private readonly static Image banim9 = Game.LoadImage("tummaAnim9");              //mustan savun animaatiokuva

    private static Image eanim1 = Game.LoadImage("eanim1");            //lentävän pommin räjähdys animoitu kuva
    private static Image eanim2 = Game.LoadImage("eanim2");            //lentävän pommin räjähdys animoitu kuva
    private static Image eanim3 = Game.LoadImage("eanim3");            //lentävän pommin räjähdys animoitu kuva
    private static Image eanim4 = Game.LoadImage("eanim4");            //lentävän pommin räjähdys animoitu kuva
    private static Image eanim5 = Game.LoadImage("eanim5");            //lentävän pommin räjähdys animoitu kuva
    private static Image eanim6 = Game.LoadImage("eanim6");            //lentävän pommin räjähdys animoitu kuva
    private static Image eanim7 = Game.LoadImage("eanim7");            //lentävän pommin räjähdys animoitu kuva
    private static Image eanim8 = Game.LoadImage("eanim8");            //lentävän pommin räjähdys animoitu kuva
    private static Image eanim9 = Game.LoadImage("eanim9");            //lentävän pommin räjähdys animoitu kuva
    private static Image eanim10 = Game.LoadImage("eanim10");            //lentävän pommin räjähdys animoitu kuva

    private readonly static Image smallExplosion1 = Game.LoadImage("pienirajahdys1");            //pienen räjähdyksen animoitu kuva
    private readonly static Image smallExplosion2 = Game.LoadImage("pienirajahdys2");            //pienen räjähdyksen animoitu kuva
    private readonly static Image smallExplosion3 = Game.LoadImage("pienirajahdys3");            //pienen räjähdyksen animoitu kuva
    private readonly static Image smallExplosion4 = Game.LoadImage("pienirajahdys4");            //pienen räjähdyksen animoitu kuva
    private readonly static Image smallExplosion5 = Game.LoadImage("pienirajahdys5");            //pienen räjähdyksen animoitu kuva
    private readonly static Image smallExplosion6 = Game.LoadImage("pienirajahdys6");            //pienen räjähdyksen animoitu kuva
    private readonly static Image smallExplosion7 = Game.LoadImage("pienirajahdys7");            //pienen räjähdyksen animoitu kuva
    private readonly static Image smallExplosion8 = Game.LoadImage("pienirajahdys8");            //pienen räjähdyksen animoitu kuva
    private readonly static Image smallExplosion9 = Game.LoadImage("pienirajahdys9");            //pienen räjähdyksen animoitu kuva
    private readonly static Image smallExplosion10 = Game.LoadImage("pienirajahdys10");            //pienen räjähdyksen animoitu kuva

    private readonly static Image para1 = Game.LoadImage("para1");            //laskuvarjon animaatiokuvat
    private readonly static Image para2 = Game.LoadImage("para2");            //laskuvarjon animaatiokuvat
    private readonly static Image para3 = Game.LoadImage("para3");            //laskuvarjon animaatiokuvat
    private readonly static Image para4 = Game.LoadImage("para4");            //laskuvarjon animaatiokuvat
    private readonly static Image para5 = Game.LoadImage("para5");            //laskeutuvan laskuvarjon kuva

    private readonly SoundEffect gun = Game.LoadSoundEffect("konari");              //aseen ääni
    private readonly SoundEffect explosion = Game.LoadSoundEffect("explosion");        //räjahdyksen ääni
    private readonly SoundEffect buttonSound = Game.LoadSoundEffect("painallus");      //napin ääni

    private readonly Image camel = Game.LoadImage("camel");                     //ilm. pelihahmokuvat
    private readonly Image zero = Game.LoadImage("zero");
    private readonly Image gothaOwn = Game.LoadImage("gothaOma");
    private readonly Image crate = Game.LoadImage("crate");
    private readonly Image crateHealth = Game.LoadImage("crateHealth");
    private readonly Image crateBomb = Game.LoadImage("crateBomb");
    private readonly Image blackBomb = Game.LoadImage("pommi");
    private readonly Image gotha = Game.LoadImage("gotha");
    private readonly Image hud1 = Game.LoadImage("hud2");
    private readonly Image scene1 = Game.LoadImage("sceneTalvi1920");

    private readonly Image press1 = Game.LoadImage("painike");                    //ilm. nappikuvat
    private readonly Image shoot = Game.LoadImage("ammuPainike");
    private readonly Image dropBomb = Game.LoadImage("pommiPainike");
    private readonly Image controlPlane = Game.LoadImage("ohjausPainike");
    private readonly Image menu1 = Game.LoadImage("menuKuva");
    private readonly Image menuFront = Game.LoadImage("menuEtusivu");
    private readonly Image menu2 = Game.LoadImage("menuPainikepohja");
    private readonly Image gameMenu = Game.LoadImage("peliMenu");
    private readonly Image hangar = Game.LoadImage("hangar");
    private readonly Image directionPress1 = Game.LoadImage("suuntapainike");
    private readonly Image guide = Game.LoadImage("ohjeet");
    private readonly Image topBanner = Game.LoadImage("ylapalkki");
    private readonly Image soundEnabled = Game.LoadImage("soundEnabled");
    private readonly Image soundDisabled = Game.LoadImage("soundDisabled");

    private readonly Image anim1 = Game.LoadImage("anim1");              //koneen savuvanan animaatiokuva
    private readonly Image anim2 = Game.LoadImage("anim2");              //koneen savuvanan animaatiokuva
    private readonly Image anim3 = Game.LoadImage("anim3");              //koneen savuvanan animaatiokuva
    private readonly Image anim4 = Game.LoadImage("anim4");              //koneen savuvanan animaatiokuva
    private readonly Image anim5 = Game.LoadImage("anim5");              //koneen savuvanan animaatiokuva
    private readonly Image anim6 = Game.LoadImage("anim6");              //koneen savuvanan animaatiokuva

    /// <summary>
    /// Static fields initialize in textual order, so these arrays are built after the images above
    /// are loaded; explosionPictures and smallExplosionPictures have 11 frames, smokesPictures 10,
    /// firesPictures 5 and paraPictures 4, while para5 stays out of the loop and is set by
    /// MoveConsum once a crate starts to descend.
    /// </summary>
    private static Image[] explosionPictures = {empty, eanim1, eanim2, eanim3, eanim4, eanim5, eanim6, eanim7, eanim8, eanim9, eanim10};
    private static Image[] firesPictures = {ganim1, ganim2, ganim3, ganim4, ganim5};
    private static Image[] smokesPictures = {empty, banim1, banim2, banim3, banim4, banim5, banim6, banim7, banim8, banim9};
    private static Image[] smallExplosionPictures = {empty, smallExplosion1, smallExplosion2, smallExplosion3, smallExplosion4, smallExplosion5, smallExplosion6, smallExplosion7, smallExplosion8, smallExplosion9, smallExplosion10};
    private static Image[] paraPictures = {para1, para2, para3, para4};
    /// <summary>
    /// movable holds live and falling enemies; consumable holds crates, and parachutes holds each
    /// crate's parachute at the same index as its crate.
    /// </summary>
    private List<PhysicsObject> movable = new List<PhysicsObject>(), consumable = new List<PhysicsObject>(), parachutes = new List<PhysicsObject>();       //listat pelin esineille
    private List<GameObject> movablePic = new List<GameObject>(), btns = new List<GameObject>();
    /// <summary>
    /// points is the high-score list saved to and loaded from pisteet.xml; packFalling holds each
    /// crate's downward speed at the same index as the crate in consumable.
    /// </summary>
    private List<int> points = new List<int>(), packFalling = new List<int>();
    /// <summary>
    /// Debounce for the sound button: Audio only toggles while this timer is not running, and each
    /// Audio call starts it again for one timeout.
    /// </summary>
    private Timer soundToggleDebounce = new Timer(0.5);


    /// <summary>
    /// Seconds between enemy spawns; StartGame resets it to 3 and Difficulty multiplies it by 0.66.
    /// </summary>
    private static double enemyOccurTime = 3;              //vihollisen ilmestys aika
    /// <summary>
    /// Interval of the crate timer; CreateCarePackage replaces it with a random whole number each
    /// time a crate appears.
    /// </summary>
    private static double consumableOccurTime = 7;         //pakkauksen ilmestys aika
    private static double enemyFireRate = 1;               //vihollisten ampumisväli
    /// <summary>
    /// Interval in seconds of the MoveEnemy timer, not a distance; the distance per tick is
    /// movingObjectSpeed.
    /// </summary>
    private static double enemyMovingSpeed = 0.0025;       //vihollisten liikenopeus






    /// <summary>
    /// fighterMaxVelocity is 1920 * 0.26 = 499.2 from the initial width and is not recomputed in
    /// Begin; fighterMaxSpeed and fighterTorque are overwritten by CreatePlane with the chosen
    /// plane's values.
    /// </summary>
    private double destroyPointXenemy,                             //x-koordinaatti, jossa viholliset ja pakkaukset poistetaan
    fighterMaxAngle = 30,                                          //koneen kallistus
    fighterMaxSpeed,                                               //suurin y-nopeus, jolla nousua vielä lisätään
    fighterMaxVelocity = screenx * 0.26,                           //y-nopeus, jonka ylittyessä kone kallistuu täysin
    fighterTorque = 1000;                                          //koneen nostovoima

    /// <summary>
    /// Set when bullets reach zero; while it is true CheckGunCapacity fires nothing, and only
    /// EnableGun clears it.
    /// </summary>
    private bool ammoLow;

    /// <summary>
    /// maxBulletAmount starts as the plane's ammo and follows the live count after each volley;
    /// EnableGun refills to it plus 15, so with 3 bullets left a crate gives 18. maxHp, gunCapacity
    /// and gunDistance are set by CreatePlane.
    /// </summary>
    private int maxBulletAmount = 30,
    maxHp,
    gunCapacity = 5,
    gunDistance = 10;

    /// <summary>
    /// planesIndex picks the plane in the switch statements of ChangePlane and ShowPlane (0, 1, 2
    /// in the order of planes); selectedIndex stores the index last built by ShowPlane, and
    /// Selection copies it back into planesIndex.
    /// </summary>
    public int planesIndex,
    selectedIndex = 1;



    /// <summary>
    /// Begin recomputes all of these except bulletDistance, which CreatePlane sets per plane;
    /// movingObjectSpeed is the negative x step that the timers apply each tick to scenery,
    /// enemies, crates and smoke, for example -1920 * 0.00052 = -0.998.
    /// </summary>
    private double bulletDistance = screenx * 0.060,
    buttonPadding = 30,                                            //nappien välinen etäisyys
    buttonSizeX = screenx * 0.208,                                 //nappien leveys ja korkeus
    buttonSizey = screenx * 0.047,
    movingObjectSpeed = -screenx * 0.00052;                        //liikkuvien esineiden x vektori
    /// <summary>
    /// Text scale used by most menu labels, recomputed in Begin; about 1 on a screen 1280 wide.
    /// </summary>
    private Vector textSize1 = new Vector(screenx * 0.00078, screenx * 0.00078);
    

    /// <summary>
    /// Updated once a second by Landing; while it is true, Drop ignores contact with the ground or
    /// an enemy.
    /// </summary>
    private bool landing;                                          //tosi, kun kone on lähellä maata

    private GameObject hud;                                        //pelin hud
    /// <summary>
    /// Shared label for the plane name: ChangeHangarLabel destroys and replaces it, and CreateOwn
    /// destroys it so that no name stays on screen during play.
    /// </summary>
    private Label planeName = new Label();                         //valitun lennokin nimi


    /// <summary>
    /// Recreated by every ShowPlane call; collision handlers, CheckAngle, Descend and the smoke
    /// trail all read this field, so AddHandlers must run after the current fighter exists.
    /// </summary>
    public PhysicsObject fighter;                                  //pelaajan kone
    public PhysicsObject hangarPlane;                              //hangaarissa näkyvä kone
    /// <summary>
    /// Holds only the most recently created player bullet.
    /// </summary>
    private PhysicsObject bulletOwn;
    private List<GameObject> selectedPlane = new List<GameObject>();                        //valitun lennokin lista
    /// <summary>
    /// The last element is compared with the fighter to space volleys; Del and TargetDown remove
    /// bullets, and Difficulty empties the list.
    /// </summary>
    private List<GameObject> flyingBullets = new List<GameObject>();                        //lentävien luotien lista
    /// <summary>
    /// The last element is compared with the fighter to space bomb drops.
    /// </summary>
    private List<PhysicsObject> fallingBombs = new List<PhysicsObject>();
    /// <summary>
    /// The order of planes matches switch cases 0, 1 and 2; each entry in packages is both a crate
    /// tag and the tag that a handler in AddHandlers listens for.
    /// </summary>
    private List<string> planes = new List<string> { "zero", "camel", "gotha" }, packages = new List<string> { "packHP", "pack", "packBomb" };

    /// <summary>
    /// Entry i runs when PhoneSelect finds a touch on btns[i], so every screen rebuilds this list
    /// in the same order in which it creates its buttons.
    /// </summary>
    private List<Action> menuListPressed = new List<Action>();                          //nappien painalluksiin liitetyt toiminnot

    /// <summary>
    /// Score: +1 for each wreck destroyed on the ground or by a bomb, +1 for a shot-down enemy
    /// leaving at the left edge, and -1 for a flying enemy escaping there.
    /// </summary>
    private IntMeter pCounter;                                     //pelaajan pistelaskuri
    private IntMeter bulletAmount;                                 //pelaajan luotimäärä
    private IntMeter bombAmount;                                   //pelaajan pommimäärä
    /// <summary>
    /// Starts at maxHp; each enemy bullet removes 1, and a crash sets it to 0, which also stops
    /// enemy spawning, crate drops and enemy fire.
    /// </summary>
    private DoubleMeter hitPoint;                                  //pelaajan koneen kestopisteet

    private Surfaces borders;                                      //seinät
    private ProgressBar life;                                      //pelaajan koneen kestopistepalkki
    /// <summary>
    /// Refers only to the newest label made by ChangeLabel, so Remove(ammoInfo) takes away the
    /// latest notice.
    /// </summary>
    private Label ammoInfo;                                        //ammusten tilasta kertova teksti

    /// <summary>
    /// Smoke-trail puffs from AnimationSmoke; MoveSmoke shifts them left and removes each one once
    /// its one-shot animation stops.
    /// </summary>
    private List<PhysicsObject> smokesList = new List<PhysicsObject>();



    /// <summary>
    /// References are kept so Difficulty and ChangeStage can change the enemy spawn interval, and
    /// CreateCarePackage the crate interval, while the timers run.
    /// </summary>
    private Timer enemies,                                         //vihulaisten ilmestysajastin
        carepack;                                                  //pakkausten ilmestysajastin


    /// <summary>
    /// Explosion and black-smoke objects; DeleteEmptyAnimation destroys those whose animation has
    /// stopped.
    /// </summary>
    private List<PhysicsObject> generalAnimations = new List<PhysicsObject>();
    /// <summary>
    /// Points at one of the two lists below; ChangeLanguage compares it by reference to switch
    /// between them.
    /// </summary>
    private List<string> menuTexts = new List<string>();
    /// <summary>
    /// Both lists are read by index, so they must keep the same 21 entries in the same order: 0-4
    /// main menu buttons, 5 hangar confirm, 6 back, 7-9 end-of-round buttons, 11-12 ammo notices,
    /// 13-14 end-of-round reasons, 15-18 high-score headers, 19 the language button and 20 the
    /// score prefix.
    /// </summary>
    private readonly List<string> menuTextsEnglish = new List<string>
    {
        "To fight",
        "To hangar",
        "Hall of Fame",
        "How to fight",
        "Exit",
        "I'll take this!",
        "Back to menu",
        "Back to fight",
        "Main menu",
        "Give up",
        "Beware! Enemy got more units!",
        "Dude, you are running out of ammo!",
        "OUT OF AMMO!",
        "Uh oh, u got bullet \n to your head! \n What you want to do?",
        "U weren't fast enough \n or were too fast? \n What you want to do?",
        "Ranking",
        "Player",
        "Plane used",
        "Enemies destroyed",
        "Suomeksi",
        "Your score was"
    };
    private readonly List<string> menuTextsSuomi = new List<string>
    {
        "Taisteluun",
        "Hangaariin",
        "Hall of Fame",
        "Kuinka taistellaan",
        "Lopeta",
        "Otan tämän!",
        "Takaisin valikkoon",
        "Uusi taistelu",
        "Päävalikko",
        "Luovuta",
        "Huomio! Vihollinen saa apujoukkoja!",
        "Varo! Ammukset ovat loppumassa!",
        "AMMUKSET LOPPUIVAT",
        "Peli päättyi, koska \nkuula kopsahti kalloosi! \nValitse seuraavista:",
        "Peli on ohi, sillä \ntörmäsit päätäpahkaa! \nValitse seuraavista:",
        "Sijoitus",
        "Taistelija",
        "Taistelussa käytetty kone",
        "Tuhotut viholliset",
        "English",
        "Sait pisteiksi"
    };

    /// <summary>
    /// Current image of the sound button; Audio replaces it, and each screen builds its sound
    /// button from it so the icon matches the mute state across screens.
    /// </summary>
    Image toggleSound = Game.LoadImage("soundEnabled");

    /// <summary>
    /// Runs once. The real screen size is read before the sizes derived from it; at 1280 by 720
    /// this gives buttons 266.24 by 59.76, padding 13.32 and fighterTorque 665.6, which CreatePlane
    /// overwrites later. Finnish is the starting language, and then the main menu opens.
    /// </summary>
    public override void Begin()
    {
        IsFullScreen = false;
        screenx = Game.Screen.Width;
        screeny = Game.Screen.Height;
        _size = new Vector(screenx, screeny);
        Level.Size = _size;
        buttonSizeX = screenx * 0.208;
        buttonSizey = screeny * 0.083;
        Screen.Size = _size;
        movingObjectSpeed = -screenx * 0.00052;
        textSize1 = new Vector(screenx * 0.00078, screenx * 0.00078);
        buttonPadding = screeny * 0.0185;
        fighterTorque = screenx * 0.52;
        menuTexts = menuTextsSuomi;
        Selection();
    }
    /// <summary>
    /// Arpoo vihollisen paikan ja koon
    /// </summary>
    private void RandomizeEnemy()       //satunnainen paikka ja koko viholliselle
    {
        // Spawns just past the right edge, up to 0.32 screen widths further out, between 0.1
        // widths above the bottom and 0.07 widths below the top; size 10 on a screen 1920 wide
        // gives an enemy 192 by 57.6.
        CreateEnemy(RandomGen.NextDouble(Level.Right, Level.Right + screenx * 0.32),
            RandomGen.NextDouble(Level.Bottom + screenx * 0.1, Level.Top - screenx * 0.07), RandomGen.NextDouble(9, 11));
    }

    // apuvälineet
    private void RandomizePack()        //luo pakkauksen ja ajastetusti lisää satunnaisia pakkauksia
    {
        // The first crate always carries ammunition; x lies between 0 and 0.052 screen widths
        // right of the level's centre, and y just above the top edge, so it drops into view.
        CreateCarePackage(RandomGen.NextDouble(0, Level.Center.X + screenx * 0.052),
        RandomGen.NextDouble(Level.Top, Level.Top + 20), crate, consumable, "pack");
        // After the first crate, one to three more crates of random types follow, a random delay apart.
        var packRandom = new Timer { Interval = RandomGen.NextDouble(0.5, 1.5) };
        // Captured by the timer closure and reassigned on each timeout from the randomly picked
        // tag.
        Image img = crate;
        packRandom.Timeout += () =>
        {
            var pack = packages[RandomGen.NextInt(0, packages.Count)];
            if (pack.Equals("pack"))
            {
                img = crate;
            }
            if (pack.Equals("packHP"))
            {
                img = crateHealth;
            }
            if (pack.Equals("packBomb"))
            {
                img = crateBomb;
            }
            CreateCarePackage(RandomGen.NextDouble(0, Level.Center.X + screenx * 0.052), RandomGen.NextDouble(Level.Top, Level.Top + 20), img, consumable, pack);
        };
        packRandom.Start(RandomGen.NextInt(1, 4));
    }


    /// <summary>
    /// Builds a round from scratch, and the order matters: CreateOwn makes the fighter and sets the
    /// plane stats, CreateArea makes the hud and borders, AddHandlers needs both, CreateCounters
    /// places labels by the hud and reads maxBulletAmount and maxHp, and CreateTimers comes last
    /// because its callbacks read fighter, hitPoint and the lists.
    /// </summary>
    public void StartGame()
    {
        ClearAll();
        // The static spawn interval survives between rounds, so it is reset here after Difficulty
        // shortened it.
        enemyOccurTime = 3;
        ammoLow = false;
        // The lists may still hold objects from the previous round, so they are emptied before new
        // objects are added.
        movablePic.Clear();
        movable.Clear();
        consumable.Clear();
        btns.Clear();
        fallingBombs.Clear();
        flyingBullets.Clear();
        parachutes.Clear();
        packFalling.Clear();
        CreateOwn(this);
        CreateArea();
        AddHandlers();
        CreateControls();
        MediaPlayer.Play("omakone");
        MediaPlayer.IsRepeating = true;
        CreateCounters();
        CreateTimers();
    }
    /// <summary>
    /// Tekee pelin tason. Asettaa kameran, luo hud:in ja muuttujiin arvot ja lisää ne peliin.
    /// </summary>
    public void CreateArea()
    {
        Camera.ZoomToLevel();

        // The first background tile is also the first entry of movablePic, and AddPic places a
        // second tile against its right edge so that MovePicture can scroll them without end.
        GameObject background = new GameObject(screenx, screeny);
        hud = new GameObject(screenx * 0.266, screenx * 0.066);
        hud.Image = hud1;
        hud.Top = Level.Top - screenx * 0.008;
        hud.Left = Level.Left + screenx * 0.01;
        background.Image = scene1;


        Add(hud, 3);
        Add(background, -2);
        movablePic.Add(background);
        AddPic();

        // The bottom border is raised by 0.0463 screen heights and made static, the right border
        // is moved so its left edge is 50 units inside the level, and the top border lets objects
        // pass; all four are hidden.
        borders = Level.CreateBorders();
        IsMouseVisible = false;
        borders.Right.Left = Level.Right - 50;
        borders.Bottom.Y += screeny * 0.0463;
        borders.Bottom.IsVisible = false;
        borders.Bottom.MakeStatic();
        borders.Right.IsVisible = false;
        borders.Left.IsVisible = false;
        borders.Top.IsVisible = false;
        borders.Top.IgnoresCollisionResponse = true;
        // Gravity acts on bullets, bombs, crates and shot-down enemies; the fighter and live
        // enemies ignore it.
        Gravity = new Vector(0, -300);
        // Enemies and crates are removed once their X reaches the left level edge.
        destroyPointXenemy = Level.Left;
    }
    /// <summary>
    /// Luo ajastimet
    /// </summary>
    public void CreateTimers()
    {

        // Not started here: Difficulty arms it to fire once, five seconds later, and restart enemy
        // spawning.
        var enemyOccurInfo = new Timer();
        enemyOccurInfo.Timeout += () => { enemies.Start(); };

        // Intervals are in seconds; the scrolling timers tick every 0.0025 to 0.0075 s, so
        // on-screen speed depends on these intervals as much as on movingObjectSpeed.
        Timer.CreateAndStart(enemyMovingSpeed, MoveEnemy);
        Timer.CreateAndStart(0.0075, () => { MoveConsum(consumable); });
        enemies = Timer.CreateAndStart(enemyOccurTime, RandomizeEnemy);
        // Every 15 s Difficulty pauses spawning and shortens its interval.
        Timer.CreateAndStart(15, () => Difficulty(enemyOccurInfo));
        Timer.CreateAndStart(0.0075, MovePicture);
        Timer.CreateAndStart(enemyFireRate, EnemyShot);
        Timer.CreateAndStart(0.01, CheckAngle);
        // Landing and CheckAngle poll the fighter on timers rather than reacting to events.
        Timer.CreateAndStart(1, Landing);
        carepack = Timer.CreateAndStart(consumableOccurTime, RandomizePack);
        Timer.CreateAndStart(0.1, AnimationSmoke);
        Timer.CreateAndStart(0.003, MoveSmoke);
    }
    /// <summary>
    /// Luo ohjainnapit ja niiden toiminnot
    /// </summary>
    public void CreateControls()
    {
        // Pushes the fighter down every 0.015 s; Ascend pauses it while lifting.
        var descend = Timer.CreateAndStart(0.015, Descend);                            //ajastin, joka laskee konetta jatkuvasti
        // Buttons are created in the order bomb, shoot, climb, sound, and menuListPressed below
        // follows the same order; the shoot button is placed under btns[0], so the bomb button
        // must come first.
        MenuButtons(btns, screenx * 0.08, screenx * 0.08, dropBomb, Level.Bottom + screenx * 0.2, Level.Left + screenx * 0.05);
        MenuButtons(btns, screenx * 0.08, screenx * 0.08, shoot, btns[0].Bottom - screenx * 0.01, btns[0].X);
        MenuButtons(btns, screenx * 0.13, screenx * 0.13, controlPlane, Level.Bottom + screenx * 0.15, Level.Right - screenx * 0.1);
        // The sound button is btns[3], matching Audio(3).
        MenuButtons(btns, screenx * 0.0333, screenx * 0.0333, toggleSound, Level.Top - screenx * 0.06, Level.Right - screenx * 0.03);
        menuListPressed = new List<Action>
        {
            StartBombing,
            CheckBulletDistance,
            () => Ascend(new Vector(0, fighterTorque), fighter, descend),
            () => Audio(3)
        };
        // Down keeps reporting while a finger stays on the screen, so holding the climb button
        // keeps lifting and holding shoot keeps firing as spacing allows; the menus listen for
        // Pressed instead.
        TouchPanel.Listen(ButtonState.Down, PhoneSelect, null);
        // The back key opens the end-of-round menu, which also records the score.
        PhoneBackButton.Listen(() => InGameMenu("Erikoisjännä, että keksit painaa \n backbuttonia tässä vaiheessa"), "Lopeta peli");
    }
    /// <summary>
    /// Luo mittarit 
    /// </summary>
    public void CreateCounters()
    {
        // Labels are placed by the hud's position, so CreateArea must run first.
        pCounter = new IntMeter(0);
        var pCounterLabel = new Label();
        pCounterLabel.X = hud.X - hud.Width * 0.29;
        pCounterLabel.Y = hud.Y;
        pCounterLabel.TextScale = new Vector(screenx * 0.000781, screenx * 0.000781);
        pCounterLabel.TextColor = Color.White;
        pCounterLabel.BindTo(pCounter);
        Add(pCounterLabel);

        bulletAmount = new IntMeter(maxBulletAmount);
        var bulletAmountLabel = new Label();
        bulletAmountLabel.X = hud.X + hud.Width * 0.03;
        bulletAmountLabel.Y = hud.Y;
        bulletAmountLabel.TextScale = new Vector(screenx * 0.000781, screenx * 0.000781);
        bulletAmountLabel.TextColor = Color.White;
        bulletAmountLabel.BindTo(bulletAmount);
        Add(bulletAmountLabel);

        // Every round starts with 5 bombs.
        bombAmount = new IntMeter(5);
        var bombAmountLabel = new Label();
        bombAmountLabel.X = hud.X + hud.Width * 0.33;
        bombAmountLabel.Y = hud.Y;
        bombAmountLabel.TextColor = Color.White;
        bombAmountLabel.TextScale = new Vector(screenx * 0.000781, screenx * 0.000781);
        bombAmountLabel.BindTo(bombAmount);
        Add(bombAmountLabel);


        // Starts full at the plane's maxHp, for example 10 for the Sopwith Camel, and the bar
        // fills in proportion to it.
        hitPoint = new DoubleMeter(maxHp);
        hitPoint.MaxValue = maxHp;
        life = new ProgressBar(hud.Width * 0.5, hud.Height * 0.25);
        life.X = hud.X;
        life.Top = hud.Bottom;
        life.Color = Color.Transparent;
        life.BarColor = Color.JungleGreen;
        life.BorderColor = Color.Black;
        life.BindTo(hitPoint);
        Add(life);
    }

    // törmäykset
    public void AddHandlers()
    {
        // Each handler is tied to the current fighter and borders objects, so a new fighter or new
        // borders need these handlers added again.
        AddCollisionHandler(fighter, "pack", EnableGun);                 // omakone / cpack
        AddCollisionHandler(fighter, "packHP", AddHP);                   // omakone / cpack(hp)
        AddCollisionHandler(fighter, "packBomb", PrepareBomb);           // omakone / cpack(bomb)
        // Drop receives its arguments in registration order: here the bottom border comes first
        // and the fighter second, while in the fighter-versus-target handler below the fighter
        // comes first and the enemy second.
        AddCollisionHandler(borders.Bottom, "fighter", Drop);            // omakone / bottom
        AddCollisionHandler(fighter, "enemyBullet", LessHitpoint);       // omakone / enemyBullet
        // Del is shared by player and enemy bullets; removing an enemy bullet from flyingBullets
        // finds nothing and changes nothing.
        AddCollisionHandler(borders.Bottom, "bullet", Del);              // bottom / bullet
        AddCollisionHandler(borders.Bottom, "bomb", DelBomb);            // bottom / own bomb
        AddCollisionHandler(borders.Right, "bullet", Del);               // right / bullet
        AddCollisionHandler(borders.Bottom, "enemyBullet", Del);         // bottom / enemyBullet
        AddCollisionHandler(borders.Left, "enemyBullet", Del);           // left / enemyBullet
        AddCollisionHandler(fighter, "target", Drop);                    // omakone / target(gotha, vihollinen)
        AddCollisionHandler(borders.Bottom, "target", TargetDestroyed);  // bottom / target
    }

    /// <summary>
    /// Luodan peliin omakone defaulttina sopwith Camel. 
    /// </summary>
    public void CreateOwn(Game game)
    {
        // Places the plane 0.1 screen widths from the left edge at height 0, the same x that
        // CheckAngle keeps it at.
        ShowPlane(new Vector(Level.Left + screenx * 0.1, 0));
        // ShowPlane adds the plane's name label for the hangar, which is removed again for play.
        planeName.Destroy();
    }
    /// <summary>
    /// Luo vihollisen, jolla on lennon aloitus nopeus ja collisiot ignooraus, vastus, tasapainon säilytys sekä esineen fysiikat.
    /// </summary>
    public void CreateEnemy(double x, double y, double size)             //vihollisen ilm.
    {
        // No enemies appear after hit points reach 0, and movable holds at most 20 at once.
        if (hitPoint.Value != 0 && movable.Count < 20)
        {
            var enemy = new PhysicsObject(size * screenx * 0.01, size * screenx * 0.003);
            enemy.Shape = Shape.Circle;
            enemy.X = x;
            enemy.Y = y;
            // IgnoresGravity being true marks a live enemy; TargetDown sets it to false, and
            // MoveEnemy and TargetDown read it to tell live enemies from shot-down ones.
            enemy.IgnoresGravity = true;
            enemy.Restitution = 0;
            enemy.Mass = 1000;
            enemy.Image = gotha;
            // Group 1 is shared with crates and enemy bullets, so these pass through each other.
            enemy.CollisionIgnoreGroup = 1;
            enemy.CanRotate = false;
            enemy.Tag = "target";
            movable.Add(enemy);
            Add(enemy);
        }
    }
    /// <summary>
    /// Luo pakkauksen, jolla on tag, collisiot ignooraus, vastus, massa ja lentonopeus.
    /// </summary>
    public void CreateCarePackage(double x, double y, Image img, List<PhysicsObject> list, string tag)
    {
        // No crates appear once hit points are 0.
        if (hitPoint.Value != 0)
        {
            var cargo = new PhysicsObject(screenx * 0.02, screenx * 0.02);
            cargo.Image = img;
            cargo.Y = y;
            cargo.X = x;
            cargo.CollisionIgnoreGroup = 1;
            cargo.Restitution = 0.2;
            cargo.Mass = 15;
            cargo.Tag = tag;
            // Crates do not push other objects; pickup still goes through the fighter's collision
            // handlers.
            cargo.IgnoresCollisionResponse = true;
            // The crate, its fall speed and, in ParachuteAnimation, its parachute are appended
            // together, so index i means the same crate in consumable, packFalling and parachutes.
            list.Add(cargo);
            packFalling.Add(RandomGen.NextInt(20, 50));
            Add(cargo, 2);
            // Each crate gives the crate timer a new random interval.
            consumableOccurTime = RandomGen.NextInt(4, 8);
            carepack.Interval = consumableOccurTime;
            ParachuteAnimation(cargo);
        }
    }

    //nousu ja laskeutuminen

    public void Ascend(Vector direction, PhysicsObject player, Timer descend)
    {
        // Pauses the descend timer, cancels any rightward drift and lifts only while vertical
        // speed is under fighterMaxSpeed; Ascend2 then applies a second lift under the same test
        // and restarts the timer, so one call gives up to two lifts of fighterTorque.
        descend.Stop();
        if (player.Velocity.X > 0)
        {
            player.StopHorizontal();
        }
        if (player.Velocity.Y < fighterMaxSpeed)
        {
            player.Hit(direction);
        }
        Ascend2(direction, player, descend);
    }
    public void Ascend2(Vector direction, PhysicsObject player, Timer descend)
    {
        if (player.Velocity.X > 0)
        {
            player.StopHorizontal();
        }
        if (player.Velocity.Y < fighterMaxSpeed)
        {
            player.Hit(direction);
        }
        // Restarting the timer here makes the plane sink again as soon as the lift ends.
        descend.Start();
    }

    /// <summary>
    /// A downward impulse of the same size as one lift, applied every 0.015 s while its timer runs.
    /// </summary>
    public void Descend()
    {
        fighter.Hit(new Vector(0, -fighterTorque));
    }
    /// <summary>
    /// Vertical speed from the previous CheckAngle tick.
    /// </summary>
    private double fighterLastVelo;
    // pitää koneen paikallaan x-suunnassa ja kallistaa sitä pystynopeuden mukaan
    public void CheckAngle()
    {
        // Runs every 0.01 s: capping angular velocity at 0 and pinning X keep the plane at one
        // horizontal spot whatever hits it. Beyond ±fighterMaxVelocity (499.2) the tilt is ±30°;
        // inside that range it is 0.06 degrees per unit of vertical speed, so 300 gives 18° and
        // 499 gives 29.9°. The tilt is only rewritten when the speed changed since the last tick.
        fighter.MaxAngularVelocity = 0;
        if (fighter.X != Level.Left + screenx * 0.1)
        {
            fighter.X = Level.Left + screenx * 0.1;
        }
        if (fighter.Velocity.Y < -fighterMaxVelocity)
        {
            fighter.Angle = Angle.FromDegrees(-fighterMaxAngle);
        }
        if (fighter.Velocity.Y > fighterMaxVelocity)
        {
            fighter.Angle = Angle.FromDegrees(fighterMaxAngle);
        }

        if (fighter.Velocity.Y < fighterMaxVelocity && fighter.Velocity.Y > -fighterMaxVelocity)
        {
            if (fighterLastVelo < fighter.Velocity.Y)
            {
                fighter.Angle = Angle.FromDegrees(0.06 * fighter.Velocity.Y);
            }
            if (fighterLastVelo > fighter.Velocity.Y)
            {
                fighter.Angle = Angle.FromDegrees(0.06 * fighter.Velocity.Y);
            }
        }
        fighterLastVelo = fighter.Velocity.Y;

    }

    //pommin laskeminen

    public void PrepareBomb(PhysicsObject plane, PhysicsObject pack)
    {
        // HandleParachute looks the crate up in consumable, so it has to run before the crate is
        // removed from that list.
        HandleParachute(pack);
        pack.Destroy();
        consumable.Remove(pack);
        bombAmount.Value += 2;
    }

    public void StartBombing()                                        //pudottaa pommin, jos pommeja on ja edellinen pommi on pudonnut tarpeeksi kauas
    {
        // With no bomb in flight only the stock is checked; otherwise the last bomb must be more
        // than 0.04 screen widths below the fighter, which is 76.8 on a screen 1920 wide.
        if (fallingBombs.Count == 0)
        {
            if (bombAmount.Value != 0)
            {
                bombAmount.Value--;
                CreateBomb();
            }
        }
        else if (fighter.Bottom - fallingBombs[fallingBombs.Count - 1].Y > screenx * 0.04
        && bombAmount.Value != 0)
        {
            bombAmount.Value--;
            CreateBomb();
        }

    }

    /// <summary>
    /// A bomb starts just ahead of the fighter's underside, drifts forward at 50 and falls under
    /// gravity; hitting a target runs TargetDestroyed (score and wreck explosion) and DelBomb (area
    /// blast), while hitting the ground runs only DelBomb through AddHandlers.
    /// </summary>
    public void CreateBomb()
    {
        var bomb = new PhysicsObject(20, 10);
        bomb.Position = new Vector(fighter.X + 20, fighter.Bottom);
        bomb.Image = blackBomb;
        bomb.Mass = 50;
        bomb.Tag = "bomb";
        Add(bomb);
        bomb.Move(new Vector(50, 0));
        fallingBombs.Add(bomb);
        AddCollisionHandler(bomb, "target", TargetDestroyed);
        AddCollisionHandler(bomb, "target", DelBomb);
    }

    //Luodin laskeminen

    public void CheckBulletDistance()                                //ampuu, jos edellinen luoti on jo tarpeeksi kaukana koneesta
    {
        // The first volley after the list is empty always fires.
        if (flyingBullets.Count == 0)
        {
            CheckGunCapacity();
        }
        else if (flyingBullets[flyingBullets.Count - 1].X - fighter.Right > bulletDistance)
        {
            CheckGunCapacity();
        }

    }

    public void CheckGunCapacity()                                   //vähentää ammuksia, näyttää varoitukset ja ampuu aseiden määrän verran luoteja
    {
        if (!ammoLow)
        {
            // A whole volley costs one bullet from the meter, however many guns the plane has; the
            // first notice appears once, when exactly 14 are left.
            bulletAmount.Value--;
            maxBulletAmount = bulletAmount.Value;
            if (bulletAmount.Value == 14)
            {
                ChangeLabel(menuTexts[11], Color.Black);
            }
            if (bulletAmount.Value <= 0)
            {
                Remove(ammoInfo);
                ChangeLabel(menuTexts[12], Color.Red);
                // The volley in this call still fires; later calls fire nothing until EnableGun
                // runs.
                ammoLow = true;
            }
            // Guns are stacked gunDistance apart, downward when the nose points down and upward
            // otherwise, and each gun's vertical factor grows by 2.5: the Zero (3 guns, spacing
            // 10) at 10° fires from fighter.Y + 10, 20 and 30 with vertical forces 200, 225 and
            // 250.
            var bulletY = fighter.Y + gunDistance;
            double ySpeed = 20;
            for (int i = 0; i < gunCapacity; i++)
            {
                CreateBullet(fighter.Right + 20, bulletY, 1300, ySpeed);
                if (fighter.Angle.Degrees < 0)
                {
                    bulletY -= gunDistance;
                }
                else
                {
                    bulletY += gunDistance;
                }
                ySpeed += 2.5;
            }
        }
    }

    /// <summary>
    /// The vertical push is the plane's tilt in degrees times forceY, so at 0° bullets leave level
    /// and then drop under gravity.
    /// </summary>
    public void CreateBullet(double x, double y, double forceX, double forceY)                //luo luodin, lisää sen "flyingBullets" -listaan ja törmäyskäsittelijän sekä soittaa aseen äänen.
    {
        bulletOwn = new PhysicsObject(screenx * 0.0036, screenx * 0.0036);
        bulletOwn.Shape = Shape.Circle;
        bulletOwn.Color = Color.Black;
        bulletOwn.X = x;
        bulletOwn.Y = y;
        bulletOwn.Restitution = 0;
        bulletOwn.Mass = 0.1;
        bulletOwn.Tag = "bullet";
        bulletOwn.IgnoresGravity = false;
        Add(bulletOwn);
        flyingBullets.Add(bulletOwn);
        AddCollisionHandler(bulletOwn, "target", TargetDown);
        gun.Play();
        bulletOwn.Move(new Vector(forceX, fighter.Angle.Degrees * forceY));
    }

    public void ChangeLabel(string text, Color color)
    {
        // Builds a new label on each call, keeps only the newest one in ammoInfo and places it
        // just under the life bar.
        ammoInfo = new Label(text);
        ammoInfo.X = hud.X;
        ammoInfo.Top = life.Bottom - screeny * 0.01;
        ammoInfo.TextColor = color;
        Add(ammoInfo);
    }
    public void EnableGun(PhysicsObject own, PhysicsObject cpack)                   //lisää ammuksia sekä poistaa pakkauksen ja sen laskuvarjon
    {
        // ammoInfo exists only after a notice: the 14-left notice covers counts 1 to 14 and the
        // out-of-ammo notice covers counts below 1, so above 14 nothing is removed.
        if (bulletAmount.Value > 0 && bulletAmount.Value <= 14)
        {
            Remove(ammoInfo);
        }
        else if (bulletAmount.Value < 1)
        {
            Remove(ammoInfo);
        }
        ammoLow = false;
        maxBulletAmount += 15;
        bulletAmount.SetValue(maxBulletAmount);
        // HandleParachute must come before consumable.Remove because it finds the crate's index in
        // that list.
        HandleParachute(cpack);
        consumable.Remove(cpack);
        cpack.Destroy();
    }

    public void AddHP(PhysicsObject own, PhysicsObject hpPack)                          //analoginen EnableGunin kanssa
    {
        // Refills to the plane's maximum rather than adding a fixed amount.
        hitPoint.SetValue(maxHp);
        life.BarColor = Color.JungleGreen;
        HandleParachute(hpPack);
        consumable.Remove(hpPack);
        hpPack.Destroy();
    }

    public void Difficulty(Timer info)                          //pysäyttää vihollisajastimen, lyhentää vihollisten ilmestymisväliä niin kauan kuin se on yli 0.2 ja käynnistää ajastimen uudelleen.
    {
        enemies.Stop();
        // Starting from 3 s, the interval goes 1.98, 1.31, 0.86, 0.57, 0.38, 0.25 and 0.16, and
        // then stays there, since 0.16 is not above 0.2.
        if (enemyOccurTime > 0.2)
        {
            enemyOccurTime *= 0.66;
        }
        enemies.Interval = enemyOccurTime;
        // Only the tracking lists are emptied; the objects stay in the game, and the spacing
        // checks treat the next shot or bomb as the first.
        fallingBombs.Clear(); // clearaa myös pommilistat...
        flyingBullets.Clear();
        // The info timer fires once, five seconds later, and restarts spawning, so each step
        // leaves a five-second pause with no new enemies.
        info.Interval = 5;
        info.Start(1);
    }

    public void LessHitpoint(PhysicsObject own, PhysicsObject enemyBul)     //vähentää kestopisteitä ja lopettaa pelin, kun ne loppuvat
    {
        enemyBul.Destroy();
        hitPoint.Value -= 1;
        // The bar turns red with 1 point left; the round ends when fewer than 1 remain.
        if (hitPoint.Value <= 1)
        {
            life.BarColor = Color.Red;
        }
        if (hitPoint.Value < 1)
        {
            InGameMenu(menuTexts[13]);
        }
    }

    public void EnemyShot()             //jos pelaaja on hengissä, jokainen kentällä oleva vihollinen ampuu
    {
        if (hitPoint.Value != 0)
        {
            // Only enemies whose left edge has come inside the right level edge fire, once per
            // enemyFireRate seconds.
            for (int i = 0; i < movable.Count; i++)
            {
                if (movable[i].Left < Level.Right)
                {
                    CreateEnemyBullet(i);
                }
            }
        }
    }
    public void CreateEnemyBullet(int i)            //vihollisen luoti lähtee kohti pelaajan korkeutta
    {
        // A shot-down enemy falls under gravity and so has vertical speed, which stops it from
        // firing.
        if (movable[i].Velocity.Y == 0)
        {
            var enemyBullet = new PhysicsObject(screenx * 0.0036, screenx * 0.0036);
            enemyBullet.Shape = Shape.Circle;
            enemyBullet.Color = Color.DarkRed;
            enemyBullet.X = movable[i].X - 50;
            enemyBullet.Y = movable[i].Y;
            enemyBullet.Mass = 0.1;
            enemyBullet.CollisionIgnoreGroup = 1;
            enemyBullet.Tag = "enemyBullet";
            Add(enemyBullet);
            // The vertical part is the height gap to the fighter, so the shot heads toward its
            // height: an enemy at y 100 and the fighter at -50 give (-1500, -150). Group 1 lets
            // the shot pass through enemies and crates.
            enemyBullet.Move(new Vector(-1500, fighter.Y - movable[i].Y));
        }

    }

    public void Del(PhysicsObject wall, PhysicsObject bullet)           // bulletin destroy + remove
    {
        bullet.Destroy();
        flyingBullets.Remove(bullet);
    }
    public void DelBomb(PhysicsObject plane, PhysicsObject bomb)        //pommin räjähdys pudottaa lähellä olevat viholliset, minkä jälkeen pommi poistetaan
    {
        // The blast covers a square reaching 0.26 screen widths (499.2 at 1920) from the bomb on
        // each axis; TargetDown removes nothing from movable, so the loop's indexes stay valid.
        for (int i = 0; i < movable.Count; i++)
        {
            if (Math.Abs(movable[i].X - bomb.X) < screenx * 0.26 && Math.Abs(movable[i].Y - bomb.Y) < screenx * 0.26)
            {
                TargetDown(bomb, movable[i]);
            }
        }
        // From the ground handler the second argument is the bomb; from the handler added in
        // CreateBomb it is the enemy that was hit, whose tag is target, so the large explosion
        // plays only for ground hits.
        if (!bomb.Tag.Equals("target"))
        {
            BombAnimation(bomb);
        }
        bomb.Destroy();
        fallingBombs.Remove(bomb);
        explosion.Play();
    }
    public void PackDown(PhysicsObject bullet, PhysicsObject pack)
    {
    }

    public void TargetDown(PhysicsObject bullet, PhysicsObject target)      //pudottaa osutun kohteen ja poistaa siihen osuneen ammuksen
    {
        // A target that still ignores gravity is flying: on the first hit it catches fire and the
        // bullet is used up, while a bullet hitting an already falling wreck keeps flying.
        if (target != fighter && target.IgnoresGravity)
        {
            AnimationPlaneOnFire(target);
        }

        if (target.IgnoresGravity)
        {
            bullet.Destroy();
        }
        target.CanRotate = true;
        flyingBullets.Remove(bullet);
        target.IgnoresGravity = false;
        target.AngularVelocity = 0.5;
        // Group 2 is the fighter's group, so the falling wreck no longer collides with the player;
        // it keeps its target tag, so reaching the ground still runs TargetDestroyed.
        target.CollisionIgnoreGroup = 2;
        target.IgnoresCollisionResponse = true;
    }

    public void TargetDestroyed(PhysicsObject collisionObject, PhysicsObject wreck)     //maahan tai pommiin osunut kohde räjähtää ja pelaaja saa pisteen
    {
        PlaneExplosionAnimation(wreck);
        wreck.Destroy();
        movable.Remove(wreck);
        pCounter.Value++;

        explosion.Play();
        // When the collider is a bomb, the bomb is used up here as well.
        if (collisionObject.Tag.Equals("bomb"))
        {
            collisionObject.Destroy();
            fallingBombs.Remove(collisionObject);
        }
    }
    public void AddPic()
    {
        var newPic = new GameObject(screenx, screeny); 
        // Tops movablePic up to two tiles, placing the new tile against the right edge of the last
        // one; when MovePicture has just removed one tile, a single tile is added.
        for (int i = movablePic.Count; i < 2; i++)
        {
            newPic.Image = scene1;
            newPic.Left = movablePic[i - 1].Right;
            Add(newPic, -2);
            movablePic.Add(newPic);
        }
    }
    private void MovePicture()
    {
        for (int i = 0; i < movablePic.Count; i++)
        {
            GameObject movingObj = movablePic[i];
            movingObj.Right += movingObjectSpeed;
            // A tile whose right edge has passed the left level edge is replaced at the end, so
            // two tiles keep covering the view.
            if (movingObj.Right <= Level.Left)
            {
                movingObj.Destroy();
                movablePic.Remove(movingObj);
                AddPic();
            }
        }
    }

    private void MoveEnemy()
    {
        for (int i = 0; i < movable.Count; i++)
        {
            PhysicsObject movingObj = movable[i];
            movingObj.X += movingObjectSpeed;
            // Enemies reaching the left edge leave play: a shot-down one (gravity on) scores +1,
            // and one still flying costs 1 point.
            if (movingObj.X <= destroyPointXenemy)
            {
                movingObj.Destroy();
                if (!movable[i].IgnoresGravity) //droppanneen vihulaisen
                {
                    pCounter.Value++;
                }
                else
                {
                    pCounter.Value--;
                }
                movable.Remove(movingObj);
            }
        }
    }

    private void MoveConsum(List<PhysicsObject> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            PhysicsObject movingObj = list[i];

            // Parachute i is kept on top of crate i, which relies on consumable, parachutes and
            // packFalling staying aligned by index.
            parachutes[i].X = movingObj.X;
            parachutes[i].Bottom = movingObj.Top;

            // Until it is 0.104 screen widths below the top edge the crate only drifts left; below
            // that, each tick moves it down with its speed from packFalling, and its parachute
            // switches to the para5 image.
            if (movingObj.Y < Level.Top - screenx * 0.104)
            {
                movingObj.Move(new Vector(0, -packFalling[i]));
                parachutes[i].Image = para5;
            }

            movingObj.X += movingObjectSpeed;
            if (movingObj.X <= destroyPointXenemy)
            {
                // The three parallel entries are removed at the same index so that the remaining
                // crates stay aligned.
                packFalling.RemoveAt(i);
                parachutes[i].Destroy();
                parachutes.RemoveAt(i);
                movingObj.Destroy();
                list.Remove(movingObj);
            }
        }
    }

    private void MoveSmoke()
    {
        for (int i = 0; i < smokesList.Count; i++)
        {
            PhysicsObject movingObj = smokesList[i];
            movingObj.X += movingObjectSpeed;
            // Each puff plays once, so a stopped animation marks it as finished.
            if (!movingObj.Animation.IsPlaying)
            {
                movingObj.Destroy();
                smokesList.Remove(movingObj);
            }
        }
    }

    public void Landing()
    {
        // Within 0.09 screen heights above the bottom border the plane is drawn level and counts
        // as landing; higher up, its image follows the tilt.
        if (fighter.Bottom < borders.Bottom.Y + screeny * 0.09)
        {
            landing = true;
            fighter.RotateImage = false;
            fighter.Angle = Angle.FromDegrees(0);
        }
        else
        {
            landing = false;
            fighter.RotateImage = true;
        }
    }

    public void Drop(PhysicsObject groundOrEnemy, PhysicsObject fighter)
    {
        // While landing, the contact is ignored; otherwise the plane crashes, hit points are
        // forced to 0, which also stops enemy fire and spawning, and the round ends.
        if (!landing)
        {
            // TargetDown acts on its second argument: for the enemy handler that is the fighter,
            // which then falls; for the ground handler it is the bottom border.
            TargetDown(fighter, groundOrEnemy);
            if (hitPoint.Value != 0)
            {
                hitPoint.SetValue(0);
            }
            InGameMenu(menuTexts[14]);
        }
    }

    public void PhoneSelect(Touch select)
    {
        // The first button whose rectangle contains the touch runs its matching action, and the
        // search stops there.
        for (int i = 0; i < btns.Count; i++)
        {
            if (select.PositionOnScreen.Y < btns[i].Top
                && select.PositionOnScreen.Y > btns[i].Bottom
                && select.PositionOnScreen.X < btns[i].Right
                && select.PositionOnScreen.X > btns[i].Left)
            {
                menuListPressed[i].Invoke();
                return;
            }
        }
    }

    public void InGameMenu(string text)
    {
        // The total text and the score are taken before ClearAll; the score goes into the top-ten
        // list, and the list is saved before the screen is rebuilt.
        var total = menuTexts[20] + " " + pCounter.Value;
        AddHighscore(pCounter.Value);
        Game.DataStorage.Save(points, "pisteet.xml");
        btns.Clear();
        fighter.IgnoresGravity = false;
        IsMouseVisible = true;
        Keyboard.Disable(Key.Up);
        Keyboard.Disable(Key.Space);
        MediaPlayer.Stop();
        RemoveCollisionHandlers();
        // CreateArea after ClearAll gives the menu the level scenery as a backdrop; then the hud
        // is removed and the timers are cleared.
        ClearAll();
        CreateArea();

        hud.Destroy();
        ClearTimers();

        var menuBg = new GameObject(screeny * 0.71, screeny * 0.71);
        menuBg.Image = gameMenu;
        Add(menuBg, 1);

        var labels = new List<Label>();

        var countScore = new Label(total);
        countScore.TextScale = new Vector(screenx * 0.001, screenx * 0.001);
        countScore.Top = menuBg.Top - menuBg.Height * 0.1;
        countScore.TextColor = Color.White;
        var subtitle = new Label(text);
        subtitle.TextScale = countScore.TextScale;
        subtitle.Top = countScore.Bottom;
        subtitle.TextColor = Color.White;
        Add(subtitle);
        Add(countScore);

        // Three stacked buttons, for a new round, the main menu and giving up, in the same order
        // as menuListPressed below.
        MenuButtons(btns, buttonSizeX, buttonSizey, press1, menuBg.Y, 0);
        MenuButtons(btns, btns[0].Width, btns[0].Height, press1, btns[0].Bottom - buttonPadding, 0);
        MenuButtons(btns, btns[0].Width, btns[0].Height, press1, btns[1].Bottom - buttonPadding, 0);
        Selections(labels, menuTexts[7], btns[0].Position, textSize1);
        Selections(labels, menuTexts[8], btns[1].Position, textSize1);
        Selections(labels, menuTexts[9], btns[2].Position, textSize1);
        TouchPanel.Listen(ButtonState.Pressed, PhoneSelect, null);
        menuListPressed = new List<Action>
        {
            StartGame,
            Selection,
            ConfirmExit

        };
    }

    public void Selection()
    {
        ClearAll();
        btns.Clear();
        // Restores the hangar's starting plane from the one chosen last.
        planesIndex = selectedIndex;
        points = Game.DataStorage.TryLoad(points, "pisteet.xml");

        var background = new GameObject(screenx, screeny);
        background.Image = menuFront;
        Add(background, -2);
        var background2 = new GameObject(screenx * 0.386, screeny * 0.854);
        background2.Image = menu2;
        Add(background2, -1);
        // Music restarts only when nothing is playing, so moving between menu screens keeps the
        // current track.
        if (!MediaPlayer.IsPlaying)
        {
            MediaPlayer.Play("sotilaspoika");
        }
        MediaPlayer.IsRepeating = true;

        var labels = new List<Label>();

        // Five buttons stacked down from above the centre, each buttonPadding below the previous
        // one.
        MenuButtons(btns, buttonSizeX, buttonSizey, press1, Screen.Center.Y + screeny * 0.15, 0);
        MenuButtons(btns, btns[0].Width, btns[0].Height, press1, btns[0].Bottom - buttonPadding, 0);
        MenuButtons(btns, btns[0].Width, btns[0].Height, press1, btns[1].Bottom - buttonPadding, 0);
        MenuButtons(btns, btns[0].Width, btns[0].Height, press1, btns[2].Bottom - buttonPadding, 0);
        MenuButtons(btns, btns[0].Width, btns[0].Height, press1, btns[3].Bottom - buttonPadding, 0);
        // btns[5] is the sound button, matching Audio(5); btns[6], the language button, sits level
        // with it near the left edge.
        MenuButtons(btns, screenx * 0.0333, screenx * 0.0333, toggleSound, Level.Top - screenx * 0.06, Level.Right - screenx * 0.03);
        MenuButtons(btns, btns[0].Width, btns[0].Height, press1, btns[5].Top, Level.Left + screenx * 0.01 + buttonSizeX / 2);
        Selections(labels, menuTexts[0], btns[0].Position, new Vector(screenx * 0.001, screenx * 0.001));
        Selections(labels, menuTexts[1], btns[1].Position, textSize1);
        Selections(labels, menuTexts[2], btns[2].Position, textSize1);
        Selections(labels, menuTexts[3], btns[3].Position, textSize1);
        Selections(labels, menuTexts[4], btns[4].Position, textSize1);
        Selections(labels, menuTexts[19], btns[6].Position, textSize1);
        Camera.ZoomToLevel();
        TouchPanel.Listen(ButtonState.Pressed, PhoneSelect, null);
        menuListPressed = new List<Action>
        {
            StartGame,
            ToHangar,
            HighscoreTable,
            Guide,
            ConfirmExit,
            () => Audio(5),
            ChangeLanguage

        };
    }
    public void Guide()
    {
        // A single-button screen whose one action returns to the main menu.
        ClearAll();
        btns.Clear();
        var background = new GameObject(screenx, screeny);
        background.Image = menu1;
        Add(background, -2);
        var background2 = new GameObject(screeny * 1.481, screeny * 0.833);
        background2.Image = guide;
        background2.Top = Level.Top - screenx * 0.02;
        Add(background2, -1);

        var labels = new List<Label>();

        MenuButtons(btns, buttonSizeX, buttonSizey, press1, background2.Bottom + buttonSizey / 2, 0);
        Selections(labels, menuTexts[6], btns[0].Position, textSize1);
        menuListPressed = new List<Action>
        {
            Selection
        };
        TouchPanel.Listen(ButtonState.Pressed, PhoneSelect, null);
    }
    /// <summary>
    /// x and y are width and height; posTop sets the top edge and posX the centre. Appending to the
    /// list gives the button the next index for menuListPressed.
    /// </summary>
    public void MenuButtons(List<GameObject> list, double x, double y, Image img, double posTop, double posX)
    {
        var btn = new GameObject(x, y);
        btn.Top = posTop;
        btn.X = posX;
        btn.Image = img;
        list.Add(btn);
        Add(btn, 3);

    }
    /// <summary>
    /// The label gets the button's size and position, so its text is centred on the button.
    /// </summary>
    public void Selections(List<Label> list, string name, Vector pos, Vector size)
    {

        var label = new Label(name);
        label.Position = pos;
        label.TextScale = size;
        label.Size = new Vector(buttonSizeX, buttonSizey);
        list.Add(label);
        Add(label, 3);
    }

    public void AddHighscore(int pts)
    {

        // Keeps at most ten scores sorted ascending, so points[0] is the lowest: with ten stored
        // and a lowest of 4, a score of 4 is dropped and a score of 5 replaces it.
        points.Sort();
        if (points.Count < 10)
        {
            points.Add(pts);
        }
        else if (points[0] < pts)
        {
            points.RemoveAt(0);
            points.Add(pts);
        }
        points.Sort();
    }
    public void HighscoreTable()
    {
        ClearAll();
        btns.Clear();
        // Sorted descending for display; AddHighscore sorts again before it uses the list.
        points.Sort();
        points.Reverse();
        var background = new GameObject(screenx, screeny);
        background.Image = menu1;
        Add(background, -2);
        var labels = new List<Label>();

        MenuButtons(btns, buttonSizeX, buttonSizey, press1, Level.Bottom + screenx * 0.078, 0);
        Selections(labels, menuTexts[6], btns[0].Position, textSize1);
        var Title = new Label(menuTexts[2]);
        var Player = new Label(menuTexts[16]);
        var planeUsed = new Label(menuTexts[17]);
        var Ranking = new Label(menuTexts[15]);
        var EnemiesDestroyed = new Label(menuTexts[18]);


        // Headers are laid out left to right with a gap of twice buttonPadding, and each score row
        // sits one more gap lower.
        double spacing = 2 * buttonPadding;
        Title.TextScale = new Vector(2, 2);
        Title.TextColor = Color.White;
        Title.Y = 200;
        Ranking.Y = Title.Y - 100;
        Ranking.Right = Title.X - 175;
        Ranking.TextColor = Color.White;
        Player.Y = Ranking.Y;
        Player.Left = Ranking.Right + spacing;
        Player.TextColor = Color.White;
        planeUsed.Y = Ranking.Y;
        planeUsed.Left = Player.Right + spacing;
        planeUsed.TextColor = Color.White;

        EnemiesDestroyed.Y = Ranking.Y;
        EnemiesDestroyed.Left = planeUsed.Right + spacing;
        EnemiesDestroyed.TextColor = Color.White;
        Add(Title, 2);
        Add(Ranking, 2);
        Add(Player, 2);
        Add(EnemiesDestroyed, 2);
        Add(planeUsed, 2);

        double rowOffset = spacing;
        // Only the rank and score columns get values; each score is placed under the Enemies
        // destroyed header.
        for (int i = 0; i < points.Count; i++)
        {
            var pts = new Label(points[i].ToString());
            var rankNumber = new Label((i + 1).ToString());
            pts.Y = EnemiesDestroyed.Y - rowOffset;
            pts.X = EnemiesDestroyed.X;
            rankNumber.X = Ranking.X;
            rankNumber.Y = pts.Y;
            rankNumber.TextColor = Color.White;
            pts.TextColor = Color.White;
            Add(pts);
            Add(rankNumber);
            rowOffset += spacing;
        }
        menuListPressed = new List<Action>
        {
            Selection
        };
        TouchPanel.Listen(ButtonState.Pressed, PhoneSelect, null);
    }

    public void ToHangar()
    {
        ClearAll();
        btns.Clear();
        var background = new GameObject(screenx, screeny);
        background.Image = menu1;
        Add(background, -2);
        var background2 = new GameObject(screenx * 0.495, screenx * 0.3125);
        background2.Image = hangar;
        background2.Y = screenx * 0.052;
        Add(background2, -1);

        var labels = new List<Label>();

        // A static floor under the hangar picture, lower than its bottom by 0.1 of its height.
        var hangarFloor = Level.CreateBottomBorder(0.2, false);
        hangarFloor.Top = background2.Bottom + background2.Height * 0.1;
        hangarFloor.MakeStatic();
        MenuButtons(btns, buttonSizeX, buttonSizey, press1, Level.Bottom + screenx * 0.078, 0);
        // Left and right arrow buttons at ±0.104 screen widths step through the planes; the fourth
        // button builds the chosen plane as the fighter.
        MenuButtons(btns, screenx * 0.0333, screenx * 0.0333, directionPress1, Level.Bottom + screenx * 0.156, -screenx * 0.104);
        MenuButtons(btns, screenx * 0.0333, screenx * 0.0333, directionPress1, btns[1].Top, screenx * 0.104);
        MenuButtons(btns, btns[0].Width, btns[0].Height, press1, btns[2].Top, btns[2].Right + screenx * 0.13);
        Selections(labels, menuTexts[6], btns[0].Position, textSize1);
        Selections(labels, "", btns[1].Position, textSize1);
        Selections(labels, "", btns[2].Position, textSize1);
        Selections(labels, menuTexts[5], btns[3].Position, new Vector(screenx * 0.001, screenx * 0.001));
        menuListPressed = new List<Action>
        {
            Selection,
            () => ChangePlane(planesIndex, -1, new Vector(0, btns[1].Y), 0),
            () => ChangePlane(planesIndex, 1, new Vector(0, btns[1].Y), 0),
            () => ShowPlane(new Vector(-200, -75))
        };
        TouchPanel.Listen(ButtonState.Pressed, PhoneSelect, null);
        // Shows the current plane in the hangar, then builds its fighter, which also sets its name
        // label and stats.
        ChangePlane(planesIndex, 0, new Vector( 0,btns[1].Y), 0);
        ShowPlane(new Vector(-screenx * 0.104, -screenx * 0.039));
    }

    public void ChangeHangarLabel(string name)
    {
        if (planeName.IsAddedToGame)
        {
            planeName.Destroy();
        }
        planeName = new Label(name);
        planeName.TextScale = textSize1;
        planeName.Y = 200;
        Add(planeName);
    }

    public void ChangePlane(int i, int n, Vector pos, int o)
    {
        // The index is clamped at both ends: at 0 a step of -1 and at the last plane a step of +1
        // become 0, so 2 + 1 stays 2 and 1 - 1 gives 0. The previous hangar plane, if there is
        // one, is destroyed before the new one is made.
        if ( i == 0 && n == -1)
        {
            n = 0;
            planesIndex = i + n;
            if (hangarPlane != null)
            {
                hangarPlane.Destroy();
            }
        }
        if (i == planes.Count - 1  && n == 1)
        {
            n = 0;
            planesIndex = i + n;
            if (hangarPlane != null)
            {
                hangarPlane.Destroy();
            }
        }
        else
        {
            planesIndex = i + n;
            if (hangarPlane != null)
            {
                hangarPlane.Destroy();
            }
        }
        
        switch (planesIndex)
        {
            case 0:
                CreateHangarPlane(this, screenx * 0.133, screenx * 0.047, pos, zero);
                break;
            case 1:
                CreateHangarPlane(this, screenx * 0.104, screenx * 0.065, pos, camel);
                break;
            case 2:
                CreateHangarPlane(this, screenx * 0.156, screenx * 0.052, pos, gothaOwn);
                break;

        }
    }

    public void ShowPlane(Vector pos)
    {
        // Stats per plane, in CreatePlane order: size, ammo, maximum climb speed, lift, hit
        // points, guns, gun spacing and bullet spacing; for example, the Sopwith Camel has 85
        // bullets, 10 hit points and one gun.
        if (fighter != null)
        {
            fighter.Destroy();
        }
        switch (planesIndex)
        {
            case 0: 
                CreatePlane(this, screenx * 0.078, screenx * 0.03125, pos, zero, 50, screeny * 0.648, screeny * 1.203, 10, 3, 10, screenx * 0.15, "Mitsubishi Zero");
                break;
            case 1:
                CreatePlane(this, screenx * 0.052, screenx * 0.033, pos, camel, 85, screeny * 0.462, screeny * 0.925, 10, 1, 10, screenx * 0.045, "Sopwith Camel");
                break;
            case 2:
                CreatePlane(this, screenx * 0.104, screenx * 0.036, pos, gothaOwn, 100, screeny * 0.277, screeny * 0.370, 15, 2, 20, screenx * 0.060, "Gotha G.IV");
                break;
        }
        // Sets the new plane moving toward a fixed point at speed 100 and records the choice in
        // selectedIndex.
        fighter.MoveTo(new Vector(screenx * 0.104, -screenx * 0.078), 100);
        selectedIndex = planesIndex;
    }


    public void CreatePlane(Game game, double width, double height, Vector pos, Image img, int ammoAmount, double maxSpeed, double torque, int hp, int gunAmount, int distance, double bulletDist, string name)
    {
        // Copies the plane's stats into the fields read by shooting, climbing and the meters, so
        // it must run before CreateCounters in a new round.
        selectedPlane.Clear();
        fighter = new PhysicsObject(width, height);
        fighter.Image = img;
        fighter.Mass = 50;
        fighter.Position = pos;
        fighter.Restitution = 0;
        fighter.IgnoresGravity = true;
        // TargetDown also puts wrecks into group 2.
        fighter.CollisionIgnoreGroup = 2;
        fighter.Tag = "fighter";
        game.Add(fighter);
        selectedPlane.Add(fighter);
        maxBulletAmount = ammoAmount;
        fighterMaxSpeed = maxSpeed;
        fighterTorque = torque;
        maxHp = hp;
        gunCapacity = gunAmount;
        gunDistance = distance;
        bulletDistance = bulletDist;
        ChangeHangarLabel(name);
    }

    public void CreateHangarPlane(Game game, double width, double height, Vector pos, Image img)
    {
        // A display-only copy for the hangar: it neither falls nor pushes anything.
        hangarPlane = new PhysicsObject(width, height);
        hangarPlane.Image = img;
        hangarPlane.Position = pos;
        hangarPlane.IgnoresGravity = true;
        hangarPlane.IgnoresCollisionResponse = true;
        game.Add(hangarPlane);
    }
    public void AnimationSmoke()
    {
        // Called every 0.1 s: a puff at the plane's tail plays its seven frames once at 15 FPS,
        // about 0.47 s, while MoveSmoke drifts it left.
        var smokesAnimation = new Animation(new[] { empty, anim1, anim2, anim3, anim4, anim5, anim6 });
        var newSmoke = new PhysicsObject(smokesAnimation);
        newSmoke.Position = new Vector(fighter.Left, fighter.Y);
        newSmoke.IgnoresGravity = true;
        newSmoke.IgnoresCollisionResponse = true;
        smokesAnimation.FPS = 15;
        smokesAnimation.Start(1);
        smokesList.Add(newSmoke);
        Add(newSmoke);
    }

    private void AnimationPlaneOnFire(PhysicsObject gotha)
    {
        // The fire frames loop on the hit enemy itself, replacing its image, while a timer adds
        // black smoke.
        var firesAnimation = new Animation(firesPictures);
        gotha.Animation = firesAnimation;
        firesAnimation.Start();
        PlayBlackSmoke(gotha);
    }

    private void AnimationBlackSmoke(PhysicsObject gotha, Timer play)
    {
        // Every 0.1 s while the wreck exists, a smoke puff is added at its position; once the
        // wreck is destroyed, the timer stops itself.
        if (!gotha.IsDestroyed)
        {
            var smokesAnimation = new Animation(smokesPictures);
            smokesAnimation.Start(1);
            var newSmoke = new PhysicsObject(smokesAnimation);
            newSmoke.Position = new Vector(gotha.X, gotha.Y);
            newSmoke.IgnoresCollisionResponse = true;
            Add(newSmoke, 2);
            generalAnimations.Add(newSmoke);
            DeleteEmptyAnimation();
        }
        else
        {
            play.Stop();
            DeleteEmptyAnimation();
        }
    }

    public void DeleteEmptyAnimation()
    {
        // Objects whose one-shot animation has stopped are destroyed and dropped from the list.
        for (int i = 0; i < generalAnimations.Count; i++)
        {
            if (!generalAnimations[i].Animation.IsPlaying)
            {
                generalAnimations[i].Destroy();
                generalAnimations.Remove(generalAnimations[i]);
            }
        }
    }

    private void PlayBlackSmoke(PhysicsObject gotha)
    {
        // Each burning enemy gets its own timer, captured in the closure so that
        // AnimationBlackSmoke can stop it.
        var playAnimation = new Timer();
        playAnimation.Start();
        playAnimation.Interval = 0.1;
        playAnimation.Timeout += () => { AnimationBlackSmoke(gotha, playAnimation); };

    }

    public void BombAnimation(PhysicsObject bomb)
    {
        // Eleven frames at 15 FPS play once, about 0.73 s, on an object about half as wide as the
        // screen, with its bottom at the bomb's height; Move drifts it left.
        var explosion = new Animation(explosionPictures);
        explosion.FPS = 15;
        var newAnim = new PhysicsObject(screenx * 0.52, screenx * 0.26);
        newAnim.Animation = explosion;
        newAnim.Bottom = bomb.AbsolutePosition.Y;
        newAnim.X = bomb.X;
        newAnim.IgnoresCollisionResponse = true;
        newAnim.IgnoresGravity = true;
        newAnim.Move(new Vector(-screenx * 0.1, 0));
        Add(newAnim, 2);
        generalAnimations.Add(newAnim);
        explosion.Start(1);
    }

    public void PlaneExplosionAnimation(PhysicsObject plane)
    {
        // Eleven frames at 20 FPS play once, 0.55 s, centred a third of the plane's height below
        // the plane.
        var explosion = new Animation(smallExplosionPictures);
        explosion.FPS = 20;
        var newAnim = new PhysicsObject(screenx * 0.266, screenx * 0.266);
        newAnim.Animation = explosion;
        newAnim.X = plane.X;
        newAnim.Y = plane.Y - plane.Height * 0.33;
        newAnim.IgnoresCollisionResponse = true;
        newAnim.IgnoresGravity = true;
        newAnim.Move(new Vector(-screenx * 0.1, 0));
        Add(newAnim, 2);
        generalAnimations.Add(newAnim);
        explosion.Start(1);
    }
    public void ParachuteAnimation(PhysicsObject pack)
    {
        // Appended to parachutes right after its crate was appended to consumable, which keeps
        // both lists on the same index.
        var para = new Animation(paraPictures);
        para.FPS = 5;
        var newParachute = new PhysicsObject(screenx * 0.066, screenx * 0.066);
        newParachute.Animation = para;
        newParachute.X = pack.X;
        newParachute.Bottom = pack.Top;
        newParachute.IgnoresCollisionResponse = true;
        Add(newParachute, 2);
        parachutes.Add(newParachute);
        para.Start();
    }
    public void HandleParachute (PhysicsObject pack)
    {
        // The crate's index in consumable selects its parachute and fall speed, so the crate must
        // still be in consumable when this runs.
        int i = consumable.IndexOf(pack);
        parachutes[i].Destroy();
        parachutes.RemoveAt(i);
        packFalling.RemoveAt(i);
    }

    // määrä muutos
    public void ChangeStage(double occurTime, double fireRate, double speed)
    {
        // enemyFireRate and enemyMovingSpeed are only read when CreateTimers builds its timers, so
        // those two changes take effect from the next CreateTimers call; the spawn interval
        // changes at once.
        enemies.Interval = occurTime;
        enemyFireRate = fireRate;
        enemyMovingSpeed = speed;
    }

    public void Audio(int index)
    {
        
        
        // index is the sound button's position in btns: 3 during play and 5 in the main menu. The
        // toggle only acts while the debounce timer is idle, and every call starts the timer
        // again, so a touch that keeps reporting toggles once.
        if (!soundToggleDebounce.Enabled)
        {
            if (SoundEffect.MasterVolume != 0)
            {
                SoundEffect.MasterVolume = 0;
                MediaPlayer.IsMuted = true;
            }
            else
            {
                SoundEffect.MasterVolume = 1;
                MediaPlayer.IsMuted = false;
            }
            // The icon follows MediaPlayer.IsMuted and is stored in toggleSound so that later
            // screens reuse it.
            if (MediaPlayer.IsMuted)
            {
                toggleSound = soundDisabled;
            }
            if (!MediaPlayer.IsMuted)
            {
                toggleSound = soundEnabled;
            }
            btns[index].Image = toggleSound;

        }
         soundToggleDebounce.Start(1);
    }
    private void ToggleMenuAudio()
    {
        Audio(5);
    }
    public void ChangeLanguage()
    {
        // List equality here is by reference, which tells which list menuTexts points at; the main
        // menu is rebuilt to show the new texts.
        if (menuTexts.Equals(menuTextsSuomi))
        {
            menuTexts = menuTextsEnglish;
            Selection();
        }
        else
        {
            menuTexts = menuTextsSuomi;
            Selection();
        }
        

    }
}
