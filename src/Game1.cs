/*
 * Runs a real-time strategy game on the XNA Framework. Initialize builds fixed-size pools of
 * villagers, monsters, pathfinders, projectiles, critters and particle emitters, and LoadContent
 * fills the texture, sound, song and font fields. In each frame, Update either drives the menu
 * screens (main buttons, random-map setup, campaign color, name and save slots, level select,
 * story and options) or, once menu is false, runs the simulation and rebuilds a level whenever
 * restartmap is set; Draw renders the matching screen. Flags such as menu, pause, restartmap and
 * level are shared between both halves of the frame and decide which branches run. A two-slot text
 * file, save.txt, is read on the campaign screen and rewritten when Save is set, and a worker
 * thread builds random maps when asked through ThreadRun and MapReady.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO;
using System.Threading;
namespace deadbuild
{
/// <summary>
/// The framework calls Initialize, then LoadContent, then Update and Draw once per frame. Many
/// fields are public static so that other classes can read and change game state without holding a
/// reference to this object.
/// </summary>
public class Game1 : Game
{
private GraphicsDeviceManager graphics;
private SpriteBatch spriteBatch;
/// <summary>
/// This one generator is passed into map building, unit, critter and particle updates, so they all
/// draw from one shared sequence.
/// </summary>
private Random Rand;
/// <summary>
/// The textures are loaded once in LoadContent and then handed to the Draw methods of the map,
/// building, unit and critter classes on every frame.
/// </summary>
Texture2D Mouse, select, square, square_open, hpbar, ammos, tileset32, nature1, buildingstexture, road, build64, rubble,rubble64;
Texture2D slave, slave_cart, mage, warrior, mary, rose, dwarf, icon, flag, minimarks, minimarks2;
Texture2D monsterTex, monsterTex2, monsterTex3_1, monsterTex3_2, monsterTex4, monsterTex5, monsterTex6, MonsterTex8, MonsterTex9, betalisk;
Texture2D bgbig, boss1, boss2, boss3, bunny, turtle, unicorn, penguin, frog, arma,movecommand;
Texture2D theend, GuiUp, GuiDown, daysgu, minibg, skull, Victory_Tex, Defeat_Tex;
Texture2D grave, ball, captain, elf, elfH, enemyc, scout, darF, magF, rngF, circle;
Texture2D buttons, buttonbg, button, menubuttons, menubg, Mute, tutorialImg;
Texture2D nums, generateTex, res_icon;
/// <summary>
/// The songs and sound effects are public static so that code outside this class can play them,
/// scaled by volume_s, which is zero while muted.
/// </summary>
public static Song MenuSong, Song1, Song2, Song3, Song4, Song5, Song6, Song7, SongT, Battle;
public static SoundEffect Victory_s, Defeat_s, ZombieSpawn_s, Seconds30_s, click_s, hitHq, Vmake, Zhit, resR , hitH, hit1, hit2, hit3, die1, die2, bready,way,way2,click;
private SpriteFont Arial, ArialSmall, ArialMedium; 
/// <summary>
/// Input is read in Draw as well as in Update: hero picks and several GUI hover effects respond to
/// the mouse during drawing.
/// </summary>
private Input input;
public static bool lockcamera = false;
private Camera camera;
public static bool proghelp = false;
/// <summary>
/// These fixed values set the back buffer size in the constructor. Edge scrolling, the GUI bars and
/// the pause overlay are placed against them, so changing them means moving those coordinates too.
/// </summary>
int ScreenHeight = 768, ScreenWidth = 1024;
private Story story;
//Villager
private Makeroll makeroll;
/// <summary>
/// There are 100 fixed slots. Slot 0 is treated apart: the H key selects it and jumps to it, the
/// tutorial camera follows it, and idle counting and the Z key start from slot 1.
/// </summary>
private Villager[] villager;
/// <summary>
/// Monster i is updated with airoad[i + 100] and astar[i + 100], so this array must hold no more
/// entries than villager.
/// </summary>
private Monster[] monster;
public static Random Randz;
//Map,Building,Nature
private Tilemap tilemap;
private Nature nature;
private Buildings buildings;
private PerlinNoise perlinNoise;
/// <summary>
/// The index ranges are assigned by convention: villager i uses entry i, monster i uses entry i +
/// 100, and critter i uses entry i + 80.
/// </summary>
private Astar[] astar;
/// <summary>
/// Entries 0 to 99 go to villagers and 100 to 199 to monsters. Entry 200 is handed to
/// buildings.Update, and every level restart clears its goal and sets its reset flag.
/// </summary>
private AiRoad[] airoad;
/// <summary>
/// These three fields form an FPS counter. Draw increments _total_frames, and once a second Update
/// copies the count into _fps for the window title.
/// </summary>
int _total_frames=0;
float _elapsed_time=0;
int _fps=0;
/// <summary>
/// Recomputed in each game frame from the number of units whose pathfinder has not reached its
/// goal. A busier frame gets a smaller value, from 200 down to 50.
/// </summary>
public static int astarLoop=50;
private Kudit[] kudit;
private Critter[] critter;
/// <summary>
/// These are shared resource totals, shown in the top bar as truncated integers. Population and
/// maxpopulation are recounted from scratch in each game frame.
/// </summary>
public static float wood, food, rock, crystal, population, maxpopulation;
/// <summary>
/// Holds the player color chosen on the campaign screen. It is written to the save file by name, so
/// it must stay one of the six colors offered there.
/// </summary>
public static Color color;
//MiniMap
private Rectangle ColorOrangeRed,ColorCyan,ColorLime,ColorBlack,ColorGold,ColorPink;
//level,name,option
public static string name;
/// <summary>
/// The level value selects the level builder and the music: 0 is a random map, 1 to 7 are campaign
/// levels and 99 is the tutorial. curlevel comes from the save slot, and level select unlocks level
/// n only when curlevel is at least n.
/// </summary>
public static int level, maxlevel, curlevel;
public static bool help;

//particles
private ParticleEngine[] particleEngine;

/// <summary>
/// While pause is set, the simulation branch of Update is skipped and the overlay buttons in Draw
/// take the clicks.
/// </summary>
public static bool pause;
public static bool menu;
public static bool storyTell;
Color MouseColor = Color.White;
//Integers
public static int VillagerLkm, MonsterLkm, KutiLkm, ParticlesLkm, MaxParticlesLkm;
/// <summary>
/// Buildingi is the index of the first selected building, found in each game frame. Any selected
/// building with a higher index is then deselected.
/// </summary>
public static int Buildingi, VillagersOnSelection, MonstersOnSelection, idle, VillagersInMines;
public static int NatureLkm, CritterLkm;
//Bools
public static bool VillagerSelected, BuildingsSelected, MonsterSelected, MagicSchool, Barracks, DrawMiniBg, mute=false;
//int loop
int s1, s2, s3, s4, s5;
Rectangle Minimap;
//timer
public static float TrueGameTime, resettime, TotalGameTime, TrueTotalGameTime, reset;
/// <summary>
/// DayY is the visible height in pixels of the day digit during its roll animation. At 30 the whole
/// digit shows.
/// </summary>
float DayY = 30f;
int DX, onceDay = 0;
/// <summary>
/// While Load is true, the next campaign frame copies the selected save slot into name, curlevel
/// and color. Clicking a slot sets it again.
/// </summary>
bool Load = true;
bool resetTimebool = true;

//Sounds
public static float volume_m, volume_s, volume_mX, volume_sX;
public static bool soundeffects;

/// <summary>
/// These fields animate the move marker. A right click with villagers selected restarts it at frame
/// 0, and it hides again after four frames.
/// </summary>
bool _drawMoveCommand = false;
int _frame1;
int _frame1total;

//menu
Rectangle ContinueRect, RestartRect, InfoRect, MenuRect, ExitRect, BackRect, GoRect, Easy, Medium, CampaingRect, RandomRect, TutorialRect, OptionsRect, ExitMenuRect, Level1, Level2, Level3, Level4, Level5, Level6, Level7;
public static bool restartmap, tutorial, options, campaing, levelselect, RandomCampaing;
/// <summary>
/// wave is the vertical offset of the main menu buttons. It starts at -550 so that the buttons fall
/// in from above and bounce.
/// </summary>
float wave;
float wavevelocity ;
bool buttonfloat;
/// <summary>
/// The once flag makes the hover click sound play a single time each time the cursor enters a
/// button, not on every frame.
/// </summary>
bool once;
/// <summary>
/// The ready flag is a one-frame latch between menu screens. Each screen checks it before acting on
/// GO or Back and sets it at the end of its block, so a single click cannot pass through two
/// screens in the same Update.
/// </summary>
bool ready;
private bool showinfo;
public static bool easy, medium;
string build;
/// <summary>
/// colorid is an index from 0 to 5 into the six player colors, in the order OrangeRed, Cyan, Lime,
/// Black, Gold, Pink. Update maps it to color on every campaign frame.
/// </summary>
int colorid;
/// <summary>
/// caretframe is a counter for the blinking name caret. The caret shows while the counter is above
/// 15, and the counter wraps to 0 after 30, so the caret blinks about every 30 drawn frames.
/// </summary>
float caretframe;

//tutorial colorite
Rectangle help1, help2, help3, help4, help5, help6;

//options
float M_partTime;
/// <summary>
/// particles is the option level from 0 to 3. Only levels 2 and 3 enable the tilemap.Effects call
/// during play.
/// </summary>
int particles;
Rectangle volume_mPos, volume_mMinus, volume_sPos, volume_sMinus, MuteY, MuteN, Particle0, Particle1, Particle2, Particle3, FullscreenY, FullscreenN;
bool fullscreen;

//gradient
public static int gradientID;
public static bool Gradient = true;
Rectangle GradientY, GradientN;

//Savefile
string s_name1, s_map1, s_color1, s_playtime1;
string s_name2, s_map2, s_color2, s_playtime2;
bool save1selected, save2selected;
Rectangle save1, save2, save1_del, save2_del;
/// <summary>
/// Save is set when a campaign level is won. The next menu Update rewrites save.txt with the
/// current name, curlevel and color in the selected slot, then clears it.
/// </summary>
public static bool Save = false;

/// <summary>
/// Both flags are volatile because the worker thread writes them while the game thread polls them
/// in each frame.
/// </summary>
Thread generating;
volatile bool MapReady;
volatile bool ThreadRun;
/// <summary>
/// RandomMapMenu is true while the random-map setup screen (hero, difficulty, GO and Back) is shown
/// in place of the main buttons.
/// </summary>
bool RandomMapMenu;

//Heroes score
public static int herokills = 0;

/// <summary>
/// Sets the back buffer size, the content root and the default volumes before the framework calls
/// Initialize.
/// </summary>
public Game1()
{
graphics = new GraphicsDeviceManager(this);
graphics.PreferredBackBufferWidth = ScreenWidth;
graphics.PreferredBackBufferHeight = ScreenHeight;
graphics.ApplyChanges();
Content.RootDirectory = "Content";
soundeffects = true;
volume_s = 1f;
volume_m = 0.8f;
volume_sX = 1f;
volume_mX = 0.8f;
}

/// <summary>
/// Creates every pool once, at its fixed size. Later loops in Update and Draw rely on these sizes:
/// 100 villagers and monsters, 500 pathfinders, 201 road helpers, 200 projectiles, 20 critters and
/// 1500 emitters.
/// </summary>
protected override void Initialize()
{
//init
Rand = new Random();
Randz = new Random();
input = new Input();
camera = new Camera();
story = new Story();
tilemap = new Tilemap(Rand);
nature = new Nature();
buildings = new Buildings();
makeroll = new Makeroll();
villager = new Villager[100];
for (int i = 0; i < 100; i++)
villager[i] = new Villager();
monster = new Monster[100];
for (int i = 0; i < 100; i++)
monster[i] = new Monster();
astar = new Astar[500];
for (int i = 0; i < 500; i++)
astar[i] = new Astar();
airoad = new AiRoad[201];
for (int i = 0; i < 201; i++)
airoad[i] = new AiRoad();

kudit = new Kudit[200];
for (int i = 0; i < 200; i++)
kudit[i] = new Kudit();
critter = new Critter[20];
for (int i = 0; i < 20; i++)
critter[i] = new Critter();
// Only the first MaxParticlesLkm emitters are ever updated or drawn; the menu return and level
// restarts reset either the first 900 or the first MaxParticlesLkm.
particleEngine = new ParticleEngine[1500];
for (int i = 0; i < 1500; i++)
particleEngine[i] = new ParticleEngine();
//values
color = Color.OrangeRed;
level = 1;
curlevel = 1;
maxlevel = 7;
medium = true;
easy = false;
// The minimap screen rectangle is 80 by 80 pixels. A click at an offset inside it is multiplied by
// 16 to give a camera position in the world.
Minimap = new Rectangle(226, 676, 80, 80);
Camera.Position = new Vector2(ScreenWidth / 2, ScreenHeight / 2);
ContinueRect = new Rectangle(450, 250, 100, 50);
RestartRect = new Rectangle(450, 310, 100, 50);
MenuRect = new Rectangle(450, 430, 100, 50);
ExitRect = new Rectangle(450, 490, 100, 50);
BackRect = new Rectangle(465, 690, 125, 50);
GoRect = new Rectangle(465, 620, 125, 50);
InfoRect = new Rectangle(450, 370, 100, 50);
menu = true;
// wave starts at 0, so this leaves the menu buttons 550 pixels above their rest position for the
// drop-in animation.
wave -= 550f;
ColorOrangeRed = new Rectangle(340, 175, 32, 32);
ColorCyan = new Rectangle(400, 175, 32, 32);
ColorLime = new Rectangle(460, 175, 32, 32);
ColorBlack = new Rectangle(580, 175, 32, 32);
ColorGold = new Rectangle(520, 175, 32, 32);
ColorPink = new Rectangle(640, 175, 32, 32);
MaxParticlesLkm = 1450;
particles = 3;
MuteN = new Rectangle(450, 200, 32, 32);
@MuteY = new Rectangle(520, 200, 32, 32);
FullscreenN = new Rectangle(450, 350, 32, 32);
FullscreenY = new Rectangle(520, 350, 32, 32);
volume_mMinus = new Rectangle(285, 250, 32, 32);
volume_mPos = new Rectangle(375, 250, 32, 32);
volume_sMinus = new Rectangle(585, 250, 32, 32);
volume_sPos = new Rectangle(675, 250, 32, 32);
GradientY = new Rectangle(740, 500, 32, 32);
GradientN = new Rectangle(810, 500, 32, 32);
Particle0 = new Rectangle(425, 475, 32, 32);
Particle1 = new Rectangle(475, 475, 32, 32);
Particle2 = new Rectangle(525, 475, 32, 32);
Particle3 = new Rectangle(575, 475, 32, 32);
Level1 = new Rectangle(345, 500, 20, 20);
Level2 = new Rectangle(445, 515, 20, 20);
Level3 = new Rectangle(430, 445, 20, 20);
Level4 = new Rectangle(435, 348, 20, 20);
Level5 = new Rectangle(540, 453, 20, 20);
Level6 = new Rectangle(655, 450, 20, 20);
Level7 = new Rectangle(615, 370, 20, 20);
build = "Version 1.1.1";
name = "Unknown";
// Sets the default hero choice. The hero portraits drawn in the menu switch this value between 4,
// 5 and 6.
tilemap.heroid = 5;
//Savefile
if (!File.Exists("save.txt"))
{
// Writes a header line, then two slots of four lines each: name, highest level, color name and
// play time. Every reader and writer of this file assumes exactly that order.
using (StreamWriter outputFile = new StreamWriter("save.txt"))
{
outputFile.WriteLine("Deadbuild saves - Made by Sydeno aka. @Altavio");
outputFile.WriteLine("Unknown");
outputFile.WriteLine("1");
outputFile.WriteLine("OrangeRed");
outputFile.WriteLine("00:00:00");
outputFile.WriteLine("Unknown");
outputFile.WriteLine("1");
outputFile.WriteLine("OrangeRed");
outputFile.WriteLine("00:00:00");
outputFile.Close();
}
}
// Slot 1 starts selected, and Load starts true, so opening the campaign screen the first time
// loads slot 1.
save1selected = true;
//generating
generating = new Thread(generate);
generating.Interrupt();
base.Initialize();
}

/// <summary>
/// Asset names are relative to the Content root. Content.Load throws if an asset is missing, so
/// every name here must match a built content item.
/// </summary>
protected override void LoadContent()
{
//texture
spriteBatch = new SpriteBatch(GraphicsDevice);
Mouse = Content.Load<Texture2D>("Textures/mouse");
movecommand = Content.Load<Texture2D>("Textures/movecommand");
select = Content.Load<Texture2D>("Textures/selection");
square = Content.Load<Texture2D>("Textures/square");
square_open = Content.Load<Texture2D>("Textures/square_open");
hpbar = Content.Load<Texture2D>("Textures/hpbar");
icon = Content.Load<Texture2D>("Textures/marks");
flag = Content.Load<Texture2D>("Textures/flag");
ammos = Content.Load<Texture2D>("Textures/kudit");
minimarks = Content.Load<Texture2D>("Textures/minimarks");
minimarks2 = Content.Load<Texture2D>("Textures/minimarks2");
minibg = Content.Load<Texture2D>("Textures/minibg");
skull = Content.Load<Texture2D>("Textures/skull");
Defeat_Tex = Content.Load<Texture2D>("Textures/Defeat");
Victory_Tex = Content.Load<Texture2D>("Textures/Victory");
captain = Content.Load<Texture2D>("Textures/Captain4");
enemyc = Content.Load<Texture2D>("Textures/enemy captain 2");
elf = Content.Load<Texture2D>("Textures/elf4_2");
elfH = Content.Load<Texture2D>("Textures/elf5");
scout = Content.Load<Texture2D>("Textures/scout4");
mary = Content.Load<Texture2D>("Textures/Mary");
rose = Content.Load<Texture2D>("Textures/rose");
dwarf = Content.Load<Texture2D>("Textures/dwarf");
darF = Content.Load<Texture2D>("Textures/darF");
magF = Content.Load<Texture2D>("Textures/magF");
rngF = Content.Load<Texture2D>("Textures/rngF");
grave = Content.Load<Texture2D>("Textures/herograve");
theend= Content.Load<Texture2D>("Textures/theend");
res_icon = Content.Load<Texture2D>("Textures/res_icons");
ball = Content.Load<Texture2D>("Textures/particles/ball");
circle = Content.Load<Texture2D>("Textures/circlee");
tileset32 = Content.Load<Texture2D>("Textures/tileset32_3");
nature1 = Content.Load<Texture2D>("Textures/nature_3");
buildingstexture = Content.Load<Texture2D>("Textures/BUILDINGS_22");
road = Content.Load<Texture2D>("Textures/roadtiles2"); 
build64 = Content.Load<Texture2D>("Textures/64x64build");
rubble = Content.Load<Texture2D>("Textures/rubble_1");
rubble64 = Content.Load<Texture2D>("Textures/rubble64");
slave = Content.Load<Texture2D>("Textures/slaveC");
slave_cart = Content.Load<Texture2D>("Textures/slave_cart");
mage = Content.Load<Texture2D>("Textures/mage");
warrior = Content.Load<Texture2D>("Textures/warrior");
monsterTex = Content.Load<Texture2D>("Textures/enemy_sprite");
monsterTex2 = Content.Load<Texture2D>("Textures/enemy_sprite2");
monsterTex3_1 = Content.Load<Texture2D>("Textures/monsterTex4_1");
monsterTex3_2 = Content.Load<Texture2D>("Textures/mosnterTex4");
monsterTex4 = Content.Load<Texture2D>("Textures/TnTZombie");
monsterTex5 = Content.Load<Texture2D>("Textures/monsterTex5");
monsterTex6 = Content.Load<Texture2D>("Textures/monsterTex6");
MonsterTex8 = Content.Load<Texture2D>("Textures/Ghost");
MonsterTex9 = Content.Load<Texture2D>("Textures/healz");
betalisk = Content.Load<Texture2D>("Textures/betalisk");
boss1 = Content.Load<Texture2D>("Textures/boss1_2");
boss2 = Content.Load<Texture2D>("Textures/boss2_1");
boss3 = Content.Load<Texture2D>("Textures/boss3_2");
bunny = Content.Load<Texture2D>("Textures/critter_rabbit");
turtle = Content.Load<Texture2D>("Textures/critter_turtle");
unicorn = Content.Load<Texture2D>("Textures/critter_uni");
frog = Content.Load<Texture2D>("Textures/critter_frog");
arma = Content.Load<Texture2D>("Textures/critter_arma");
penguin = Content.Load<Texture2D>("Textures/critter_penquin");
GuiUp = Content.Load<Texture2D>("Textures/gui yläbar");
GuiDown = Content.Load<Texture2D>("Textures/gui alabar");
daysgu = Content.Load<Texture2D>("Textures/days");
nums = Content.Load<Texture2D>("Textures/nums");
buttonbg = Content.Load<Texture2D>("Textures/menu/button bg");
buttons = Content.Load<Texture2D>("Textures/menu/buttons2");
button = Content.Load<Texture2D>("Textures/menu/button");
menubg = Content.Load<Texture2D>("Textures/menu/menu1");
menubuttons = Content.Load<Texture2D>("Textures/menu/menubuttons");
tutorialImg = Content.Load<Texture2D>("Textures/menu/tutorialbg");
Mute = Content.Load<Texture2D>("Textures/menu/mute");
bgbig = Content.Load<Texture2D>("Textures/bgbig");
generateTex = Content.Load<Texture2D>("Textures/menu/generate");

//sounds
Victory_s = Content.Load<SoundEffect>("Sounds/SoundEffects/Victory");
Defeat_s = Content.Load<SoundEffect>("Sounds/SoundEffects/Defeat");
Seconds30_s = Content.Load<SoundEffect>("Sounds/SoundEffects/30seconds");
click_s = Content.Load<SoundEffect>("Sounds/SoundEffects/button_click");
hitHq = Content.Load<SoundEffect>("Sounds/SoundEffects/hitHq");
Vmake = Content.Load<SoundEffect>("Sounds/SoundEffects/Vmake");
Zhit = Content.Load<SoundEffect>("Sounds/SoundEffects/zombiepunch");
resR = Content.Load<SoundEffect>("Sounds/SoundEffects/resR");
hitH = Content.Load<SoundEffect>("Sounds/SoundEffects/sfx");
hit1 = Content.Load<SoundEffect>("Sounds/SoundEffects/hit3");
hit2 = Content.Load<SoundEffect>("Sounds/SoundEffects/hit1");
hit3 = Content.Load<SoundEffect>("Sounds/SoundEffects/hit2");
die1 = Content.Load<SoundEffect>("Sounds/SoundEffects/die1");
die2= Content.Load<SoundEffect>("Sounds/SoundEffects/di2");
bready = Content.Load<SoundEffect>("Sounds/SoundEffects/bready");
way= Content.Load<SoundEffect>("Sounds/SoundEffects/way");
way2= Content.Load<SoundEffect>("Sounds/SoundEffects/way2");
click= Content.Load<SoundEffect>("Sounds/SoundEffects/click");

MenuSong=Content.Load<Song>("Sounds/Songs/db_intro");
Song1=Content.Load<Song>("Sounds/Songs/01 A Night Of Dizzy Spells");
Song2=Content.Load<Song>("Sounds/Songs/04 All of Us");
Song3=Content.Load<Song>("Sounds/Songs/02 Underclocked (underunderclocked mix)");
Song4=Content.Load<Song>("Sounds/Songs/10 Arpanauts");
Song5=Content.Load<Song>("Sounds/Songs/03 Chibi Ninja");
Song6=Content.Load<Song>("Sounds/Songs/06 Searching");
Song7=Content.Load<Song>("Sounds/Songs/01 HHavok-intro");
SongT=Content.Load<Song>("Sounds/Songs/Jumpshot");
Battle=Content.Load<Song>("Sounds/Songs/thebattle");

//font
Arial = Content.Load<SpriteFont>("Fonts/Arial");
ArialSmall= Content.Load<SpriteFont>("Fonts/ArialSmall");
ArialMedium= Content.Load<SpriteFont>("Fonts/ArialMedium");
}

protected override void UnloadContent()
{
}
//generate
public void generate()
{
// This loop runs for the whole life of the process and polls ThreadRun. Setting ThreadRun true on
// the game thread asks for one new 480-size noise map. The loop clears ThreadRun itself once the
// map is built, and Update then picks up the result through MapReady. As a background thread it
// ends with the process.
Thread.CurrentThread.IsBackground = true;
while (true)
{
if (ThreadRun)
{
// The map is 480 by 480 with a seed from 0 to 999. The result is published through the perlinNoise
// field that the game thread then passes to tilemap.LevelRandom.
perlinNoise = new PerlinNoise(480, Rand.Next(0, 1000), Rand);
// MapReady mirrors the noise object's own ready flag. Update clears both once it has built the
// level.
MapReady = perlinNoise.ready;
ThreadRun = false;
}
}
}
protected override void OnExiting(Object sender, EventArgs args)
{
base.OnExiting(sender, args);
}
/// <summary>
/// Runs in this order: timers and the FPS counter; mouse, camera and zoom; volume; then the menu
/// screens, or music, pause handling and the simulation; and finally level restarts and selection
/// bookkeeping, all inside the not-paused game branch.
/// </summary>
protected override void Update(GameTime gameTime)
{

// Subtracting the level start stamp makes both values count seconds since the current level began.
// For example, a level started at 300 s reads 12 at total time 312.
TotalGameTime = (float)(gameTime.TotalGameTime.TotalSeconds) - reset;
TrueTotalGameTime = (float)(gameTime.TotalGameTime.TotalSeconds) - reset;
Window.Title = "deadbuild fps:" + _fps;
_elapsed_time+= (float)(gameTime.ElapsedGameTime.TotalMilliseconds);
// Once a second the count of Draw calls becomes the shown FPS, and the counter starts again.
if (_elapsed_time>=1000)
{
    _fps=_total_frames;
    _total_frames=0;
    _elapsed_time=0;
}

// Escape closes the game only from the menu. During play it opens the pause overlay in the game
// branch further down.
if(input.JustPressed(Keys.Escape) && menu)
{
this.Exit();
}
input.Update();
if (input.JustPressed(Keys.F2)) proghelp = false;
// Inverting the camera matrix maps the screen-space mouse into world space, which world clicks and
// the move marker use.
Matrix inverseMatrix = Matrix.Invert(camera.get_transformation());
input.MouseWorldPosition = Vector2.Transform(input.MousePosition, inverseMatrix);
// Releasing the left button clears the drag selection rectangle's corners, so the next drag starts
// fresh.
if (input.LeftMouseReleased())
{
input.select = false;
input.X = 0;
input.Y = 0;
input.X2 = 0;
input.Y2 = 0;
}
// Moves the camera by _Speed when the mouse is within a pixel or two of a screen edge, and by
// twice _Speed when an arrow key is held.
if (!lockcamera)
{
if (input.MousePosition.X <= 1)
{
input.MousePosition.X = 0;
Camera.Position.X -= camera._Speed;
}
if (input.MousePosition.X >= ScreenWidth-2)
{
input.MousePosition.X = ScreenWidth;
Camera.Position.X += camera._Speed;
}
if (input.MousePosition.Y >= ScreenHeight-2)
{
input.MousePosition.Y = ScreenHeight;
Camera.Position.Y += camera._Speed;
}
if (input.MousePosition.Y <= 0)
{
input.MousePosition.Y = 0;
Camera.Position.Y -= camera._Speed;
}
if (input.IsHeld(Keys.Left)) Camera.Position.X -= camera._Speed * 2;
if (input.IsHeld(Keys.Right)) Camera.Position.X += camera._Speed * 2;
if (input.IsHeld(Keys.Down)) Camera.Position.Y += camera._Speed * 2;
if (input.IsHeld(Keys.Up)) Camera.Position.Y -= camera._Speed * 2;

}
if (lockcamera)
{
if (level == 99)
{
Camera.Position = villager[0].Position;
}
}
//Kameraa ei voida vetää yli maailman rajojen, niin se ei enää näytä tyhjää taustaa
if (Camera.Position.Y < 0) Camera.Position.Y = 0;
if (Camera.Position.Y > 1000) Camera.Position.Y = 1000;
if (Camera.Position.X < 0) Camera.Position.X = 0;
if (Camera.Position.X > 1000) Camera.Position.X = 1000;
// Each frame in which the wheel value went down or up changes the zoom by 0.1. The old value is
// then stored so that one notch counts once.
if (input.mousescroll < input.oldmousescroll)
camera.Zoom -= 0.1f;
if (input.mousescroll > input.oldmousescroll)
camera.Zoom += 0.1f;
input.oldmousescroll = input.mousescroll;

// Recomputes the applied volumes in every frame, so unmuting restores the user's settings straight
// away.
if(mute)
{
volume_m = 0f;
volume_s = 0f;
}
if(!mute)
{
volume_m = volume_mX;
volume_s = volume_sX;
}
MediaPlayer.Volume = volume_m;

// Skipped while a random map is generating, so no menu click is handled then; Draw shows the
// generating image instead.
if(menu && !ThreadRun)
{
    // Spawns one emitter near the top center every 0.01 seconds of game time, with a random angle
    // and grey alpha, for the menu's falling-particle backdrop.
    if(TrueTotalGameTime>M_partTime)
    {
        int xD = Rand.Next(3,7);
                particleEngine[ParticlesLkm].MakeEmmiter((Rand.Next(15,50)*0.1f), 0.1f, 0.005f, Rand.Next(0, 613),
                new Vector2(500, -10), new Color(50, 50, 50, Rand.Next(20, 150)), Color.Pink, new Vector2(1, 1), new Vector2(5, 5),6f, 2,false, 0.01f,false);
                M_partTime = TrueTotalGameTime+0.01f;
    }
    for (int i = 0; i < MaxParticlesLkm; i++)
    particleEngine[i].Update(gameTime,Rand);
if (MediaPlayer.State != MediaState.Playing)
{
MediaPlayer.Play(MenuSong);
}
pause = false;
// The button rectangles are rebuilt from wave in each frame, so hit tests move together with the
// drop animation.
CampaingRect = new Rectangle(450, 250+(int)wave, 125, 50);
RandomRect = new Rectangle(450, 310+(int)wave, 125, 50);
TutorialRect = new Rectangle(450, 370+(int)wave, 125, 50);
OptionsRect = new Rectangle(450, 430+(int)wave, 125, 50);
ExitMenuRect = new Rectangle(450, 490+(int)wave, 125, 50);
//Nämä ei kikkaile muie valikko
if (!campaing && !options && !tutorial && !RandomMapMenu) {
if (input.MouseRectScreen.Intersects(CampaingRect) || input.MouseRectScreen.Intersects(TutorialRect) || input.MouseRectScreen.Intersects(RandomRect) || input.MouseRectScreen.Intersects(OptionsRect) || input.MouseRectScreen.Intersects(ExitMenuRect))
{
if(!once)
{
once=true;
click_s.Play(volume_s,0,0);
}
}else once = false;

}
// Gravity-like motion: velocity grows by 0.045 per frame while below 0, and above 0 it is pulled
// back by 0.165. Once it has overshot (buttonfloat) and falls back to 0 or below, velocity is
// zeroed so the buttons come to rest. From -550 the first fall takes roughly 156 frames.
wave += wavevelocity;
if (buttonfloat && wave < 50 && wave > 0 && wavevelocity < 0)
wavevelocity += 0.045f;
if (wave > 0)
{
wavevelocity -= 0.165f;
buttonfloat = true;
}
else
{
wavevelocity += 0.045f;
if (buttonfloat)
wavevelocity = 0;
}
// Buttons
if (input.MouseRectScreen.Intersects(CampaingRect) && input.LeftMousePressed() && !campaing && !tutorial && !options && !RandomMapMenu){
campaing = true;
}
if(input.MouseRectScreen.Intersects(RandomRect) && input.LeftMousePressed() && !campaing && !tutorial && !options && !RandomMapMenu){
{
RandomMapMenu=true;
}
}
// On the first GO the thread is started, then ThreadRun hands the work to it. The whole menu block
// pauses until the worker clears ThreadRun, after which MapReady carries the result.
if(RandomMapMenu){
if(input.MouseRectScreen.Intersects(GoRect) && input.LeftMousePressed() && !ready)
{
if(generating.ThreadState==ThreadState.Unstarted)generating.Start();
ThreadRun = true;
}
if(input.MouseRectScreen.Intersects(BackRect) && input.LeftMousePressed() && !ready){
RandomMapMenu = false;
}
ready = false;
Easy = new Rectangle(400, 200, 32, 32);
Medium = new Rectangle(550, 200, 32, 32);
if (input.MouseRectScreen.Intersects(Easy) && input.LeftMousePressed()) {
easy = true;
medium = false;
}
if (input.MouseRectScreen.Intersects(Medium) && input.LeftMousePressed()) {
easy = false;
medium = true;
}if(MapReady)
{
perlinNoise.ready=false;
MapReady=false;
ThreadRun = false;
RandomMapMenu = false;
resetTimebool = true;
level = 0;
MediaPlayer.Stop();
restartmap = false;
tilemap.night = false;
for (int i = 0; i < 100; i++)
{
villager[i].Reset();
monster[i].Reset();
}
// Restamping reset and clearing both time offsets makes the new level's clock start at zero.
reset = (float)(gameTime.TotalGameTime.TotalSeconds);
resettime = 0;
TrueGameTime = 0;
                for (int i = 0; i < 200; i++) kudit[i].Reset();
                for (int i = 0; i < 900; i++) particleEngine[i].Reset();
                for (int i = 0; i < 20; i++) critter[i].Reset(); airoad[200].goal = false;
                airoad[200].reset = true; nature.Reset();
buildings.Reset();
tilemap.Reset();
tilemap.LevelRandom(nature, buildings, villager, astar, airoad, gameTime, Rand, monster,critter,perlinNoise);
gradientID=Rand.Next(0,4);
RandomCampaing = true;
menu = false;
}}
if(campaing)
{
if(!levelselect && !storyTell)
{
// Clicking a swatch sets colorid, and the chain below turns it into color in every frame. colorid
// values outside 0 to 5 leave color unchanged.
if(input.MouseRectScreen.Intersects(ColorOrangeRed) && input.LeftMousePressed())colorid=0;
if(input.MouseRectScreen.Intersects(ColorCyan) && input.LeftMousePressed())colorid=1;
if(input.MouseRectScreen.Intersects(ColorLime) && input.LeftMousePressed())colorid=2;
if(input.MouseRectScreen.Intersects(ColorBlack) && input.LeftMousePressed())colorid=3;
if(input.MouseRectScreen.Intersects(ColorGold) && input.LeftMousePressed())colorid=4;
if(input.MouseRectScreen.Intersects(ColorPink) && input.LeftMousePressed())colorid=5;
if(colorid==0) color = Color.OrangeRed;
if(colorid==1) color = Color.Cyan;
if(colorid==2) color = Color.Lime;
if(colorid==3) color = Color.Black;
if(colorid==4) color = Color.Gold;
if(colorid==5) color = Color.Pink;
// The Input object edits the typed name and returns it, so name follows the keyboard while this
// screen is open.
input.WriteString(name);
name = input.name;
//Save Reader
try
{
    using (StreamReader reader = new System.IO.StreamReader("save.txt"))
    {
        while (!reader.EndOfStream)
        {
            string line = reader.ReadLine();
            s_name1 = reader.ReadLine();
            s_map1 = reader.ReadLine();
            s_color1 = reader.ReadLine();
            s_playtime1 = reader.ReadLine();
            s_name2 = reader.ReadLine();
            s_map2 = reader.ReadLine();
            s_color2 = reader.ReadLine();
            s_playtime2 = reader.ReadLine();
        }
    }
}
catch
{
    Console.WriteLine("Error in save.txt");
}
save1 = new Rectangle(100, 680, 32, 32);
save2 = new Rectangle(250, 680, 32, 32);
if(input.LeftMousePressed() && save1.Intersects(input.MouseRectScreen))
{
    save1selected = true;
    save2selected = false;
    Load = true;
}
if(input.LeftMousePressed() && save2.Intersects(input.MouseRectScreen))
{
    save1selected = false;
    save2selected = true;
    Load = true;
}
// Applies the selected slot once per selection, and only when no save is pending. After this,
// typing and color clicks are not overwritten until another slot is clicked.
if(save1selected && Load  && !Save)
{
    name = s_name1;
    curlevel = int.Parse(s_map1);
    if(s_color1=="OrangeRed") colorid=0;
    if(s_color1=="Cyan") colorid=1;
    if(s_color1=="Lime") colorid=2;
    if(s_color1=="Black") colorid=3;
    if(s_color1=="Gold") colorid=4;
    if(s_color1=="Pink") colorid=5;
    level=1;
    Load=false;
}
if(save2selected && Load  && !Save)
{
    name = s_name2;
    curlevel = int.Parse(s_map2);
    if(s_color2=="OrangeRed") colorid=0;
    if(s_color2=="Cyan") colorid=1;
    if(s_color2=="Lime") colorid=2;
    if(s_color2=="Black") colorid=3;
    if(s_color2=="Gold") colorid=4;
    if(s_color2=="Pink") colorid=5;
    level=1;
   Load=false;
}
save1_del = new Rectangle(164, 680, 32, 32);
save2_del = new Rectangle(314, 680, 32, 32);
// Deleting a slot rewrites the file with that slot set to defaults and the other slot copied from
// what was last read. The change shows after the next read, one frame later.
if(input.LeftMousePressed() && save1_del.Intersects(input.MouseRectScreen))
{
    using (StreamWriter outputFile = new StreamWriter("save.txt"))
	{
		outputFile.WriteLine("Deadbuild saves - Made by Sydeno aka. @Altavio");
		outputFile.WriteLine("Unknown");
		outputFile.WriteLine("1");
		outputFile.WriteLine("OrangeRed");
		outputFile.WriteLine("00:00:00");
		outputFile.WriteLine(s_name2);
		outputFile.WriteLine(s_map2);
		outputFile.WriteLine(s_color2);
		outputFile.WriteLine(s_playtime2);
		outputFile.Close();
	}
}
if(input.LeftMousePressed() && save2_del.Intersects(input.MouseRectScreen))
{
    using (StreamWriter outputFile = new StreamWriter("save.txt"))
	{
		outputFile.WriteLine("Deadbuild saves - Made by Sydeno aka. @Altavio");
		outputFile.WriteLine(s_name1);
		outputFile.WriteLine(s_map1);
		outputFile.WriteLine(s_color1);
		outputFile.WriteLine(s_playtime1);
		outputFile.WriteLine("Unknown");
		outputFile.WriteLine("1");
		outputFile.WriteLine("OrangeRed");
		outputFile.WriteLine("00:00:00");
		outputFile.Close();
	}
}
// GO opens level select. A level left at 0 or 99 by a random map or the tutorial is first turned
// back into 1, so a campaign level is always chosen.
if(input.MouseRectScreen.Intersects(GoRect) && input.LeftMousePressed() && !ready){
if(level==0 || level == 99) level = 1;
story.Reset(TotalGameTime);
levelselect = true;
}
if(input.MouseRectScreen.Intersects(BackRect) && input.LeftMousePressed() && !ready){
campaing = false;
storyTell = false;
}
ready = false;
}
// A level button works only when curlevel unlocks it. For example, with curlevel 3 only levels 1
// to 3 react, and the rest are drawn gray.
if(levelselect && !storyTell)
{
if(input.MouseRectScreen.Intersects(Level1) && input.LeftMousePressed())
{
level = 1;
story.Reset(TotalGameTime);
}
if(curlevel>1)
if(input.MouseRectScreen.Intersects(Level2) && input.LeftMousePressed())
{
level = 2;
story.Reset(TotalGameTime);
}
if(curlevel>2)
if(input.MouseRectScreen.Intersects(Level3) && input.LeftMousePressed())
{
level = 3;
story.Reset(TotalGameTime);
}
if(curlevel>3)
if(input.MouseRectScreen.Intersects(Level4) && input.LeftMousePressed())
{
level = 4;
story.Reset(TotalGameTime);
}
if(curlevel>4)
if(input.MouseRectScreen.Intersects(Level5) && input.LeftMousePressed())
{
level = 5;
story.Reset(TotalGameTime);
}
if(curlevel>5)
if(input.MouseRectScreen.Intersects(Level6) && input.LeftMousePressed())
{
level = 6;
story.Reset(TotalGameTime);
}
if(curlevel>6)
if(input.MouseRectScreen.Intersects(Level7) && input.LeftMousePressed())
{
level = 7;
story.Reset(TotalGameTime);
}
Easy = new Rectangle(400, 200, 32, 32);
Medium = new Rectangle(550, 200, 32, 32);
if (input.MouseRectScreen.Intersects(Easy) && input.LeftMousePressed()) {
easy = true;
medium = false;
}
if (input.MouseRectScreen.Intersects(Medium) && input.LeftMousePressed()) {
easy = false;
medium = true;
}
// Here GO needs ready to be true. The campaign block cleared ready earlier in this same Update, so
// the click that opened this screen cannot also start the story.
if(input.MouseRectScreen.Intersects(GoRect) && input.LeftMousePressed() && ready){
story.Reset(TotalGameTime);
storyTell = true;
}
if(input.MouseRectScreen.Intersects(BackRect) && input.LeftMousePressed() && ready){
levelselect = false;
storyTell = false;
}
ready = true;
story.UpdateTitle();
}
// GO on the story screen sets restartmap and leaves the menu. Because the game branch runs in the
// same Update, the chosen level is rebuilt before the next Draw.
if(storyTell)
{
story.Update(TotalGameTime, input);
if(input.MouseRectScreen.Intersects(GoRect) && input.LeftMousePressed() && !ready){
restartmap=true;
storyTell = false;
menu = false;
}
if(input.MouseRectScreen.Intersects(BackRect) && input.LeftMousePressed() && !ready){
levelselect = true;
storyTell = false;
}
ready = false;
}
}
// Writes the whole file from the current name, curlevel and color into the selected slot, and
// keeps the other slot as last read. The color is stored by name so that the reader can match it
// back.
if(Save)
{
using (StreamWriter outputFile = new StreamWriter("save.txt"))
{

if(save1selected){
outputFile.WriteLine("Deadbuild saves - Made by Sydeno aka. @Altavio");
outputFile.WriteLine(name);
outputFile.WriteLine(curlevel);
if(color==Color.OrangeRed) outputFile.WriteLine("OrangeRed");
if(color==Color.Cyan) outputFile.WriteLine("Cyan");
if(color==Color.Lime) outputFile.WriteLine("Lime");
if(color==Color.Black) outputFile.WriteLine("Black");
if(color==Color.Gold) outputFile.WriteLine("Gold");
if(color==Color.Pink) outputFile.WriteLine("Pink");
outputFile.WriteLine("00:00:00");
outputFile.WriteLine(s_name2);
outputFile.WriteLine(s_map2);
outputFile.WriteLine(s_color2);
outputFile.WriteLine(s_playtime2);
}
if(save2selected){
outputFile.WriteLine("Deadbuild saves - Made by Sydeno aka. @Altavio");
outputFile.WriteLine(s_name1);
outputFile.WriteLine(s_map1);
outputFile.WriteLine(s_color1);
outputFile.WriteLine(s_playtime1);
outputFile.WriteLine(name);
outputFile.WriteLine(curlevel);
if(color==Color.OrangeRed) outputFile.WriteLine("OrangeRed");
if(color==Color.Cyan) outputFile.WriteLine("Cyan");
if(color==Color.Lime) outputFile.WriteLine("Lime");
if(color==Color.Black) outputFile.WriteLine("Black");
if(color==Color.Gold) outputFile.WriteLine("Gold");
if(color==Color.Pink) outputFile.WriteLine("Pink");
outputFile.WriteLine("00:00:00");
}
outputFile.Close();
}
Save = false;
}
if (input.MouseRectScreen.Intersects(OptionsRect) && input.LeftMousePressed()
&& !campaing && !tutorial && !options && !RandomMapMenu) options=true;
// The volume buttons act while held, at 0.01 per frame, clamped to 0 to 1. For example, holding
// plus for 20 frames at 0.8 gives 1.0, the clamp.
if(options){
if(input.MouseRectScreen.Intersects(MuteN) && input.LeftMousePressed())mute = false;
if(input.MouseRectScreen.Intersects(MuteY) && input.LeftMousePressed())mute = true;
if(input.MouseRectScreen.Intersects(volume_sMinus) && input.LeftMouseDown())volume_sX -= 0.01f;
if(input.MouseRectScreen.Intersects(volume_sPos) && input.LeftMouseDown())volume_sX += 0.01f;
if(input.MouseRectScreen.Intersects(volume_mMinus) && input.LeftMouseDown())volume_mX -= 0.01f;
if(input.MouseRectScreen.Intersects(volume_mPos) && input.LeftMouseDown())volume_mX += 0.01f;
if(volume_sX < 0f) volume_sX = 0f;if(volume_sX > 1f) volume_sX = 1f;
if(volume_mX < 0f) volume_mX = 0f;if(volume_mX > 1f) volume_mX = 1f;
if(input.MouseRectScreen.Intersects(Particle0) && input.LeftMouseDown())particles=0;
if(input.MouseRectScreen.Intersects(Particle1) && input.LeftMouseDown())particles=1;
if(input.MouseRectScreen.Intersects(Particle2) && input.LeftMouseDown())particles=2;
if(input.MouseRectScreen.Intersects(Particle3) && input.LeftMouseDown())particles=3;
// Maps the option level to the number of active particle slots: off 0, low 150, medium 500, high
// 1450.
if(particles==0)MaxParticlesLkm = 0;
if(particles==1)MaxParticlesLkm = 150;
if(particles==2)MaxParticlesLkm = 500;
if(particles==3)MaxParticlesLkm = 1450;
if(input.MouseRectScreen.Intersects(FullscreenY) && input.LeftMousePressed())
{
fullscreen = true;
graphics.IsFullScreen = true;
graphics.ApplyChanges();
}
if(input.MouseRectScreen.Intersects(FullscreenN) && input.LeftMousePressed())
{
fullscreen = false;
graphics.IsFullScreen = false;
graphics.ApplyChanges();
}
if(input.MouseRectScreen.Intersects(GradientN) && input.LeftMousePressed())
Gradient = false;
if(input.MouseRectScreen.Intersects(GradientY) && input.LeftMousePressed())
Gradient = true;
if(input.JustPressed(Keys.Space)) options=false;
if(input.MouseRectScreen.Intersects(BackRect) && input.LeftMousePressed()) options=false;
if(input.MouseRectScreen.Intersects(BackRect)) {
if(!once)
{
once=true;
click_s.Play(volume_s,0,0);
}
}else once=false;
}
// The tutorial button leaves the menu at once as level 99. The restart block in the game branch
// builds the tutorial level in the same frame.
if (input.MouseRectScreen.Intersects(TutorialRect) && input.LeftMousePressed()
&& !campaing && !tutorial && !options && !RandomMapMenu) {
menu = false;
level = 99;
restartmap=true;
}
if(tutorial){
if(input.JustPressed(Keys.Space))tutorial = false;
if(input.MouseRectScreen.Intersects(BackRect) && input.LeftMousePressed())tutorial = false;

}
//Nää toimii menu muodossa
if (input.MouseRectScreen.Intersects(ExitMenuRect) && input.LeftMousePressed()
&& !campaing && !tutorial && !options && !RandomMapMenu) {
    this.Exit();

}
}
// Starts the level's song whenever nothing is playing, so each song repeats until the level
// changes. Random maps (level 0) pick one of the seven songs, because Rand.Next(1, 8) returns 1 to
// 7.
if(!menu)
{
if(level == 1 && MediaPlayer.State != MediaState.Playing)
{
MediaPlayer.Play(Song1);
}
if(level == 2 && MediaPlayer.State != MediaState.Playing)
{
MediaPlayer.Play(Song2);
}
if(level == 3 && MediaPlayer.State != MediaState.Playing)
{
MediaPlayer.Play(Song3);
}
if(level == 4 && MediaPlayer.State != MediaState.Playing)
{
MediaPlayer.Play(Song4);
}
if(level == 5 && MediaPlayer.State != MediaState.Playing)
{
MediaPlayer.Play(Song5);
}
if(level == 6 && MediaPlayer.State != MediaState.Playing)
{
MediaPlayer.Play(Song6);
}
if(level == 7 && MediaPlayer.State != MediaState.Playing)
{
MediaPlayer.Play(Song7);
}
if(level == 99 && MediaPlayer.State != MediaState.Playing)
{
MediaPlayer.Play(SongT);
}
if(level == 0 && MediaPlayer.State != MediaState.Playing)
{
int x = Rand.Next(1,8);
if(x==1)MediaPlayer.Play(Song1);
if(x==2)MediaPlayer.Play(Song2);
if(x==3)MediaPlayer.Play(Song3);
if(x==4)MediaPlayer.Play(Song4);
if(x==5)MediaPlayer.Play(Song5);
if(x==6)MediaPlayer.Play(Song6);
if(x==7)MediaPlayer.Play(Song7);
}
}
// If non menu buttonseee
if(pause && !menu){
resettime = TotalGameTime - TrueGameTime;
if (input.JustPressed(Keys.Enter) || input.MouseRectScreen.Intersects(ContinueRect) && input.LeftMousePressed() && !showinfo) {
pause = false;
}
if (input.MouseRectScreen.Intersects(RestartRect) && input.LeftMousePressed() && !showinfo) {
pause = false;
restartmap = true;
// Restarting a random map regenerates it: the generate thread is asked again, and the menu shows
// the random-map screen until the new map is ready.
if (level == 0) {
ThreadRun = true;
menu = true;
RandomMapMenu = true;
}
}
// Going back to the menu resets the button animation so the buttons drop in again, and clears the
// leftover menu particles.
if (input.MouseRectScreen.Intersects(MenuRect) && input.LeftMousePressed() && !showinfo) {
MediaPlayer.Stop();
menu = true;
wave = -550f;
wavevelocity = 0;
buttonfloat = false;
campaing = false;
tutorial = false;
for (int i = 0; i < 900; i++) particleEngine[i].Reset();
}
if (input.MouseRectScreen.Intersects(InfoRect) && input.LeftMousePressed()) {
showinfo = true;
}
if (showinfo && input.JustPressed(Keys.Space)) showinfo = false;
if (input.MouseRectScreen.Intersects(ExitRect) && input.LeftMousePressed() && !showinfo)
{
this.Exit();
}
}
// This branch holds every later step of Update, including the restart blocks and base.Update, so
// none of them run while paused or in the menu.
if(!pause && !menu){
TrueGameTime = TotalGameTime - resettime;
if(input.JustPressed(Keys.Escape)){
pause = true;
}
if(input.JustPressed(Keys.M)) mute = true;
if(input.JustPressed(Keys.N)) mute = false;
tilemap.Objectives(buildings, nature, monster);
makeroll.Update(gameTime);
// Only the medium and high particle levels let the map spawn its effects.
if (particles>1)
tilemap.Effects(buildings, nature, particleEngine, Rand, input);
// Once victory or defeat is set, units, buildings and nature stop updating, but the rest of the
// frame still runs.
if (!tilemap.Victory && !tilemap.Defeat)
{
nature.Update(input, tilemap,villager);
buildings.Update(input, makeroll, tilemap, monster, kudit,villager,airoad[200],astar,particleEngine,TrueGameTime,Rand);
// When building 0 is dead and has id 18, buildings 1 to 3 are marked dead as well.
if(!buildings.elossa[0] && buildings.id[0]==18)
{
buildings.elossa[1] = false;
buildings.elossa[2] = false;
buildings.elossa[3] = false;
}
// These counters are rebuilt from zero below, so they always describe the current frame.
VillagersOnSelection = 0;
MonstersOnSelection = 0;
VillagersInMines = 0;
idle = 0;
DrawMiniBg = buildings.minibg;
for (int i = 0; i < 100; i++)
{
villager[i].Update(input, astar[i],airoad[i], tilemap, nature, buildings, monster, TrueGameTime, kudit,particleEngine,Rand);
// Counts living villagers that are idle, starting from slot 1, for the top bar's Idle count.
if (i>0) if (villager[i].elossa && villager[i].idle2 || villager[i].elossa && villager[i].idling) idle++;
monster[i].Update(input, buildings, nature, airoad[i + 100], astar[i+100], tilemap, Rand, gameTime, particleEngine, villager, monster,kudit);
if (villager[i].crystalcath) VillagersInMines++;
}
for (int i = 0; i < 20; i++)
{
critter[i].Update(astar[i + 80], tilemap, monster, villager, particleEngine, Rand, gameTime);
}
// Z selects the first idle living villager from slot 1 upward and moves the camera to 100 pixels
// left of it. Other selections are left as they are.
for (int i = 1; i < 100; i++)
{
if (villager[i].elossa && villager[i].idle2 && input.JustPressed(Keys.Z) || villager[i].elossa && villager[i].idling && input.JustPressed(Keys.Z))
{
villager[i].selected = true;
Camera.Position.X = villager[i].Position.X - 100;
Camera.Position.Y = villager[i].Position.Y;
break;
}
}
for (int i = 0; i < 200; i++)
{
kudit[i].Update(monster, villager, Rand, particleEngine, buildings, gameTime);

}
// The base cap is 5, plus 5 for each finished building with id 13, clamped to 79. For example,
// three such buildings give 20, and 15 of them would give 80, which is clamped to 79.
maxpopulation = 5;
for (int i = 0; i < 500; i++)
{
if (buildings.elossa[i] && buildings.id[i] == 13 && buildings.buildingready[i])
{
maxpopulation += 5;
}
}
if(maxpopulation>=79) maxpopulation=79;
//population counter
population = 0;
for (int i = 0; i < 100; i++)
{
if (villager[i].elossa && villager[i].id == 1) population++;
if (villager[i].elossa && villager[i].id == 2 && !buildings.PopRes) population+=2;
if (villager[i].elossa && villager[i].id == 2 && buildings.PopRes)  population++;
if (villager[i].elossa && villager[i].id == 3) population++;
}
Barracks = false;
MagicSchool = false;
// Scans the first 400 building slots, and raises each flag only for a finished, living building of
// the matching id.
for (int i = 0; i < 400; i++)
{
if (buildings.id[i] < 12 && buildings.elossa[i]) population += buildings.FoodCount[i];
if (buildings.id[i] == 24 && buildings.elossa[i] && buildings.buildingready[i]) MagicSchool = true;
if (buildings.id[i] == 28 && buildings.elossa[i] && buildings.buildingready[i]) Barracks = true;
}
}
//Minimap location click
if (input.MouseRectScreen.Intersects(Minimap) && input.LeftMousePressed()) {
// Turns a minimap click into a world position by scaling its offset from the corner by 16. For
// example, a click at (266, 716) gives (640, 640); the far corner would give 1280, which the next
// frame clamps to 1000.
Camera.Position.X = (input.MousePosition.X - 226) * 16;
Camera.Position.Y = (input.MousePosition.Y - 676) * 16;
}

//Puzzle story nappi
if (restartmap && level == 99) {
MediaPlayer.Stop();
restartmap = false;
tilemap.night = false;
for (int i = 0; i < 100; i++)
{
villager[i].Reset();
monster[i].Reset();
}
reset = (float)(gameTime.TotalGameTime.TotalSeconds);
resettime = 0;
TrueGameTime = 0;
for (int i = 0; i < 200; i++) kudit[i].Reset();
for (int i = 0; i < 900; i++) particleEngine[i].Reset();
for (int i = 0; i < 20; i++) critter[i].Reset(); airoad[200].goal = false;
airoad[200].reset = true; nature.Reset();
buildings.Reset();
tilemap.Reset();
tilemap.Tutorial_Level(nature, buildings, villager, astar, airoad, gameTime, Rand, monster);
gradientID=Rand.Next(0,4);
}
if (restartmap && level == 1) {
MediaPlayer.Stop();
restartmap = false;
tilemap.night = false;
for (int i = 0; i < 100; i++)
{
villager[i].Reset();
monster[i].Reset();
}
reset = (float)(gameTime.TotalGameTime.TotalSeconds);
resettime = 0;
TrueGameTime = 0;
for (int i = 0; i < 200; i++) kudit[i].Reset();
for (int i = 0; i < 900; i++) particleEngine[i].Reset();
for (int i = 0; i < 20; i++) critter[i].Reset(); airoad[200].goal = false;
airoad[200].reset = true; nature.Reset();
buildings.Reset();
tilemap.Reset();
tilemap.Level1(nature, buildings, villager, astar, critter, gameTime, Rand);
gradientID=Rand.Next(0,4);
}
if (restartmap && level == 2) {
MediaPlayer.Stop();
restartmap = false;
tilemap.night = false;
for (int i = 0; i < 100; i++)
{
villager[i].Reset();
monster[i].Reset();
}
reset = (float)(gameTime.TotalGameTime.TotalSeconds);
resettime = 0;
TrueGameTime = 0;
for (int i = 0; i < 200; i++) kudit[i].Reset();
for (int i = 0; i < 900; i++) particleEngine[i].Reset();
for (int i = 0; i < 20; i++) critter[i].Reset(); airoad[200].goal = false;
airoad[200].reset = true; nature.Reset();
buildings.Reset();
tilemap.Reset();
tilemap.Level2(nature, buildings, villager, astar, critter, gameTime, Rand);
gradientID=Rand.Next(0,4);
}
if (restartmap && level == 3) {
MediaPlayer.Stop();
restartmap = false;
tilemap.night = false;
for (int i = 0; i < 100; i++)
{
villager[i].Reset();
monster[i].Reset();
}
reset = (float)(gameTime.TotalGameTime.TotalSeconds);
resettime = 0;
TrueGameTime = 0;
airoad[200].goal = false;
airoad[200].reset = true;
for (int i = 0; i < 200; i++) kudit[i].Reset();
for (int i = 0; i < 900; i++) particleEngine[i].Reset();
for (int i = 0; i < 20; i++) critter[i].Reset(); nature.Reset();
buildings.Reset();
tilemap.Reset();
tilemap.Level3(nature, buildings, villager, astar, critter, gameTime, Rand);
gradientID=Rand.Next(0,4);
}
if (restartmap && level == 4) {
MediaPlayer.Stop();
restartmap = false;
tilemap.night = false;
for (int i = 0; i < 100; i++)
{
villager[i].Reset();
monster[i].Reset();
}
reset = (float)(gameTime.TotalGameTime.TotalSeconds);
resettime = 0;
TrueGameTime = 0;
airoad[200].goal = false;
airoad[200].reset = true;
for (int i = 0; i < 200; i++) kudit[i].Reset();
for (int i = 0; i < 900; i++) particleEngine[i].Reset();
for (int i = 0; i < 20; i++) critter[i].Reset(); nature.Reset();
buildings.Reset();
tilemap.Reset();
tilemap.Level4(nature, buildings, villager, astar, critter, gameTime, Rand);
gradientID=Rand.Next(0,4);
}
if (restartmap && level == 5) {
MediaPlayer.Stop();
restartmap = false;
tilemap.night = false;
for (int i = 0; i < 100; i++)
{
villager[i].Reset();
monster[i].Reset();
}
reset = (float)(gameTime.TotalGameTime.TotalSeconds);
resettime = 0;
TrueGameTime = 0;
airoad[200].goal = false;
airoad[200].reset = true;
for (int i = 0; i < 200; i++) kudit[i].Reset();
for (int i = 0; i < 900; i++) particleEngine[i].Reset();
for (int i = 0; i < 20; i++) critter[i].Reset(); nature.Reset();
buildings.Reset();
tilemap.Reset();
tilemap.Level5(nature, buildings, villager, astar, critter, gameTime, Rand);
gradientID=Rand.Next(0,4);
}
if (restartmap && level == 6) {
MediaPlayer.Stop();
restartmap = false;
tilemap.night = false;
for (int i = 0; i < 100; i++)
{
villager[i].Reset();
monster[i].Reset();
}
reset = (float)(gameTime.TotalGameTime.TotalSeconds);
resettime = 0;
TrueGameTime = 0;
airoad[200].goal = false;
airoad[200].reset = true;
for (int i = 0; i < 200; i++) kudit[i].Reset();
for (int i = 0; i < MaxParticlesLkm; i++) particleEngine[i].Reset();
for (int i = 0; i < 20; i++) critter[i].Reset(); nature.Reset();
buildings.Reset();
tilemap.Reset();
tilemap.Level6(nature, buildings, villager, astar, critter, gameTime, Rand);
gradientID=Rand.Next(0,4);
}
if (restartmap && level == 7) {
MediaPlayer.Stop();
restartmap = false;
tilemap.night = false;
for (int i = 0; i < 100; i++)
{
villager[i].Reset();
monster[i].Reset();
}
reset = (float)(gameTime.TotalGameTime.TotalSeconds);
resettime = 0;
TrueGameTime = 0;
airoad[200].goal = false;
airoad[200].reset = true;
for (int i = 0; i < 200; i++) kudit[i].Reset();
for (int i = 0; i < 20; i++) critter[i].Reset();
for (int i = 0; i < 900; i++) particleEngine[i].Reset();
nature.Reset();
buildings.Reset();
tilemap.Reset();
tilemap.Level7(nature, buildings, villager, astar, airoad, gameTime, Rand, monster);
gradientID=Rand.Next(0,4);
}
// Restamps the level clock a single time after startup or after a random map loads, so that
// TrueGameTime starts at zero.
if(resetTimebool)
{
reset = (float)(gameTime.TotalGameTime.TotalSeconds);
resettime = 0;
TrueGameTime = 0;
resetTimebool = false;
}
//map,zombies,wood,rocks
tilemap.UpdateMap(buildings, villager, monster, input,TrueGameTime,Rand,camera);
// Waves are driven only at night and only while Days is above 0.
if(tilemap.night && tilemap.Days > 0)tilemap.Waves(monster,airoad,astar,Rand,gameTime);

// The loop breaks at the first living monster, so the inner check is reached on the last index
// only when none is alive. It then ends day 1 early once under 60 seconds of night remain.
for (int i = 0; i < 100; i++)
{
if (monster[i].elossa)
{
break;
}
if (i == 99 && tilemap.night && tilemap.Days == 1 && (int)(tilemap.NightTime - tilemap.Time) < 60)
{
tilemap.Days = 0;
}
}
// Counts living villagers and monsters whose pathfinder has no goal yet, then sets astarLoop from
// that count. For example, 18 such units give 150, and 30 or more give 50.
int x = 0;
for (int i = 0; i < 100; i++)
{
if (villager[i].elossa && !astar[i].goal)
{
x += 1;
}
if (monster[i].elossa && !astar[i+100].goal)
{
x+=1;
}
}
if(x<15)astarLoop = 200;
else if(x>=15 && x<20)astarLoop = 150;
else if(x>=20 && x<25)astarLoop = 100;
else if(x>=25 && x<30)astarLoop = 75;
else astarLoop = 50; 

//Check if Villager is selected
for (int i = 0; i < 100; i++)
{
if (villager[i].selected)
{
VillagerSelected = true;
break;
}
if (i == 99) VillagerSelected = false;

}
//If villager is Selected, building is not
if (VillagerSelected)
{
for (int i = 0; i < 850; i++)
{
if(i<500)
{
buildings.selected[i] = false;
}
nature.selected[i] = false;
if (i < 100) monster[i].selected = false;
}

}
//Check if Building is selected
for (int i = 0; i < 500; i++)
{
if (buildings.selected[i])
{
Buildingi = i;
BuildingsSelected = true;
break;
}
if (i == 499) BuildingsSelected = false;

}
//If Building is selected, villager is not
if (BuildingsSelected)
{
for (int i = 0; i < 500; i++)
{
nature.selected[i] = false;
if (i > Buildingi) buildings.selected[i] = false;
if (i < 100) monster[i].selected = false;
}
}
for (int i = 0; i < MaxParticlesLkm; i++)
particleEngine[i].Update(gameTime,Rand);
// Space clears the villager selection, selects building 0, and centers the camera on its tile,
// using 32 pixels per tile.
if (input.JustPressed(Keys.Space))
{
for (int i = 0; i < 100; i++)
{
villager[i].selected = false;
}
buildings.selected[0] = true;
Camera.Position = new Vector2(buildings.TilePos[0].X * 32, buildings.TilePos[0].Y * 32);
}

//Numberkey check
for (int i = 0; i < 100; i++)
{
if (villager[i].selected)
{

VillagersOnSelection++;
if (VillagersOnSelection == 1) s1 = i;
if (VillagersOnSelection == 2) s2 = i;
if (VillagersOnSelection == 3) s3 = i;
if (VillagersOnSelection == 4) s4 = i;
if (VillagersOnSelection == 5) s5 = i;
}
}
if ((input.JustPressed(Keys.D1) || input.JustPressed(Keys.NumPad1)) && VillagersOnSelection > 1)
{
for (int i = 0; i < 100; i++) if (s1 != i) villager[i].selected = false;
}
if ((input.JustPressed(Keys.D2) || input.JustPressed(Keys.NumPad2)) && VillagersOnSelection > 2)
{
for (int i = 0; i < 100; i++) if (s1 != i && s2 != i) villager[i].selected = false;
}
if ((input.JustPressed(Keys.D3) || input.JustPressed(Keys.NumPad3)) && VillagersOnSelection > 3)
{
for (int i = 0; i < 100; i++) if (s1 != i && s2 != i && s3 != i) villager[i].selected = false;
}
if ((input.JustPressed(Keys.D4) || input.JustPressed(Keys.NumPad4)) && VillagersOnSelection > 4)
{
for (int i = 0; i < 100; i++) if (s1 != i && s2 != i && s3 != i && s4 != i) villager[i].selected = false;
}
if ((input.JustPressed(Keys.D5) || input.JustPressed(Keys.NumPad5)) && VillagersOnSelection > 5)
{
for (int i = 0; i < 100; i++) if (s1 != i && s2 != i && s3 != i && s4 != i && s5 != i) villager[i].selected = false;
}
if (input.JustPressed(Keys.H) && villager[0].elossa)
{
villager[0].selected = true;
Camera.Position = villager[0].Position;
}
// Checks villager i before monster i, and stops at the first hit. The cursor turns lime over a
// living villager, red over a living monster, and white otherwise.
for(int i=0;i<100;i++)
{
if(input.MouseRect.Intersects(villager[i].Rect) && villager[i].elossa)
{
MouseColor = Color.Lime;
break;
}
else if(input.MouseRect.Intersects(monster[i].Rect) && monster[i].elossa)
{
MouseColor = Color.Red;
break;
}
else MouseColor = Color.White;
}
base.Update(gameTime);
}
}

/// <summary>
/// Draws either the menu in screen space, or the game in two passes: the world with the camera
/// matrix and point sampling, then the GUI in screen space. The mouse cursor is drawn last in both
/// cases.
/// </summary>
protected override void Draw(GameTime gameTime)
{
GraphicsDevice.Clear(Color.Black);
    // Counted here so that Update can report frames actually drawn per second.
    _total_frames++;
//menu z_index low
if (menu)
{
spriteBatch.Begin();
spriteBatch.Draw(menubg, Vector2.Zero, Color.White);
for (int i = 0; i < MaxParticlesLkm; i++)
particleEngine[i].Draw(spriteBatch, square, ball);
if (!tutorial && !options && !campaing && !RandomMapMenu) {
// Each button is drawn from its row in the menubuttons sheet, and a hover overlay from the (125,
// 0) cell is drawn on top.
spriteBatch.Draw(menubuttons, CampaingRect, new Rectangle(0, 0, 125, 50), Color.White);
if (input.MouseRectScreen.Intersects(CampaingRect)) spriteBatch.Draw(menubuttons, CampaingRect, new Rectangle(125, 0, 125, 50), Color.White);
spriteBatch.Draw(menubuttons, RandomRect, new Rectangle(0, 50, 125, 50), Color.White);
if (input.MouseRectScreen.Intersects(RandomRect)) spriteBatch.Draw(menubuttons, RandomRect, new Rectangle(125, 0, 125, 50), Color.White);
spriteBatch.Draw(menubuttons, TutorialRect, new Rectangle(0, 100, 125, 50), Color.White);
if (input.MouseRectScreen.Intersects(TutorialRect)) spriteBatch.Draw(menubuttons, TutorialRect, new Rectangle(125, 0, 125, 50), Color.White);
spriteBatch.Draw(menubuttons, OptionsRect, new Rectangle(0, 150, 125, 50), Color.White);
if (input.MouseRectScreen.Intersects(OptionsRect)) spriteBatch.Draw(menubuttons, OptionsRect, new Rectangle(125, 0, 125, 50), Color.White);
spriteBatch.Draw(menubuttons, ExitMenuRect, new Rectangle(0, 200, 125, 50), Color.White);
if (input.MouseRectScreen.Intersects(ExitMenuRect)) spriteBatch.Draw(menubuttons, ExitMenuRect, new Rectangle(125, 0, 125, 50), Color.White);
}
if (RandomMapMenu) {
Rectangle darFRect = new Rectangle(375, 350, 100, 150);
Rectangle magFRect = new Rectangle(475, 350, 100, 150);
Rectangle rngFRect = new Rectangle(575, 350, 100, 150);
if (tilemap.heroid == 4) spriteBatch.Draw(darF, darFRect, Color.White); else spriteBatch.Draw(darF, darFRect, Color.Gray);
spriteBatch.DrawString(ArialMedium, "High Hp\n\nStrong\n  vs\nArmored units", new Vector2(darFRect.X, 515), Color.Black);
if (tilemap.heroid == 5) spriteBatch.Draw(magF, magFRect, Color.White); else spriteBatch.Draw(magF, magFRect, Color.Gray);
spriteBatch.DrawString(ArialMedium, "Low Hp\n\nAoE damage", new Vector2(magFRect.X, 515), Color.Black);
if (tilemap.heroid == 6) spriteBatch.Draw(rngF, rngFRect, Color.White); else spriteBatch.Draw(rngF, rngFRect, Color.Gray);
spriteBatch.DrawString(ArialMedium, "Medium Hp\n\nStrong\n  vs\nNormal units", new Vector2(rngFRect.X, 515), Color.Black);
// The hero choice is read here in Draw, and follows a held button rather than a fresh click.
if (input.MouseRectScreen.Intersects(darFRect) && input.LeftMouseDown()) tilemap.heroid = 4;
if (input.MouseRectScreen.Intersects(magFRect) && input.LeftMouseDown()) tilemap.heroid = 5;
if (input.MouseRectScreen.Intersects(rngFRect) && input.LeftMouseDown()) tilemap.heroid = 6;
spriteBatch.DrawString(Arial, "DIFFICULTY:", new Vector2(450, 165), Color.White);
if (easy) spriteBatch.Draw(minimarks, Easy, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, Easy, new Rectangle(224, 0, 32, 32), Color.White);
spriteBatch.DrawString(Arial, "EASYPEASY", new Vector2(350, 250), Color.White);
if (medium) spriteBatch.Draw(minimarks, Medium, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, Medium, new Rectangle(224, 0, 32, 32), Color.White);
spriteBatch.DrawString(Arial, "    MEDIUM \n(SOMESAY HARD)", new Vector2(500, 250), Color.White);
spriteBatch.Draw(menubuttons, GoRect, new Rectangle(125, 100, 125, 50), Color.White);
if (input.MouseRectScreen.Intersects(GoRect)) spriteBatch.Draw(menubuttons, GoRect, new Rectangle(125, 0, 125, 50), Color.White);
spriteBatch.Draw(menubuttons, BackRect, new Rectangle(125, 50, 125, 50), Color.White);
if (input.MouseRectScreen.Intersects(BackRect)) spriteBatch.Draw(menubuttons, BackRect, new Rectangle(125, 0, 125, 50), Color.White);
}
if (campaing) {
if (!levelselect) {
spriteBatch.Draw(square, ColorOrangeRed, Color.OrangeRed);
spriteBatch.Draw(square, ColorCyan, Color.Cyan);
spriteBatch.Draw(square, ColorLime, Color.Lime);
spriteBatch.Draw(square, ColorBlack, Color.Black);
spriteBatch.Draw(square, ColorGold, Color.Gold);
spriteBatch.Draw(square, ColorPink, Color.Pink);
spriteBatch.DrawString(Arial, "Color:", new Vector2(275, 175), Color.White);
if (colorid == 0) spriteBatch.Draw(minimarks, ColorOrangeRed, new Rectangle(192, 0, 32, 32), Color.White);
if (colorid == 1) spriteBatch.Draw(minimarks, ColorCyan, new Rectangle(192, 0, 32, 32), Color.White);
if (colorid == 2) spriteBatch.Draw(minimarks, ColorLime, new Rectangle(192, 0, 32, 32), Color.White);
if (colorid == 3) spriteBatch.Draw(minimarks, ColorBlack, new Rectangle(192, 0, 32, 32), Color.White);
if (colorid == 4) spriteBatch.Draw(minimarks, ColorGold, new Rectangle(192, 0, 32, 32), Color.White);
if (colorid == 5) spriteBatch.Draw(minimarks, ColorPink, new Rectangle(192, 0, 32, 32), Color.White);
// Adds a caret to the name for half of each 30-frame cycle.
if (caretframe > 15) {
spriteBatch.DrawString(Arial, "NAME:" + name+"|", new Vector2(455, 250), Color.White);
if (caretframe > 30) caretframe = 0;
}
else spriteBatch.DrawString(Arial, "NAME:" + name, new Vector2(455, 250), Color.White);
caretframe++;
Rectangle darFRect = new Rectangle(375, 300, 100, 150);
Rectangle magFRect = new Rectangle(475, 300, 100, 150);
Rectangle rngFRect = new Rectangle(575, 300, 100, 150);
if (tilemap.heroid == 4) spriteBatch.Draw(darF, darFRect, Color.White); else spriteBatch.Draw(darF, darFRect, Color.Gray);
spriteBatch.DrawString(ArialMedium, "High Hp\n\nStrong\n  vs\nArmored units", new Vector2(darFRect.X, 515), Color.Black);
if (tilemap.heroid == 5) spriteBatch.Draw(magF, magFRect, Color.White); else spriteBatch.Draw(magF, magFRect, Color.Gray);
spriteBatch.DrawString(ArialMedium, "Low Hp\n\nAoE damage", new Vector2(magFRect.X, 515), Color.Black);
if (tilemap.heroid == 6) spriteBatch.Draw(rngF, rngFRect, Color.White); else spriteBatch.Draw(rngF, rngFRect, Color.Gray);
spriteBatch.DrawString(ArialMedium, "Medium Hp\n\nStrong\n  vs\nNormal units", new Vector2(rngFRect.X, 515), Color.Black);
if (input.MouseRectScreen.Intersects(darFRect) && input.LeftMouseDown()) tilemap.heroid = 4;
if (input.MouseRectScreen.Intersects(magFRect) && input.LeftMouseDown()) tilemap.heroid = 5;
if (input.MouseRectScreen.Intersects(rngFRect) && input.LeftMouseDown()) tilemap.heroid = 6;
// Savefile
spriteBatch.DrawString(Arial, "NAME:" + s_name1, new Vector2(75, 600), Color.White);
spriteBatch.DrawString(Arial, "Current level:" + s_map1, new Vector2(75, 630), Color.White);
spriteBatch.DrawString(Arial, "Color:" + s_color1, new Vector2(75, 660), Color.White);
if (save1selected) spriteBatch.Draw(minimarks, save1, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, save1, new Rectangle(224, 0, 32, 32), Color.White);
spriteBatch.Draw(minimarks, save1_del, new Rectangle(32, 0, 32, 32), Color.White);
spriteBatch.DrawString(Arial, "NAME:" + s_name2, new Vector2(250, 600), Color.White);
spriteBatch.DrawString(Arial, "Current level:" + s_map2, new Vector2(250, 630), Color.White);
spriteBatch.DrawString(Arial, "Color:" + s_color2, new Vector2(250, 660), Color.White);
if (save2selected) spriteBatch.Draw(minimarks, save2, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, save2, new Rectangle(224, 0, 32, 32), Color.White);
spriteBatch.Draw(minimarks, save2_del, new Rectangle(32, 0, 32, 32), Color.White);
}
// The chosen level uses the lit frame of the button sheet; locked levels are tinted gray.
if (levelselect && !storyTell) {
if (level == 1) spriteBatch.Draw(button, Level1, new Rectangle(20, 0, 20, 20), Color.White); else spriteBatch.Draw(button, Level1, new Rectangle(0, 0, 20, 20), Color.White);
if (level == 2) spriteBatch.Draw(button, Level2, new Rectangle(20, 0, 20, 20), Color.White); else if (curlevel > 1) spriteBatch.Draw(button, Level2, new Rectangle(0, 0, 20, 20), Color.White); else spriteBatch.Draw(button, Level2, new Rectangle(0, 0, 20, 20), Color.Gray);
if (level == 3) spriteBatch.Draw(button, Level3, new Rectangle(20, 0, 20, 20), Color.White); else if (curlevel > 2) spriteBatch.Draw(button, Level3, new Rectangle(0, 0, 20, 20), Color.White); else spriteBatch.Draw(button, Level3, new Rectangle(0, 0, 20, 20), Color.Gray);
if (level == 4) spriteBatch.Draw(button, Level4, new Rectangle(20, 0, 20, 20), Color.White); else if (curlevel > 3) spriteBatch.Draw(button, Level4, new Rectangle(0, 0, 20, 20), Color.White); else spriteBatch.Draw(button, Level4, new Rectangle(0, 0, 20, 20), Color.Gray);
if (level == 5) spriteBatch.Draw(button, Level5, new Rectangle(20, 0, 20, 20), Color.White); else if (curlevel > 4) spriteBatch.Draw(button, Level5, new Rectangle(0, 0, 20, 20), Color.White); else spriteBatch.Draw(button, Level5, new Rectangle(0, 0, 20, 20), Color.Gray);
if (level == 6) spriteBatch.Draw(button, Level6, new Rectangle(20, 0, 20, 20), Color.White); else if (curlevel > 5) spriteBatch.Draw(button, Level6, new Rectangle(0, 0, 20, 20), Color.White); else spriteBatch.Draw(button, Level6, new Rectangle(0, 0, 20, 20), Color.Gray);
if (level == 7) spriteBatch.Draw(button, Level7, new Rectangle(20, 0, 20, 20), Color.White); else if (curlevel > 6) spriteBatch.Draw(button, Level7, new Rectangle(0, 0, 20, 20), Color.White); else spriteBatch.Draw(button, Level7, new Rectangle(0, 0, 20, 20), Color.Gray);
spriteBatch.DrawString(Arial, "DIFFICULTY:", new Vector2(450, 165), Color.White);
if (easy) spriteBatch.Draw(minimarks, Easy, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, Easy, new Rectangle(224, 0, 32, 32), Color.White);
spriteBatch.DrawString(Arial, "EASYPEASY", new Vector2(350, 250), Color.White);
if (medium) spriteBatch.Draw(minimarks, Medium, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, Medium, new Rectangle(224, 0, 32, 32), Color.White);
spriteBatch.DrawString(Arial, "    MEDIUM \n(SOMESAY HARD)", new Vector2(500, 250), Color.White);
}
spriteBatch.Draw(menubuttons, GoRect, new Rectangle(125, 100, 125, 50), Color.White);
if (input.MouseRectScreen.Intersects(GoRect)) spriteBatch.Draw(menubuttons, GoRect, new Rectangle(125, 0, 125, 50), Color.White);
spriteBatch.Draw(menubuttons, BackRect, new Rectangle(125, 50, 125, 50), Color.White);
if (input.MouseRectScreen.Intersects(BackRect)) spriteBatch.Draw(menubuttons, BackRect, new Rectangle(125, 0, 125, 50), Color.White);
if(levelselect)
story.DrawTitle(spriteBatch, Arial);
if (storyTell) {
story.Draw(spriteBatch, Arial, captain, enemyc, elf, elfH, scout,bgbig);
spriteBatch.DrawString(Arial, "PRESS SPACE - TO SKIP", new Vector2(GoRect.X - 50, GoRect.Y - 50), Color.Black);
}
}
// Drawn over the whole menu while the worker thread builds a map.
if (ThreadRun) {
spriteBatch.Draw(generateTex, Vector2.Zero, Color.White);
}
if (tutorial) {
spriteBatch.Draw(menubuttons, BackRect, new Rectangle(125, 50, 125, 50), Color.White);
if (input.MouseRectScreen.Intersects(BackRect)) spriteBatch.Draw(menubuttons, BackRect, new Rectangle(125, 0, 125, 50), Color.White);
if (input.MouseRectScreen.Intersects(BackRect)) {
if(!once)
{
once=true;
click_s.Play(volume_s,0,0);
}
}
else {
once=false;
}
}
if (options) {
if (!mute) spriteBatch.DrawString(Arial, "MUTE: NO", new Vector2(450, 150), Color.White); else spriteBatch.DrawString(Arial, "MUTE: YES", new Vector2(450, 150), Color.White);
if (!mute) spriteBatch.Draw(minimarks, MuteN, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, MuteN, new Rectangle(224, 0, 32, 32), Color.White);
if (mute) spriteBatch.Draw(minimarks, MuteY, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, MuteY, new Rectangle(224, 0, 32, 32), Color.White);
spriteBatch.DrawString(Arial, "MUSIC VOLUME", new Vector2(275, 200), Color.White);
// Shows the setting as a whole percent. For example, 0.8 is drawn as 80%.
spriteBatch.DrawString(Arial, (int)(volume_mX * 100) + "%", new Vector2(325, 250), Color.White);
spriteBatch.Draw(minimarks, volume_mMinus, new Rectangle(224, 0, 32, 32), Color.White);
spriteBatch.DrawString(Arial, "-", new Vector2(295, 255), Color.White);
spriteBatch.Draw(minimarks, volume_mPos, new Rectangle(224, 0, 32, 32), Color.White);
spriteBatch.DrawString(Arial, "+", new Vector2(385, 255), Color.White);
spriteBatch.DrawString(Arial, "EFFECTS VOLUME", new Vector2(575, 200), Color.White);
spriteBatch.DrawString(Arial, (int)(volume_sX * 100) + "%", new Vector2(625, 250), Color.White);
spriteBatch.Draw(minimarks, volume_sMinus, new Rectangle(224, 0, 32, 32), Color.White);
spriteBatch.DrawString(Arial, "-", new Vector2(595, 255), Color.White);
spriteBatch.Draw(minimarks, volume_sPos, new Rectangle(224, 0, 32, 32), Color.White);
spriteBatch.DrawString(Arial, "+", new Vector2(685, 255), Color.White);
if(fullscreen) spriteBatch.DrawString(Arial, "FULLSCREEN: YES", new Vector2(425, 325), Color.White); else spriteBatch.DrawString(Arial, "FULLSCREEN: NO", new Vector2(425, 325), Color.White);
if(!fullscreen) spriteBatch.Draw(minimarks, FullscreenN, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, FullscreenN, new Rectangle(224, 0, 32, 32), Color.White);
if(fullscreen) spriteBatch.Draw(minimarks, FullscreenY, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, FullscreenY, new Rectangle(224, 0, 32, 32), Color.White);
if(particles == 0) spriteBatch.DrawString(Arial, "PARTICLES: OFF", new Vector2(425, 425), Color.White);
if(particles == 1) spriteBatch.DrawString(Arial, "PARTICLES: LOW", new Vector2(425, 425), Color.White);
if(particles == 2) spriteBatch.DrawString(Arial, "PARTICLES: MEDIUM", new Vector2(425, 425), Color.White);
if(particles == 3) spriteBatch.DrawString(Arial, "PARTICLES: HIGH", new Vector2(425, 425), Color.White);
if(particles == 0) spriteBatch.Draw(minimarks, Particle0, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, Particle0, new Rectangle(224, 0, 32, 32), Color.White);
if(particles == 1) spriteBatch.Draw(minimarks, Particle1, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, Particle1, new Rectangle(224, 0, 32, 32), Color.White);
if(particles == 2) spriteBatch.Draw(minimarks, Particle2, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, Particle2, new Rectangle(224, 0, 32, 32), Color.White);
if(particles == 3) spriteBatch.Draw(minimarks, Particle3, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, Particle3, new Rectangle(224, 0, 32, 32), Color.White);
if(!Gradient) spriteBatch.DrawString(Arial, "FANCY GRADIENT: NO", new Vector2(680, 450), Color.White); else spriteBatch.DrawString(Arial, "FANCY GRADIENT: YES", new Vector2(680, 450), Color.White);
if(!Gradient) spriteBatch.Draw(minimarks, GradientN, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, GradientN, new Rectangle(224, 0, 32, 32), Color.White);
if(Gradient) spriteBatch.Draw(minimarks, GradientY, new Rectangle(160, 0, 32, 32), Color.White); else spriteBatch.Draw(minimarks, GradientY, new Rectangle(224, 0, 32, 32), Color.White);
spriteBatch.Draw(menubuttons, BackRect, new Rectangle(125, 50, 125, 50), Color.White);
if (input.MouseRectScreen.Intersects(BackRect)) spriteBatch.Draw(menubuttons, BackRect, new Rectangle(125, 0, 125, 50), Color.White);
}
spriteBatch.DrawString(ArialSmall,"Music by: Alex Rowan",new Vector2(0, ScreenHeight-43),Color.White);
spriteBatch.DrawString(ArialSmall, build, new Vector2(0, ScreenHeight - 18), Color.White);
spriteBatch.Draw(Mouse, input.MousePosition, Color.White);
spriteBatch.End();
}
//Not menu's z_index height
if (!menu)
{
// Deferred mode draws in call order, so the order of the calls below is the layer order: map,
// roads, lower particles, buildings, projectiles, critters, units, overlays, bars, top particles.
spriteBatch.Begin(SpriteSortMode.Deferred,BlendState.AlphaBlend, SamplerState.PointClamp, null, null, null, camera.get_transformation());
tilemap.DrawMap(spriteBatch, tileset32,gameTime);
tilemap.DrawRoad(spriteBatch,road,nature1);

// Particles whose over flag is false are drawn under the buildings and units, and the rest after
// them.
for (int i = 0; i < MaxParticlesLkm; i++)
{
if(!particleEngine[i].over)
 particleEngine[i].Draw(spriteBatch, square, ball);
}
// Buildings
buildings.minibg = false;
buildings.Draw(spriteBatch, buildingstexture, build64,select,circle,square ,square_open, hpbar,road,ball,rubble,rubble64,Arial,tilemap);
for (int i = 0; i < 200; i++)
{
kudit[i].Draw(spriteBatch,ammos,Arial);
}
for (int i = 0; i < 20; i++)
{
critter[i].Draw(spriteBatch,bunny,turtle,unicorn,frog,penguin,arma,tilemap);
}
//Monsters and villager
for (int i = 0; i < 100; i++)
{
villager[i].Draw(spriteBatch, ArialSmall,slave,slave_cart,mage,warrior,mary,rose,dwarf,grave,flag);
monster[i].Draw(spriteBatch,boss1,boss2,boss3,monsterTex,monsterTex2,monsterTex3_1,monsterTex3_2,monsterTex4,monsterTex5,monsterTex6,MonsterTex8,MonsterTex9,betalisk,select, hpbar, square_open, ArialSmall,tilemap);
}
tilemap.DrawMapOver(spriteBatch, nature1,square, square_open,Arial,help,nature,Rand);
buildings.DrawTowerUpgrades(spriteBatch,buildingstexture,ball,hpbar,tilemap);
nature.DrawSelection(spriteBatch, ArialMedium, select);
buildings.DrawBar(spriteBatch,hpbar,select,flag,ArialSmall);
for (int i = 0; i < 100; i++)
{
villager[i].DrawBar(spriteBatch, icon, hpbar, select,Arial);
monster[i].DrawBar(spriteBatch,hpbar,select,square_open,tilemap);
}
for (int i = 0; i < MaxParticlesLkm; i++)
{
if(particleEngine[i].over)
 particleEngine[i].Draw(spriteBatch, square, ball);
}
//Selection box
spriteBatch.Draw(square, input.selection, new Color(20, 20, 200, 20));


// The marker advances one frame every six Draw calls and hides after frame 3. That shows frames 0
// to 3 for roughly 24 drawn frames.
if (VillagerSelected && input.RightMousePressed()){
_drawMoveCommand = true;
_frame1 = 0;
}
_frame1total++;
if (_frame1total>5) {
_frame1++;
_frame1total = 0;
}
if (_frame1>3){
_drawMoveCommand = false;
}
// Centers the 16 by 16 marker near the world mouse position and picks the frame from a horizontal
// strip.
if (_drawMoveCommand) spriteBatch.Draw(movecommand,new Rectangle((int)input.MouseWorldPosition.X-7,(int)input.MouseWorldPosition.Y-7,16,16),new Rectangle(16*_frame1,0,16,16), Color.White);
spriteBatch.End();
//Gui top
spriteBatch.Begin();
spriteBatch.Draw(GuiUp, new Vector2(162, 0), Color.White);
if (DrawMiniBg) spriteBatch.Draw(minibg, new Vector2(400, 580), new Color(55,55,55,100));
//Gui Downz
spriteBatch.Draw(GuiDown, new Vector2(212, ScreenHeight-100), Color.White);
tilemap.DrawTileMap(spriteBatch, square, monster, buildings, Arial);

//Days
spriteBatch.Draw(daysgu, new Vector2(681, ScreenHeight-58), Color.White);
// The nums sheet is a vertical strip of 20 by 30 digits, with digit d at y = d * 30. Under 10 the
// tens place is the 0 cell. On a new day, for 60 frames, the cell for Days + 1 shrinks from the
// top while the cell for Days grows, at 0.5 pixels per frame.
if(tilemap.Days<10)
{
spriteBatch.Draw(nums,new Rectangle(740,ScreenHeight-40,20,30),new Rectangle(0,0,20,30),Color.White);
if(tilemap.newday){
if(onceDay==0){
DayY = 0;
onceDay=1;
}
spriteBatch.Draw(nums,new Rectangle(775,ScreenHeight-40,20,30),new Rectangle(0,(tilemap.Days+1)*30+(int)DayY,20,30-(int)DayY),Color.White);
DX++;
DayY+=0.5f;
if(DX>60){
tilemap.newday = false;
DX=0;
onceDay=0;
}
}
spriteBatch.Draw(nums,new Rectangle(775,ScreenHeight-40,20,(int)DayY),new Rectangle(0,tilemap.Days*30,20,(int)DayY),Color.White);
}else
{
string s = tilemap.Days.ToString();
char a,b;
if(s.Length>1)
{
a = s[0];
b = s[1];
}
else
{
a = '0';
b = s[0];
}
// Subtracting 48, the ASCII code of '0', turns a digit character into its value. For example, Days
// 23 gives tens 2 at y = 60 and ones 3 at y = 90.
int tens = a-48;
int ones = b-48;
spriteBatch.Draw(nums,new Rectangle(740,ScreenHeight-40,20,30),new Rectangle(0,tens*30,20,30),Color.White);
spriteBatch.Draw(nums,new Rectangle(775,ScreenHeight-40,20,(int)DayY),new Rectangle(0,ones*30,20,(int)DayY),Color.White);
}


if (buildings.buildmenu)
{
//Buildmenu
buildings.DrawBuildMenu(spriteBatch, buildingstexture,road,ArialSmall,square,input);
for (int i = 0; i < 100; i++)
{
if (villager[i].selected)
{
villager[i].DrawInfo2(spriteBatch,input,minimarks,ArialMedium,buildings);
}
}
}
// Recounts the selection here so that each selected villager's info panel gets its 1-based
// position for layout.
if (!buildings.buildmenu)
{
VillagersOnSelection = 0;
for (int i = 0; i < 100; i++)
{
if (villager[i].selected)
{
VillagersOnSelection++;
villager[i].DrawInfo(spriteBatch,slave, mage,warrior,mary,rose,dwarf, minimarks,hpbar, ArialMedium, ArialSmall, VillagersOnSelection, input,buildings);
}
}
}

//Buildings gui
if (!buildings.buildmenu)
buildings.DrawInfo(spriteBatch, buildingstexture, mage, warrior, hpbar, square_open, minimarks2, ArialMedium, ArialSmall, slave, mary, rose, dwarf, input, villager,tilemap);
//monster gui

if (!buildings.buildmenu)
{
MonstersOnSelection = 0;
for (int i = 0; i < 100; i++)
{
if (monster[i].selected) {
MonstersOnSelection++;
monster[i].DrawInfo(spriteBatch, boss1,boss2,boss3,monsterTex,monsterTex2,monsterTex3_1,monsterTex3_2,monsterTex4,monsterTex5,monsterTex6,MonsterTex8,MonsterTex9,betalisk,hpbar, ArialMedium, MonstersOnSelection);
}
}
}

//Nature gui
nature.DrawInfo(spriteBatch, nature1, res_icon, ArialMedium);

// Skull ikonit miniin

if (tilemap.Wave1_ || buildings.NoFogRes) {
//Wave 1
if (tilemap.Wave[tilemap.Days, tilemap.id] > 0 || buildings.NoFogRes)
{
if(tilemap.id < 10 || buildings.NoFogRes)spriteBatch.Draw(skull, new Rectangle(222 + (int)tilemap.SpawnPosition1.X / 16, 760 - 90 + (int)tilemap.SpawnPosition1.Y / 16, 10, 10), new Rectangle(tilemap.frame * 10, 0, 10, 10), Color.White);
if(tilemap.id >=10 || buildings.NoFogRes)spriteBatch.Draw(skull, new Rectangle(222 + (int)tilemap.SpawnPositionRoam1.X / 16, 760 - 90 + (int)tilemap.SpawnPositionRoam1.Y / 16, 10, 10), new Rectangle(tilemap.frame * 10, 0, 10, 10), Color.White);

}
}
if (tilemap.Wave2_ || buildings.NoFogRes) {
//Wave 2
if (tilemap.Wave2[tilemap.Days, tilemap.id2] > 0 || buildings.NoFogRes)
{
if(tilemap.id2 < 10 || buildings.NoFogRes)spriteBatch.Draw(skull, new Rectangle(222 + (int)tilemap.SpawnPosition2.X / 16, 760 - 90 + (int)tilemap.SpawnPosition2.Y / 16, 10, 10), new Rectangle(tilemap.frame * 10, 0, 10, 10), Color.White);
if(tilemap.id2 >=10 || buildings.NoFogRes)spriteBatch.Draw(skull, new Rectangle(222 + (int)tilemap.SpawnPositionRoam2.X / 16, 760 - 90 + (int)tilemap.SpawnPositionRoam2.Y / 16, 10, 10), new Rectangle(tilemap.frame * 10, 0, 10, 10), Color.White);
}
}
if (tilemap.Wave3_ || buildings.NoFogRes) {
//Wave 3
if (tilemap.Wave3[tilemap.Days, tilemap.id3] > 0 || buildings.NoFogRes)
{
if(tilemap.id3 < 10 || buildings.NoFogRes)spriteBatch.Draw(skull, new Rectangle(222 + (int)tilemap.SpawnPosition3.X / 16, 760 - 90 + (int)tilemap.SpawnPosition3.Y / 16, 10, 10), new Rectangle(tilemap.frame * 10, 0, 10, 10), Color.White);
if(tilemap.id3 >=10 || buildings.NoFogRes)spriteBatch.Draw(skull, new Rectangle(222 + (int)tilemap.SpawnPositionRoam3.X / 16, 760 - 90 + (int)tilemap.SpawnPositionRoam3.Y / 16, 10, 10), new Rectangle(tilemap.frame * 10, 0, 10, 10), Color.White);
}
}
//captain
if (tilemap.DrawText && gameTime.TotalGameTime.TotalSeconds < tilemap.TextShowTime || tilemap.txtinfo && !buildings.buildmenu && !buildings.selected[0]) {
spriteBatch.Draw(minibg, new Rectangle(400, 580, minibg.Width, 87), new Color(55,55,55,255));
spriteBatch.Draw(captain, new Vector2(400, 580), new Rectangle(0,0,captain.Width,85), Color.White);
spriteBatch.DrawString(ArialSmall, tilemap.WaveMsg[tilemap.Days], new Vector2(485, 590), Color.White);
}
//Texts on top
spriteBatch.DrawString(ArialSmall, "" + (int)food, new Vector2(195, 10), Color.White);
spriteBatch.DrawString(ArialSmall, "" + (int)wood, new Vector2(270, 10), Color.White);
spriteBatch.DrawString(ArialSmall, "" + (int)rock, new Vector2(350, 10), Color.White);
spriteBatch.DrawString(ArialSmall, "" + (int)crystal, new Vector2(425, 10), Color.White);
// The count turns red once population reaches or passes the cap.
if (population < maxpopulation) spriteBatch.DrawString(ArialSmall, (int)population + "/" + (int)maxpopulation, new Vector2(500, 10), Color.White);
if (population >= maxpopulation) spriteBatch.DrawString(ArialSmall, (int)population + "/" + (int)maxpopulation, new Vector2(500, 10), Color.Red);
spriteBatch.DrawString(ArialSmall, "Idle:" + idle + " (Z)", new Vector2(575, 10), Color.White);
if(!tilemap.night)spriteBatch.DrawString(ArialSmall, "Day:" + (int)(tilemap.DayTime - tilemap.Time)+"(seconds)", new Vector2(640, 10), Color.White);
else spriteBatch.DrawString(ArialSmall, "Night:" + (int)(tilemap.NightTime - tilemap.Time) + "(seconds)", new Vector2(640, 10), Color.White);
// The warning fires when the whole seconds left in the day reach 32. Sec30 limits it to once per
// day, and it plays from Draw.
if ((int)(tilemap.DayTime - tilemap.Time) == 32 && !tilemap.Sec30 && !tilemap.night && soundeffects)
{
    tilemap.Sec30 = true;
    Seconds30_s.Play(volume_s,0,0);
}
if(mute) spriteBatch.Draw(Mute, new Rectangle(730, 10, 16, 16), new Rectangle(16,0,16,16), Color.White); else spriteBatch.Draw(Mute, new Rectangle(730, 10, 16, 16), new Rectangle(0,0,16,16), Color.White);
spriteBatch.DrawString(ArialSmall, "M/N", new Vector2(730+20, 10), Color.White);
//mission
spriteBatch.DrawString(ArialMedium, "Mission:", new Vector2(45, 100), Color.White);
if (tilemap.level >= 0) {
if (!tilemap.Objective1_b) spriteBatch.DrawString(ArialSmall, tilemap.Objective1, new Vector2(50, 115), Color.White); else spriteBatch.DrawString(ArialSmall, tilemap.Objective1, new Vector2(50, 115), Color.MediumSpringGreen);
if (!tilemap.Objective2_b) spriteBatch.DrawString(ArialSmall, tilemap.Objective2, new Vector2(50, 130), Color.White); else spriteBatch.DrawString(ArialSmall, tilemap.Objective2, new Vector2(50, 130), Color.MediumSpringGreen);
if (!tilemap.Objective3_b) spriteBatch.DrawString(ArialSmall, tilemap.Objective3, new Vector2(50, 145), Color.White); else spriteBatch.DrawString(ArialSmall, tilemap.Objective3, new Vector2(50, 145), Color.MediumSpringGreen);
}
makeroll.Draw(spriteBatch,ArialSmall);

//Victory and defeat screens
if (tilemap.Victory) {
spriteBatch.Draw(Victory_Tex, new Vector2(462, 309), Color.White);
spriteBatch.DrawString(Arial, "Press enter to continue", new Vector2(405, 460), Color.White);
if(level == maxlevel)
spriteBatch.Draw(theend, new Vector2(325, 100), Color.White);
// Enter returns to the menu. Only levels 1 to 89 request a save, so the random map (0) and the
// tutorial (99) never write to the slot.
if (input.JustPressed(Keys.Enter) && level >= 0) {
MediaPlayer.Stop();
if (level > 0 && level < 90) {
Save = true;
}
menu = true;
for (int i = 0; i < MaxParticlesLkm; i++) particleEngine[i].Reset();
}
}
if (tilemap.Defeat) {
spriteBatch.Draw(Defeat_Tex, new Vector2(462, 309), Color.White);
spriteBatch.DrawString(Arial, "Press enter to continue", new Vector2(405, 460), Color.White);
// On a random map the days survived are 49 minus Days. For example, Days 30 gives 19. The text is
// drawn twice, offset by one pixel, as a shadow.
if(level==0){
spriteBatch.DrawString(Arial, "You survived: "+(49-tilemap.Days)+" days", new Vector2(426, 531), Color.Gray);
spriteBatch.DrawString(Arial, "You survived: "+(49-tilemap.Days)+" days", new Vector2(425, 530), Color.White);
}
if (input.JustPressed(Keys.Enter)) {
MediaPlayer.Stop();
menu = true;
for (int i = 0; i < 900; i++) particleEngine[i].Reset();
}
}
//pause func
if (pause) {
spriteBatch.Draw(buttonbg, new Vector2(400, 200), Color.White);
if (input.MouseRectScreen.Intersects(ContinueRect)) spriteBatch.Draw(buttons, ContinueRect, new Rectangle(0, 0, 99, 50), Color.White); else spriteBatch.Draw(buttons, ContinueRect, new Rectangle(0, 0, 99, 50), Color.LightGray);
if (input.MouseRectScreen.Intersects(RestartRect)) spriteBatch.Draw(buttons, RestartRect, new Rectangle(0, 50, 99, 50), Color.White); else spriteBatch.Draw(buttons, RestartRect, new Rectangle(0, 50, 99, 50), Color.LightGray);
if (input.MouseRectScreen.Intersects(InfoRect)) spriteBatch.Draw(buttons, InfoRect, new Rectangle(0, 200, 99, 50), Color.White); else spriteBatch.Draw(buttons, InfoRect, new Rectangle(0, 200, 99, 50), Color.LightGray);
if (input.MouseRectScreen.Intersects(MenuRect)) spriteBatch.Draw(buttons, MenuRect, new Rectangle(0, 100, 99, 50), Color.White); else spriteBatch.Draw(buttons, MenuRect, new Rectangle(0, 100, 99, 50), Color.LightGray);
if (input.MouseRectScreen.Intersects(ExitRect)) spriteBatch.Draw(buttons, ExitRect, new Rectangle(0, 150, 99, 50), Color.White); else spriteBatch.Draw(buttons, ExitRect, new Rectangle(0, 150, 99, 50), Color.LightGray);
//ShowinfoUi

if (showinfo) {
// Centers an 800 by 600 panel on the 1024 by 768 screen, at (112, 84).
spriteBatch.Draw(tutorialImg, new Vector2((ScreenWidth-800)/2, (ScreenHeight-600)/2), Color.White);
// Each region shows its help text over a dark box only while the mouse is over it.
help1 = new Rectangle(130, 100, 225  , 300);
help2 = new Rectangle(130, 400, 225, 250);
help3 = new Rectangle(350, 100, 295, 200);
help4 = new Rectangle(350, 400, 295, 200);
help5 = new Rectangle(650, 100, 230, 200);
help6 = new Rectangle(650, 400, 230, 200);
if (input.MouseRectScreen.Intersects(help1)) {
spriteBatch.Draw(minibg, help1, new Color(5, 5, 5, 200));
spriteBatch.DrawString(ArialMedium, "1.Make a lot of villagers \n2.Gather resources\n (food = berrybushes) \n\n3.Make more villagers \n\n4.More resources = WIN \n\n\n Each house can sustain- \n 5 villagers \n\nTip: You can find Idle villagers-\n by (Z) \n\nTip: Press 1,2,3,4 or 5\nto select villagers from stack", new Vector2(help1.X, help1.Y), Color.White);
}
if (input.MouseRectScreen.Intersects(help2)) {
spriteBatch.Draw(minibg, help2, new Color(5, 5, 5, 200));
spriteBatch.DrawString(ArialMedium, "(B)uild Towers to defend \n\n\nMore resources = More Towers \n\n\nTowers = Dead Zombies \n\n\nBuildings also block zombies \n\n\nTIP: Hold shift to\n build more same type buildings", new Vector2(help2.X, help2.Y), Color.White);
}
if (input.MouseRectScreen.Intersects(help3)) {
spriteBatch.Draw(minibg, help3, new Color(5, 5, 5, 200));
spriteBatch.DrawString(ArialMedium, "0 hitpoints = Goodgame \n Villagers will drop resources to nearest\n HQ or warehouse \n\n\nGet crystal from cystalmine (needs road) \n\nUse crystals to build - \n special towers and researches. \n\nTip: You can jump to HQ by (Space)", new Vector2(help3.X, help3.Y), Color.White);
}
if (input.MouseRectScreen.Intersects(help4)) {
spriteBatch.Draw(minibg, help4, new Color(5, 5, 5, 200));
spriteBatch.DrawString(ArialMedium, "Upgrade towers with Mages and Warriors \n\n\nThey can't attack enemies\n\n\nUpgraded tower = more Dmg & effects", new Vector2(help4.X, help4.Y), Color.White);
}
if (input.MouseRectScreen.Intersects(help5)) {
spriteBatch.Draw(minibg, help5, new Color(5, 5, 5, 200));
spriteBatch.DrawString(ArialMedium, "Use heroes at night to- \n deal tons of DaMaGe \n\n\nMake research to get benefits. \n\nTip: Jump to Hero by (H) ", new Vector2(help5.X, help5.Y), Color.White);
}
if (input.MouseRectScreen.Intersects(help6)) {
spriteBatch.Draw(minibg, help6, new Color(5, 5, 5, 200));
spriteBatch.DrawString(ArialMedium, "There are different zombies \n-normal\n-armored (Need armor reduction)\n-Flying (Cannot be blocked)\n-Shooting (kills your villagers) \n\n\n Check the minimap \nwhere zombies spawn\nthey don't always spawn \nat sameplace ;)\n ", new Vector2(help6.X, help6.Y), Color.White);
}
}
}
// Drawn last, so the cursor sits above all GUI, in the color Update picked from what it hovers.
spriteBatch.Draw(Mouse, input.MousePosition, MouseColor);
spriteBatch.End();
}
base.Draw(gameTime);
}
}
}
