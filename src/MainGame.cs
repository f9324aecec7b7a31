/*
 * Runs a gamepad shooter for one to four players on XNA: enemies chase the players and the central
 * power crystal, and the game ends when grabbers lift the crystal off the top or no player has
 * lives left. Update raises a difficulty value whose integer part is the level, and the level
 * setter scripts waves. UpdateInputAndMovement joins players, moves them and fires shots, spawns
 * enemies and power-ups, and resolves collisions on shared lists that Draw then renders. Setting
 * gameOver to true runs resetGame, so the players and crystal built by Initialize and LoadContent
 * must exist before that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MyFirstGame
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class MainGame : Microsoft.Xna.Framework.Game
    {
        public GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Half the viewport size, set in LoadContent. It places the crystal at start and after
        /// resetGame, and anchors the game-over prompt and the level text.
        /// </summary>
        Vector2 centerOfScreen;
        /// <summary>
        /// Filled in LoadContent with one Color per pixel of forestSprite2, row by row, so it holds
        /// width times height entries.
        /// </summary>
        Color[] forestSpriteTextureData;
        /// <summary>
        /// Four fixed player slots created in Initialize. Most per-player logic names each slot
        /// explicitly rather than looping, so any change to one player's handling usually has to be
        /// repeated for all four.
        /// </summary>
        public Player playerOne;
        public Player playerTwo;
        public Player playerThree;
        public Player playerFour;
        SpriteFont gameFont;
        SpriteFont gameFontLarger;
        SpriteFont Comic;
        /// <summary>
        /// diffuculityAdder starts from this value and resetGame restores it. Its integer part
        /// becomes the first level of every game.
        /// </summary>
        public static double startingLevel = 0;
        /// <summary>
        /// Base spawn frequencies. They are copied into the per-game fields below and restored by
        /// resetGame. Each spawn method compares a random draw against its frequency, so a larger
        /// value means more frequent spawns.
        /// </summary>
        public static int wobbleKSpanRateDefault = 12;
        public static int crystalGrabberSpawnRateDefault = 26;
        public static int kamikazeSpawnRateDefault = 15;
        /// <summary>
        /// Backing counters for the randomSeed properties. Each read returns the stored value and
        /// then adds one, so successive new Random(...) calls get different seeds and different
        /// sequences. resetGame sets _randomSeed back to 0.
        /// </summary>
        public static int _randomSeed = 1;
        public static int _randomSeed2 = 23;
        public static int _randomSeed3 = 42;
        public static int _randomSeed4 = 99;
        public static int _randomSeed5 = 1234;
        public static int _randomSeed6 = 963578;

        /// <summary>
        /// Default chance numerators for spawnPowerUp. With one player, a value of 3 passes when a
        /// draw from 0 to 4999 is below 3, which is 3 times in 5000 calls.
        /// </summary>
        public static int doublePepperPowerUpSpawnRateDefault = 3;
        public static int pepperPowerUpSpawnRateDefault = 3;
        public static int agroShotPowerUpSpawnRateDefault = 1;
        public static int invincibleBulletPowerUpSpawnRateDefault = 3;
        public static int superBombPowerUpSpawnRateDefault = 4;
        public static int shieldPowerUpSpawnRateDefault = 2;
        public static int speedPowerUpSpawnRateDefault = 4;
        public static int extraLifePowerUpSpawnRateDefault = 3;
        /// <summary>
        /// Post-increment counter. The threshold restarts it before the increment could pass
        /// int.MaxValue: at 2147483641 the read returns that value and stores 2147483642, and the
        /// next read then restarts at 1.
        /// </summary>
        public static int randomSeed
        {
            get
            {
                if (_randomSeed > 2147483641)
                {
                    _randomSeed = 1;
                }
                return _randomSeed++;
            }

        }
        /// <summary>
        /// Same pattern as randomSeed, with its own counter, threshold and restart value. The
        /// properties below differ only in those numbers, and each threshold leaves room for the
        /// increment.
        /// </summary>
        public static int randomSeed2
        {
            get
            {
                if (_randomSeed2 > 2147483642)
                {
                    _randomSeed2 = 3;
                }
                return _randomSeed2++;
            }

        }
        public static int randomSeed3
        {
            get
            {
                if (_randomSeed3 > 2147483643)
                {
                    _randomSeed3 = 4;
                }
                return _randomSeed3++;
            }

        }
        public static int randomSeed4
        {
            get
            {
                if (_randomSeed4 > 2147483644)
                {
                    _randomSeed4 = 5;
                }
                return _randomSeed4++;
            }

        }
        public static int randomSeed5
        {
            get
            {
                if (_randomSeed5 > 2147483645)
                {
                    _randomSeed5 = 4321;
                }
                return _randomSeed5++;
            }

        }
        /// <summary>
        /// The threshold is one below int.MaxValue. The largest value ever stored is therefore
        /// exactly int.MaxValue, and the read after that restarts at 6.
        /// </summary>
        public static int randomSeed6
        {
            get
            {
                if (_randomSeed6 > 2147483646)
                {
                    _randomSeed6 = 6;
                }
                return _randomSeed6++;
            }

        }
        /// <summary>
        /// Fractional difficulty that Update raises on every update while a game runs. level is its
        /// integer part, and the enemy spawners add a fraction of it straight onto speeds.
        /// </summary>
        private double diffuculityAdder = startingLevel;
        /// <summary>
        /// Per-game copies of the spawn defaults. resetGame restores them.
        /// </summary>
        private int wobbleKSpanRate = wobbleKSpanRateDefault;
        private int kamikazeSpawnRate = kamikazeSpawnRateDefault;
        private int crystalGrabberSpawnRate = crystalGrabberSpawnRateDefault;
        /// <summary>
        /// Seeded once in Initialize. spawnPowerUp mixes them with its per-call generator for
        /// placement and drift, so their sequences continue across calls.
        /// </summary>
        public Random random1;
        public Random random2;
        public Random random3;
        public Random random4;
        public Random random5;
        public Random random6;
        /// <summary>
        /// Copied from the device in LoadContent. Spawners place enemies against its width and
        /// height; the clamp and off-screen checks read the device viewport directly.
        /// </summary>
        public Viewport viewport;
        /// <summary>
        /// Number of players who joined this game. The kamikaze and crystal-grabber spawners divide
        /// by it, so it must be at least 1 whenever they run. spawnPowerUp multiplies its draw by
        /// it. resetGame sets it to 0.
        /// </summary>
        public int numPlayersStarted = 0;
        /// <summary>
        /// Assigning true clears the whole game through resetGame before storing the flag;
        /// assigning false only stores it. Every true assignment repeats the reset, even when the
        /// game is already over.
        /// </summary>
        public bool gameOver
        {
            get { return _gameOver; }
            set
            {
                if (value)
                {
                    resetGame();
                }
                _gameOver = value;
            }
        }
        /// <summary>
        /// Backing field for level. It is written only at the end of the level setter, so any code
        /// running inside that setter still reads the previous level.
        /// </summary>
        int _level = 0;
        bool finalScoreMessageboxHasBeenShown = false;
        /// <summary>
        /// Pad states saved at the end of the previous update. The Start check compares against
        /// them so that a press joins a player only on its first frame.
        /// </summary>
        GamePadState previousGamePadState1;
        GamePadState previousGamePadState2;
        GamePadState previousGamePadState3;
        GamePadState previousGamePadState4;
        /// <summary>
        /// A player's explosion lasts until headExplodeCounter exceeds this value, which is 60
        /// updates. After that PlayerTiming respawns the player.
        /// </summary>
        private int headExplodeDownTime = 59;
        protected bool _gameOver;
        /// <summary>
        /// Clear color under the background. It shows through the translucent level-0 background
        /// and fills the screen on levels above 25, where no background is drawn.
        /// </summary>
        private Color backColor = Color.Black;
        private gameTypes gameType;
        /// <summary>
        /// Selects the rules in checkPlayerBulletCollision. In deathMatch a shot scores and
        /// explodes another player; in defendTheCrystal it only pushes the player it hits.
        /// </summary>
        public enum gameTypes
        {
            defendTheCrystal,
            deathMatch,
            none
        }
        //lists
        public List<PowerUp> pepperPowerUps = new List<PowerUp>(15);
        /// <summary>
        /// One list per power-up type. Each list is drawn, moved and checked for pickup on its own.
        /// spawnPowerUp adds entries, and they leave on pickup or once they are far off screen. The
        /// constructor argument is only an initial capacity, not a limit.
        /// </summary>
        public List<PowerUp> InvincibleBulletPowerUps = new List<PowerUp>(15);
        public List<PowerUp> superBombPowerUps = new List<PowerUp>(15);
        public List<PowerUp> shieldPowerUps = new List<PowerUp>(15);
        public List<PowerUp> speedPowerUps = new List<PowerUp>(15);
        public List<PowerUp> extraLifePowerUps = new List<PowerUp>(15);
        public List<PowerUp> agroShotsPowerUps = new List<PowerUp>(15);
        public List<PowerUp> doublePeppers = new List<PowerUp>(15);

        /// <summary>
        /// Enemy lists. Enemies stay in their list while exploding and are removed by the timing
        /// methods once their explosion counter runs out. The capacities are only initial sizes.
        /// </summary>
        private List<Kamikaze> kamikazes = new List<Kamikaze>(150);
        private List<WobbleKamikaze> wobbleKamikazes = new List<WobbleKamikaze>(150);
        private List<CrystalGrabber> crystalGrabbers = new List<CrystalGrabber>(800);
        /// <summary>
        /// Players who pressed Start, in join order. The level setter loops over it and
        /// spawnWobbleKamikazes divides by its count. resetGame empties it.
        /// </summary>
        public List<Player> players = new List<Player>(4);

        // gametimes
        public GameTime gameTime1; 
        /// <summary>
        /// Seconds since the previous update, stored by Update. It is passed to every animation
        /// UpdateFrame call. Positions do not use it and move by fixed steps per update.
        /// </summary>
        private float elapsed;

        //powerups

        public int levelToAddExLifePowerUp = 4;
        /// <summary>
        /// Lowest level at which spawnPowerUp creates each type. Below it a call creates nothing,
        /// even when the chance check passes.
        /// </summary>
        public int levelToAddPepPowerUp = 1;
        public int levelToAddDoublePepPowerUp = 6;
        public int levelToAddArgoShotPowerUp = 10;
        public int levelToAddUnstopaBallPowerUp = 3;
        public int levelToAddShieldPowerUp = 2;
        public int levelToAddSuperBombPowerUp = 4;

        /// <summary>
        /// Per-game power-up frequencies handed to spawnPowerUp on every update. resetGame restores
        /// six of them from their defaults.
        /// </summary>
        private int doublePepperPowerUpSpawnRate = doublePepperPowerUpSpawnRateDefault;
        private int agroShotPowerUpSpawnRate = agroShotPowerUpSpawnRateDefault;
        private int pepperPowerUpSpawnRate = pepperPowerUpSpawnRateDefault;
        private int invincibleBulletPowerUpSpawnRate = invincibleBulletPowerUpSpawnRateDefault;
        private int superBombPowerUpSpawnRate = superBombPowerUpSpawnRateDefault;
        private int shieldPowerUpSpawnRate = shieldPowerUpSpawnRateDefault;
        private int speedPowerUpSpawnRate = speedPowerUpSpawnRateDefault;
        private int extraLifePowerUpSpawnRate = extraLifePowerUpSpawnRateDefault;


        /// <summary>
        /// Enemy speed tuning. Each spawn adds Next(range) times the matching SpeedAdd plus a share
        /// of diffuculityAdder. For kamikazes that is 0 to 4 steps of 2.3, up to 9.2 extra before
        /// difficulty.
        /// </summary>
        private float kamikazieSpeedAdd = 2.3f;
        private int kSpeedRange = 5;
        private float wobbleKSpeedAdd = 1.9f;
        private int wobbleSpeedRange = 4;
        private float crystalGrabberSpeedAdd = 1.2f;
        private int cryGrbSpeedRange = 3;
        /// <summary>
        /// Exclusive upper bounds for the random batch sizes drawn in the edge spawn loops.
        /// </summary>
        private int numKamToSpawn = 6;
        private int numWobbleToSpawn = 6;
        private int numToSpawnCryGrb = 9;
        /// <summary>
        /// Levels whose entry triggers the extra kamikaze and wobble waves in the level setter. The
        /// continuous spawns of those enemies begin one level above them. Trial mode lowers both in
        /// Draw.
        /// </summary>
        public int levelToAddWobbleKama = 5;
        public int levelToAddKama = 3;
        // audio
        private SoundEffect unstopaballShot;
        /// <summary>
        /// One-shot effects played through SoundEffect.Play with volume, pitch and pan. Player
        /// explosions use the sound bank cue instead.
        /// </summary>
        private SoundEffect powerUp;
        private SoundEffect fireBallShot;
        private SoundEffect normalShot;
        private SoundEffect Explosion;
        /// <summary>
        /// The engine, sound bank and wave bank are created in Initialize. soundBank.PlayCue plays
        /// the player explosion, and Update calls audioEngine.Update once per frame.
        /// </summary>
        private AudioEngine audioEngine;
        private SoundBank soundBank;
        private WaveBank waveBank;
        private SoundEffect speedPowUpGrab;
        private SoundEffect lifePowUpGrab;
        private SoundEffect pepperPowUpGrab;
        private SoundEffect unstopPowUpGrab;
        private SoundEffect shieldPowUpGrab;
        private SoundEffect daBombPowUpGrab;
        private SoundEffect agroShotGrab;
        private SoundEffect doublePepGrab;
    

        /// <summary>
        /// Fraction trimmed from each side to build safeBounds. At 1280x720 this gives left 76, top
        /// 43, width 1126 and height 633 after int truncation.
        /// </summary>
        const float SafeAreaPortion = 0.06f;

        /// <summary>
        /// Set in LoadContent. Status panels, the level text, player start positions and the
        /// crystal's loss line are placed against it. Player movement is clamped to the full
        /// viewport instead.
        /// </summary>
        public Rectangle safeBounds;

        /// <summary>
        /// Created at the end of LoadContent at the screen center. Grabbers steer to it and lift
        /// it, and CheckForCrystalOffScreen ends the game when it rises past the top.
        /// </summary>
        public PowerCrystal powerCrystal = null;

        /// <summary>
        /// Background art. Draw picks one per level.
        /// </summary>
        public Texture2D background;
        public Texture2D backgroundSat;
        public Texture2D backgroundGalixy;
        public Texture2D backgroundMilkyWay;
        public Texture2D backgroundBlueSun;
        public Texture2D backgroundJalbetorInSnow;
        public Texture2D level2;
        public Texture2D level3;
        public Texture2D level4;
        public Texture2D level5;
        public Texture2D level6;
        public Texture2D level7;
        public Texture2D level8;
        public Texture2D level9;
        public Texture2D level10;
        public Texture2D level11;
        public Texture2D level12;
        public Texture2D level13;    
     
        public Texture2D forestSprite2;
        public Texture2D evtetixSprite;
        public Texture2D headExplodeSprite;
        public Texture2D splatSprite;
        public Texture2D fireBallMetalSphere;
        public Texture2D playerStatusArea;

        public Texture2D spriteOcto;
        public Texture2D spriteOctoLarge;
        public Texture2D debugDot;
        public Texture2D playerBullet;
        public Texture2D metelSpherePowerUp;
        public Texture2D metelSpherePowerUpProjectileSprite;
        public Texture2D playerOneTex;
        public Texture2D playerTwoTex;
        public Texture2D playerThreeTex;
        public Texture2D playerFourTex;
        public Texture2D kamakizeTex;
        public Texture2D kamakizeTexSm;
        public Texture2D oneUpTex;
        public Texture2D crystal;
        public Texture2D habanerio;
        public Texture2D doubleHab;
        public Texture2D argoShot;
        public Texture2D fireball;
        public Texture2D bomb;
        public Texture2D explosionStripForGhost;
        public Texture2D KamakisaiSheetSmall;
        public Texture2D explosionStrip;
        public Texture2D OctoEnemy;
        public Texture2D OctoEnemyAnamation;
        public Texture2D OctoEnemyAnamation2;
        public Texture2D OctoEnemyAnamationSmall;
        public Texture2D OctoEnemySmall;
        public Texture2D wobbleKam;
        public Texture2D wobbleKSheet;
        public Texture2D explosionStrip2;
        public Texture2D shieldSprite;
        public Texture2D powerCrystalTex;
        public Texture2D speedPowUpTex;
        public Texture2D shieldPowUpTex;
        public Texture2D explosionStripForWobble;
        public Texture2D explosionStripP1;
        public Texture2D fireBall2;
        public Texture2D fireBallMetelSphere2;
        public Texture2D playerShot;

        /// <summary>
        /// Entering a new level runs a scripted wave. Each block fires only when the new value
        /// differs from the stored _level, so assigning the same level on every update does
        /// nothing.
        /// </summary>
        public int level
        {
            get { return _level; }
            set {
                // The whole script runs once per entry in players, so with two players every wave
                // and power-up below spawns twice. With an empty list nothing spawns, but _level
                // still changes.
                foreach (Player playerObj in players)
                {
                    // Speed power-up on entering level levelToAddSpeedPowerUp (0). In the very
                    // first game _level is already 0, so this fires only when a reset has left
                    // _level higher and the next game returns to level 0.
                    if (value == levelToAddSpeedPowerUp && _level != levelToAddSpeedPowerUp) //level 0
                    {
                        // A frequency of 100000 passes spawnPowerUp's chance check with any player
                        // count, because its largest product is 4999 times 4. Its level gates
                        // still compare against level, which here still returns the previous
                        // value.
                        spawnPowerUp(100000, Sprite.powerUpTypes.Speed, new Random(MainGame.randomSeed3));
                    }
                    // Level 1 wave: 1 + 2 + 3 = 6 crystal grabbers from each of below, left and
                    // right, 18 in all, plus a pepper. The pepper gate of 1 is checked against the
                    // old level 0.
                    if (value == 1 && _level != 1) //level 1
                    {
                        spawnCryGrbBelow(1);
                        spawnCryGrbBelow(2);
                        spawnCryGrbBelow(3);

                        spawnCryGrbLeft(1);
                        spawnCryGrbLeft(2);
                        spawnCryGrbLeft(3);

                        spawnCryGrbRight(1);
                        spawnCryGrbRight(2);
                        spawnCryGrbRight(3);

                         
                        spawnPowerUp(100000, Sprite.powerUpTypes.Pepper, new Random(MainGame.randomSeed6));
                    }
                    // Level 2: 11 grabbers below, 6 on the left, 6 on the right. While this runs
                    // level still reads 1, so the shield gate of 2 and the extra-life gate of 4
                    // are not met.
                    if (value == 2 && _level != 2) //level 2
                    {
                        spawnCryGrbBelow(1);
                        spawnCryGrbBelow(2);
                        spawnCryGrbBelow(3);
                        spawnCryGrbBelow(5);

                        spawnCryGrbLeft(1);
                        spawnCryGrbLeft(2);
                        spawnCryGrbLeft(3);
        
                        spawnCryGrbRight(1);
                        spawnCryGrbRight(2);
                        spawnCryGrbRight(3);

                        spawnPowerUp(100000, Sprite.powerUpTypes.ExtraLife, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Shield, new Random(MainGame.randomSeed));
                    }
                    // Level 3: 11 below, 3 left, 11 right and three rows of ten, 55 grabbers.
                    // Against the old level 2, only the shield and the pepper pass their gates.
                    if (value == 3 && _level != 3) //level 3
                    {
                        spawnCryGrbBelow(1);
                        spawnCryGrbBelow(2);
                        spawnCryGrbBelow(3);
                        spawnCryGrbBelow(5);


                        spawnCryGrbLeft(1);
                        spawnCryGrbLeft(2);
                    

                        spawnCryGrbRight(1);
                        spawnCryGrbRight(2);
                        spawnCryGrbRight(3);
                        spawnCryGrbRight(5);

                        spawn10CrystalGrabbersBelow();
                        spawn10CrystalGrabbersLeft();
                        spawn10CrystalGrabbersRight();

                      

                        spawnPowerUp(100000, Sprite.powerUpTypes.ExtraLife, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.InvincibleBullet, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Shield, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Pepper, new Random(MainGame.randomSeed));
                    }
                    // Level 4: 19 below, 6 left, 11 right plus three rows of ten, 66 grabbers, and
                    // five power-up attempts.
                    if (value == 4 && _level != 4) //level 4
                    {

                        spawnCryGrbBelow(1);
                        spawnCryGrbBelow(2);
                        spawnCryGrbBelow(3);
                        spawnCryGrbBelow(5);
                        spawnCryGrbBelow(8);

                        spawnCryGrbLeft(1);
                        spawnCryGrbLeft(2);
                        spawnCryGrbLeft(3);

                        spawnCryGrbRight(1);
                        spawnCryGrbRight(2);
                        spawnCryGrbRight(3);
                        spawnCryGrbRight(5);

                        spawn10CrystalGrabbersLeft();
                        spawn10CrystalGrabbersRight();
                        spawn10CrystalGrabbersBelow();

                       
                        spawnPowerUp(100000, Sprite.powerUpTypes.SuperBomb, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Speed, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Shield, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.ExtraLife, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Pepper, new Random(MainGame.randomSeed));
                    }
                    // Level 5: 32 below, 6 left, 6 right plus rows of ten on the left and right,
                    // 64 grabbers.
                    if (value == 5 && _level != 5) //level 5
                    {
                        spawnCryGrbBelow(1);
                        spawnCryGrbBelow(2);
                        spawnCryGrbBelow(3);
                        spawnCryGrbBelow(5);
                        spawnCryGrbBelow(8);
                        spawnCryGrbBelow(13);

                        spawnCryGrbLeft(1);
                        spawnCryGrbLeft(2);
                        spawnCryGrbLeft(3);


                        spawnCryGrbRight(1);
                        spawnCryGrbRight(2);
                        spawnCryGrbRight(3);


                        spawn10CrystalGrabbersLeft();
                        
                        spawn10CrystalGrabbersRight();

                        

                        spawnPowerUp(100000, Sprite.powerUpTypes.InvincibleBullet, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.ExtraLife, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Pepper, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.DoublePepper, new Random(MainGame.randomSeed));
                    }
                    // Level 6 adds kamikazes: 29 grabbers below, 8 on each side and a left row of
                    // ten, 55 in all, plus 1 + 2 + 3 + 5 + 8 = 19 kamikazes spaced below.
                    if (value == 6 && _level != 6) //level 6
                    {
                      
                        spawnCryGrbBelow(3);
                        spawnCryGrbBelow(5);
                        spawnCryGrbBelow(8);
                        spawnCryGrbBelow(13);

                        spawnCryGrbLeft(3);
                        spawnCryGrbLeft(5);

                        spawnCryGrbRight(3);
                        spawnCryGrbRight(5);

                        spawn10CrystalGrabbersLeft();

                        spawnKamBelow(1);
                        spawnKamBelow(2);
                        spawnKamBelow(3);
                        spawnKamBelow(5);
                        spawnKamBelow(8);

                        spawnPowerUp(100000, Sprite.powerUpTypes.ExtraLife, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Shield, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.AgroShot, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.DoublePepper, new Random(MainGame.randomSeed));
                    }
                    // Level 7: 16 grabbers below, 5 left, 8 right, and 11 kamikazes below.
                    if (value == 7 && _level != 7) //level 7
                    {
                        spawnCryGrbBelow(3);
                        spawnCryGrbBelow(5);
                        spawnCryGrbBelow(8);


                        spawnCryGrbLeft(5);


                        spawnCryGrbRight(3);
                        spawnCryGrbRight(5);


                        spawnKamBelow(1);
                        spawnKamBelow(2);
                        spawnKamBelow(3);
                        spawnKamBelow(5);

                        spawnPowerUp(100000, Sprite.powerUpTypes.ExtraLife, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Shield, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Speed, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.AgroShot, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.DoublePepper, new Random(MainGame.randomSeed));
                    }
                    // Level 8: 19 grabbers from each of below, left and right, 57 in all, and 2 +
                    // 4 + 5 + 8 + 13 = 32 kamikazes.
                    if (value == 8 && _level != 8) //level 8
                    {

                        spawnCryGrbBelow(1);
                        spawnCryGrbBelow(2);
                        spawnCryGrbBelow(3);
                        spawnCryGrbBelow(5);
                        spawnCryGrbBelow(8);

                        spawnCryGrbLeft(1);
                        spawnCryGrbLeft(2);
                        spawnCryGrbLeft(3);
                        spawnCryGrbLeft(5);
                        spawnCryGrbLeft(8);

                        spawnCryGrbRight(1);
                        spawnCryGrbRight(2);
                        spawnCryGrbRight(3);
                        spawnCryGrbRight(5);
                        spawnCryGrbRight(8);

                        spawnKamBelow(2);
                        spawnKamBelow(4);
                        spawnKamBelow(5);
                        spawnKamBelow(8);
                        spawnKamBelow(13);

                        spawnPowerUp(100000, Sprite.powerUpTypes.ExtraLife, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Shield, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Speed, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Pepper, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.InvincibleBullet, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.SuperBomb, new Random(MainGame.randomSeed));
                    }
                    // Level 9: 11 grabbers on each side, none below, and 11 kamikazes.
                    if (value == 9 && _level != 9) //level 9
                    {
                        spawnCryGrbLeft(1);
                        spawnCryGrbLeft(2);
                        spawnCryGrbLeft(3);
                        spawnCryGrbLeft(5);

                        spawnCryGrbRight(1);
                        spawnCryGrbRight(2);
                        spawnCryGrbRight(3);
                        spawnCryGrbRight(5);

                        spawnKamBelow(2);
                        spawnKamBelow(4);
                        spawnKamBelow(5);

                        spawnPowerUp(100000, Sprite.powerUpTypes.ExtraLife, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Shield, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Speed, new Random(MainGame.randomSeed));
                    }
                    // Level 10: 11 kamikazes, then 32 grabbers below and 11 on each side.
                    if (value == 10 && _level != 10) //level 10
                    {

                        spawnKamBelow(2);
                        spawnKamBelow(4);
                        spawnKamBelow(5);

                        spawnCryGrbBelow(1);
                        spawnCryGrbBelow(2);
                        spawnCryGrbBelow(3);
                        spawnCryGrbBelow(5);
                        spawnCryGrbBelow(8);
                        spawnCryGrbBelow(13);

                        spawnCryGrbLeft(1);
                        spawnCryGrbLeft(2);
                        spawnCryGrbLeft(3);
                        spawnCryGrbLeft(5);

                        spawnCryGrbRight(1);
                        spawnCryGrbRight(2);
                        spawnCryGrbRight(3);
                        spawnCryGrbRight(5);

                        spawnPowerUp(100000, Sprite.powerUpTypes.ExtraLife, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Shield, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Pepper, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.InvincibleBullet, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.SuperBomb, new Random(MainGame.randomSeed));

                    }
                    // Extra wave on reaching levelToAddKama (3, or 2 in trial mode). It adds 11
                    // spaced kamikazes, then two random batches above the screen and two left of
                    // it. Those frequencies exceed every possible draw, so the chance checks pass,
                    // but each batch size is still random.
                    if (value == levelToAddKama && _level != levelToAddKama)
                    {


                        spawnKamBelow(2);
                        spawnKamBelow(4);
                        spawnKamBelow(5);

                        spawnKamikazesAboveScreen(100000);
                        spawnKamikazesAboveScreen(100000);

                        spawnKamikazesLeftOfScreen(10000);
                        spawnKamikazesLeftOfScreen(10000);

                        spawnPowerUp(100000, Sprite.powerUpTypes.ExtraLife, new Random(MainGame.randomSeed));
                   
                        spawnPowerUp(100000, Sprite.powerUpTypes.Speed, new Random(MainGame.randomSeed));
                        spawnPowerUp(100000, Sprite.powerUpTypes.Pepper, new Random(MainGame.randomSeed));
                    }
                    // Extra wobble wave on reaching levelToAddWobbleKama. Every edge check in
                    // spawnWobbleKamikazes passes with these frequencies, since its largest draw
                    // is 9999.
                    if (value == levelToAddWobbleKama && _level != levelToAddWobbleKama)
                    {

    
                        spawnWobbleKamikazes(1000000);
                        spawnWobbleKamikazes(1000000);
                        spawnWobbleKamikazes(100000);

                        spawnPowerUp(100000, Sprite.powerUpTypes.InvincibleBullet, new Random(MainGame.randomSeed));

                    }
                }
                    // Stored after the script, so every comparison above sees the transition from
                    // the old value.
                    _level = value;
            }
        }

        /// <summary>
        /// Makes the trial-mode changes in Draw happen once. resetGame does not clear it, so later
        /// games keep those changes.
        /// </summary>
        bool livesSetForTrialMode = false;
        /// <summary>
        /// Guide.IsTrialMode is read on the first access only. Later reads of isTrialMode return
        /// the cached value.
        /// </summary>
        bool trialModeChecked = false;
        bool _isTrialMode = false;
        public bool isTrialMode { 
            get {
                if (!trialModeChecked)
                {
                    if (Guide.IsTrialMode)
                    {
                        _isTrialMode = true;
                    }
                    else
                    {
                        _isTrialMode = false; // works like this because of fluke where during checkout you are still trial mode, don't want people to buy the full game and still be in trial mode
                        // but I don't want it to be true again after
                    }

                    trialModeChecked = true;
                }
                    return _isTrialMode; 
            } }
        /// <summary>
        /// Level whose entry spawns the scripted speed power-up. spawnPowerUp also allows speed
        /// power-ups from this level on.
        /// </summary>
        public int levelToAddSpeedPowerUp = 0;
        Vector2 centerForGameOverText;
        //checking stuff for "simulation" should be set to false when bulid
        bool simulateTrialMode = false;
        

        /// <summary>
        /// Creates the graphics manager and the gamer services component. It picks a 1920x1080 or
        /// 1280x720 full-screen back buffer from the default adapter's wide-screen flag and starts
        /// in the game-over state.
        /// </summary>
        public MainGame()
        {
            graphics = new GraphicsDeviceManager(this);
            Components.Add(new GamerServicesComponent(this));
            Content.RootDirectory = "Content";
            // Set before any trial check, so the first read of isTrialMode already sees the
            // simulated value.
            Guide.SimulateTrialMode = simulateTrialMode;
            if (GraphicsAdapter.DefaultAdapter.IsWideScreen)
            {
                graphics.PreferredBackBufferWidth = 1920;
                graphics.PreferredBackBufferHeight = 1080;
            }
            else
            {
                graphics.PreferredBackBufferWidth = 1280;
                graphics.PreferredBackBufferHeight = 720;
            }
            graphics.IsFullScreen = true;
            // Sets the backing field directly. The gameOver setter would run resetGame, which uses
            // the players and the crystal, and those are not created until Initialize and
            // LoadContent.
            _gameOver = true;
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // base.Initialize initializes the components and calls LoadContent. The textures,
            // safeBounds and gameTime1 used to build the players below therefore already exist
            // when this line returns.
            base.Initialize();

            // Each seed property read advances its counter, and operands are read left to right,
            // so the six generators get seeds built from different counter values.
            random1 = new Random(randomSeed + randomSeed2);
            random2 = new Random(randomSeed2 + randomSeed);
            random3 = new Random(randomSeed3 + randomSeed3);
            random4 = new Random(randomSeed4 + randomSeed2);
            random5 = new Random(randomSeed5 + 1 + randomSeed3);
            random6 = new Random(randomSeed6 + 7 + randomSeed);

            // Loads the audio engine, sound bank and wave bank from files under Content\Sounds.
            // soundBank plays the explosion cue, and Update must call audioEngine.Update every
            // frame for cues to play.
            audioEngine = new AudioEngine("Content\\Sounds\\XACT Sounds.xgs");
            soundBank = new SoundBank(audioEngine, "Content\\Sounds\\Sound Bank.xsb");
            waveBank = new WaveBank(audioEngine, "Content\\Sounds\\Wave Bank.xwb");

            // playerOne uses a constructor without a position. The other three start against the
            // corners of safeBounds, offset by their texture sizes.
            playerOne = new Player(this, gameTime1);
            // Each player's explosion animation is loaded from an explosion strip. playerOne has
            // its own strip; the other three share explosionStrip2.
            playerOne.explosion.Load(this.Content, explosionStripP1, 10, 10);
            playerTwo = new Player(this, new Vector2(safeBounds.Right - playerTwoTex.Width, safeBounds.Top), playerTwoTex, gameTime1);
            playerTwo.explosion.Load(this.Content, explosionStrip2, 12, 12);
            playerThree = new Player(this, new Vector2(safeBounds.Left - playerThreeTex.Width, safeBounds.Bottom - playerThreeTex.Height), playerThreeTex, gameTime1);
            playerThree.explosion.Load(this.Content, explosionStrip2, 12, 12);
            playerFour = new Player(this, new Vector2(safeBounds.Right - playerFourTex.Width, safeBounds.Bottom - playerFourTex.Height), forestSprite2, gameTime1);
            playerFour.explosion.Load(this.Content, explosionStrip2, 12, 12);
        
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Reads the viewport once the device exists and derives safeBounds from it;
            // SafeAreaPortion gives the numbers.
            viewport = graphics.GraphicsDevice.Viewport;
            safeBounds = new Rectangle(
                  (int)(viewport.Width * SafeAreaPortion),
                  (int)(viewport.Height * SafeAreaPortion),
                  (int)(viewport.Width * (1.0f - (2 * SafeAreaPortion))),
                  (int)(viewport.Height * (1.0f - (2 * SafeAreaPortion))));

            // A zero GameTime, so Initialize can hand the players a non-null time before the first
            // Update replaces gameTime1.
            gameTime1 = new GameTime();

            // Integer halves of the viewport, so 1280x720 gives (640, 360).
            centerOfScreen = new Vector2(viewport.Width / 2, viewport.Height / 2);

            // Asset names are resolved under Content.RootDirectory by the content pipeline. A
            // missing asset makes Load throw while the game is starting.
            backgroundSat = Content.Load<Texture2D>("Saturn");
            backgroundGalixy = Content.Load<Texture2D>("Galixy");
            backgroundMilkyWay = Content.Load<Texture2D>("MilkyWay");
            backgroundBlueSun = Content.Load<Texture2D>("BlueSun");
            backgroundJalbetorInSnow = Content.Load<Texture2D>("PicForHighLevel");
            level2 = Content.Load<Texture2D>("level2");
            level3 = Content.Load<Texture2D>("level3");
            level4 = Content.Load<Texture2D>("level4");
            level5 = Content.Load<Texture2D>("level5");
            level6 = Content.Load<Texture2D>("level6");
            level7 = Content.Load<Texture2D>("level7");
            level8 = Content.Load<Texture2D>("level8");
            level9 = Content.Load<Texture2D>("level9");
            level10 = Content.Load<Texture2D>("level10");
            level11 = Content.Load<Texture2D>("level11");
            level12 = Content.Load<Texture2D>("level12");
            level13 = Content.Load<Texture2D>("level13");

            playerShot = Content.Load<Texture2D>("PlayerShot");
            fireBall2 = Content.Load<Texture2D>("fireBall2");
            doubleHab = Content.Load<Texture2D>("DoublePepper");
            argoShot = Content.Load<Texture2D>("shotSpeed");
            explosionStripP1 = Content.Load<Texture2D>("p1Exp");
            shieldPowUpTex = Content.Load<Texture2D>("Sphere75small");
            speedPowUpTex = Content.Load<Texture2D>("speed");
            powerCrystalTex = Content.Load<Texture2D>("quartz");
            shieldSprite = Content.Load<Texture2D>("Sphere75");
            explosionStrip2 = Content.Load<Texture2D>("explosionStrip2");
            OctoEnemySmall = Content.Load<Texture2D>("OctoEnemy-s");
            wobbleKam = Content.Load<Texture2D>("WKam");
            wobbleKSheet = Content.Load<Texture2D>("wobKamAna");
            OctoEnemy = Content.Load<Texture2D>("OctoEnemy");
            OctoEnemyAnamation = Content.Load<Texture2D>("OctoEnemyAnamation");
            OctoEnemyAnamation2 = Content.Load<Texture2D>("OctoEnemyAnamation2");
            explosionStrip = Content.Load<Texture2D>("explosionStrip");
            KamakisaiSheetSmall = Content.Load<Texture2D>("KamakisaiSheet - small-s");
            explosionStripForGhost = Content.Load<Texture2D>("explosionStripForGhost");
            explosionStripForWobble = Content.Load<Texture2D>("exStripWobble");
            bomb = Content.Load<Texture2D>("H-Bomb");
            habanerio = Content.Load<Texture2D>("habanerio");
            fireball = Content.Load<Texture2D>("fireBall");
            crystal = Content.Load<Texture2D>("quartz");
            oneUpTex = Content.Load<Texture2D>("1up");
            kamakizeTex = Content.Load<Texture2D>("Kspr-ExSmall");
            kamakizeTexSm = Content.Load<Texture2D>("Kspr-s");
            playerOneTex = Content.Load<Texture2D>("playerOne");
            playerTwoTex = Content.Load<Texture2D>("player2");
            playerThreeTex = Content.Load<Texture2D>("player3");
            playerFourTex = Content.Load<Texture2D>("player4");
            playerBullet = Content.Load<Texture2D>("smileSmallStainG");
            metelSpherePowerUp = Content.Load<Texture2D>("metelSphere");
            metelSpherePowerUpProjectileSprite = Content.Load<Texture2D>("metelSphereSmall");

            gameFont = Content.Load<SpriteFont>("gameFont");
            gameFontLarger = Content.Load<SpriteFont>("gameFontLarger");
            Comic = Content.Load<SpriteFont>("Comic");
            background = Content.Load<Texture2D>("DeeperDive");
            evtetixSprite = Content.Load<Texture2D>("EvtetixSprite");
            forestSprite2 = Content.Load<Texture2D>("ForestSprite2");
            spriteOcto = Content.Load<Texture2D>("OctoEnemy");
            fireBallMetalSphere = Content.Load<Texture2D>("fireBallMetelSphere");
            playerStatusArea = Content.Load<Texture2D>("PlayerStatusArea");
            debugDot = Content.Load<Texture2D>("debugDot");

            unstopaballShot = Content.Load<SoundEffect>("unstopaballShot");
            powerUp = Content.Load<SoundEffect>("PowerUp");
            fireBallShot = Content.Load<SoundEffect>("FireBallShot");
            normalShot = Content.Load<SoundEffect>("puet");
            Explosion = Content.Load<SoundEffect>("exp");
            speedPowUpGrab = Content.Load<SoundEffect>("SpeedCompun");
            lifePowUpGrab = Content.Load<SoundEffect>("ExLifeAhh");
            pepperPowUpGrab = Content.Load<SoundEffect>("FireballAhh");
            shieldPowUpGrab = Content.Load<SoundEffect>("Shield");
            daBombPowUpGrab = Content.Load<SoundEffect>("daBomb");
            unstopPowUpGrab = Content.Load<SoundEffect>("unstop");
            agroShotGrab = Content.Load<SoundEffect>("AgroShot");
            doublePepGrab = Content.Load<SoundEffect>("DoublePep");

            // Copies every pixel of forestSprite2 into a row-major array of width times height.
            // That is the layout PerPixelCollisionDetection indexes.
            this.forestSpriteTextureData =
                        new Color[forestSprite2.Width * forestSprite2.Height];
            forestSprite2.GetData(forestSpriteTextureData);


            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
       
            // Created last. It takes this game and the computed screen center, and resetGame later
            // recenters it to the same point.
            powerCrystal = new PowerCrystal(this, centerOfScreen);
        }

        private void CheckTheScore()
        {
            int targetScore = 10;
            if (playerOne.score >= targetScore || playerTwo.score >= targetScore || playerThree.score >= targetScore || playerFour.score >= targetScore)
            {
                if (finalScoreMessageboxHasBeenShown)
                {
                }
            }
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            // Releases every asset loaded through this ContentManager.
            Content.Unload();
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {

            // Kept in gameTime1 because the power-up timers and the fire-rate timer read it from
            // methods that receive no GameTime.
            gameTime1 = gameTime;
            // Only the animation frame updates use this value. Movement advances by fixed steps
            // per update.
            elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // While the Guide overlay is open, input, movement and difficulty freeze, but the
            // audio engine keeps updating.
            if (!Guide.IsVisible)
            {
                // Runs in the game-over state too, because pressing Start to join happens there.
                UpdateInputAndMovement(gameTime);
                if (!gameOver)
                {
                    // At 0.00039 per update a level lasts about 2564 updates up to level 5, then
                    // about 3333 at 0.0003. At XNA's default fixed step of 60 updates a second
                    // that is roughly 43 and 56 seconds.
                    if (level > 5)
                    {
                        diffuculityAdder = diffuculityAdder + .0003;
                    }
                    else
                    {
                        diffuculityAdder = diffuculityAdder + .00039;
                    }
                    // Assigning on every update is harmless because the setter's waves fire only
                    // when the integer part changes.
                    level = (int)diffuculityAdder;

                }
            }
            // Must run every frame for sound bank cues to advance and play.
            audioEngine.Update();
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Clears to backColor and draws one background chosen by level before any sprites, so
            // sprites appear on top.
            graphics.GraphicsDevice.Clear(backColor);
            spriteBatch.Begin();


            // The level-0 background is drawn with tint alpha 80, so it shows dimly over the clear
            // color. The if below starts a separate else-if chain, and a level of 0 matches none
            // of its branches.
            if (level == 0)
            {
                spriteBatch.Draw(backgroundBlueSun, Vector2.Zero, new Color(255, 255, 255, 80));
            }
            if (level == 1)
            {
                spriteBatch.Draw(background, Vector2.Zero, Color.White);
            }
            else if (level == 2)
            {
                spriteBatch.Draw(level2, Vector2.Zero, Color.White);
            }
            else if (level == 3)
            {
                spriteBatch.Draw(level3, Vector2.Zero, Color.White);
            }
            else if (level == 4)
            {
                spriteBatch.Draw(level4, Vector2.Zero, Color.White);
            }
            else if (level == 5)
            {
                spriteBatch.Draw(backgroundGalixy, Vector2.Zero, Color.White);
            }
            else if (level == 6)
            {
                spriteBatch.Draw(level6, Vector2.Zero, Color.White);
            }
            else if (level == 7)
            {
                spriteBatch.Draw(level6, Vector2.Zero, Color.White);
                // Alpha rises from 0 to 255 as diffuculityAdder goes through level 7.
                spriteBatch.Draw(level7, Vector2.Zero, new Color(255, 255, 255, (int)((diffuculityAdder - 7) * 255)));
            }
            else if (level == 8)
            {
                // Level 8 keeps levels 6 and 7 fully drawn and fades the level-8 art in the same
                // way as level 7. At diffuculityAdder 8.5 its alpha is 127.
                spriteBatch.Draw(level6, Vector2.Zero, Color.White);
                spriteBatch.Draw(level7, Vector2.Zero, Color.White);
                spriteBatch.Draw(level8, Vector2.Zero, new Color(255, 255, 255, (int)((diffuculityAdder - 8) * 255)));
            }
            else if (level == 9)
            {
                spriteBatch.Draw(level9, Vector2.Zero, Color.White);
            }
            else if (level == 10)
            {
                spriteBatch.Draw(level10, Vector2.Zero, Color.White);
            }
            else if (level == 11)
            {
                spriteBatch.Draw(level11, Vector2.Zero, Color.White);
            }
            else if (level == 12)
            {
                spriteBatch.Draw(level12, Vector2.Zero, Color.White);
            }
            else if (level == 13)
            {
                spriteBatch.Draw(level13, Vector2.Zero, Color.White);
            }
            else if (level > 13 && level <= 15)
            {
                spriteBatch.Draw(backgroundMilkyWay, Vector2.Zero, Color.White);
            }
            else if (level > 15 && level <= 20)
            {
                spriteBatch.Draw(backgroundSat, Vector2.Zero, Color.White);
            }
            else if (level > 20 && level <= 25)
            {
                // Levels 21 to 25. Any higher level matches no branch and leaves only the clear
                // color.
                spriteBatch.Draw(backgroundJalbetorInSnow, Vector2.Zero, Color.White);
            }

            // In the game-over state only the background and the prompt are drawn. End and
            // base.Draw run before the early return, so the batch is not left open.
            if (gameOver)
            {
            
                // Fixed offsets from the screen center place the prompt. They do not follow the
                // font's measured text width.
                centerForGameOverText = new Vector2(centerOfScreen.X - 146, centerOfScreen.Y - 12);
                spriteBatch.DrawString(gameFont, "Game Over.  Press Start!", centerForGameOverText, Color.White);
                spriteBatch.End();
                base.Draw(gameTime);
                return;
            }

            if (!gameOver)
            {
                // Status panels sit in the four corners of safeBounds, one per started player,
                // with text rows 40 pixels apart. The faint panel background uses alpha 30, and
                // playerOne's is shifted 5 pixels up and left.
                if (playerOne.hasStarted)
                {
                    spriteBatch.Draw(playerStatusArea, new Vector2(safeBounds.Left - 5, safeBounds.Top - 5), new Color(255, 245, 245, 30));
                    spriteBatch.DrawString(gameFont, "Player One", new Vector2(safeBounds.Left, safeBounds.Top), Color.Blue);
                    spriteBatch.DrawString(gameFont, "Lives: " + playerOne.lives, new Vector2(safeBounds.Left, safeBounds.Top + 40), Color.Blue);
                    spriteBatch.DrawString(gameFont, "Super Bombs: " + playerOne.superBombs, new Vector2(safeBounds.Left, safeBounds.Top + 80), Color.Blue);
                    spriteBatch.DrawString(gameFont, "Score: " + playerOne.score, new Vector2(safeBounds.Left, safeBounds.Top + 120), Color.Blue);
                }
                if (playerTwo.hasStarted)
                {
                    spriteBatch.Draw(playerStatusArea, new Vector2(safeBounds.Right - playerStatusArea.Width, safeBounds.Top), new Color(255, 245, 245, 30));
                    spriteBatch.DrawString(gameFont, "Player Two", new Vector2(safeBounds.Right - playerStatusArea.Width, safeBounds.Top), Color.Blue);
                    spriteBatch.DrawString(gameFont, "Lives: " + playerTwo.lives, new Vector2(safeBounds.Right - playerStatusArea.Width, safeBounds.Top + 40), Color.Blue);
                    spriteBatch.DrawString(gameFont, "Super Bombs: " + playerTwo.superBombs, new Vector2(safeBounds.Right - playerStatusArea.Width, safeBounds.Top + 80), Color.Blue);
                    spriteBatch.DrawString(gameFont, "Score: " + playerTwo.score, new Vector2(safeBounds.Right - playerStatusArea.Width, safeBounds.Top + 120), Color.Blue);
                }
                if (playerThree.hasStarted)
                {
                    spriteBatch.Draw(playerStatusArea, new Vector2(safeBounds.Left, safeBounds.Bottom - playerStatusArea.Height), new Color(255, 245, 245, 30));
                    spriteBatch.DrawString(gameFont, "Player Three", new Vector2(safeBounds.Left, safeBounds.Bottom - playerStatusArea.Height), Color.Blue);
                    spriteBatch.DrawString(gameFont, "Lives: " + playerThree.lives, new Vector2(safeBounds.Left, safeBounds.Bottom - playerStatusArea.Height + 40), Color.Blue);
                    spriteBatch.DrawString(gameFont, "Super Bombs: " + playerThree.superBombs, new Vector2(safeBounds.Left, safeBounds.Bottom - playerStatusArea.Height + 80), Color.Blue);
                    spriteBatch.DrawString(gameFont, "Score: " + playerThree.score, new Vector2(safeBounds.Left, safeBounds.Bottom - playerStatusArea.Height + 120), Color.Blue);
                }
                if (playerFour.hasStarted)
                {
                    spriteBatch.Draw(playerStatusArea, new Vector2(safeBounds.Right - playerStatusArea.Width, safeBounds.Bottom - playerStatusArea.Height), new Color(255, 245, 245, 30));
                    spriteBatch.DrawString(gameFont, "Player Four", new Vector2(safeBounds.Right - playerStatusArea.Width, safeBounds.Bottom - playerStatusArea.Height), Color.Blue);
                    spriteBatch.DrawString(gameFont, "Lives: " + playerFour.lives, new Vector2(safeBounds.Right - playerStatusArea.Width, safeBounds.Bottom - playerStatusArea.Height + 40), Color.Blue);
                    spriteBatch.DrawString(gameFont, "Super Bombs: " + playerFour.superBombs, new Vector2(safeBounds.Right - playerStatusArea.Width, safeBounds.Bottom - playerStatusArea.Height + 80), Color.Blue);
                    spriteBatch.DrawString(gameFont, "Score: " + playerFour.score, new Vector2(safeBounds.Right - playerStatusArea.Width, safeBounds.Bottom - playerStatusArea.Height + 120), Color.Blue);
                }
                // The crystal tint follows its height. At center Y 540, red is 284 % 255 = 29,
                // green 43 + 276 % 255 = 64, blue 29 + 226 = 255, with alpha 190. The color
                // changes as grabbers lift it, and the Color constructor clamps any channel above
                // 255.
                spriteBatch.Draw(powerCrystal.sprite, powerCrystal.position, new Color((int)(powerCrystal.CenterPosition.Y / 1.9) % 255, 43 + (int)(powerCrystal.CenterPosition.Y / 1.95) % 255, (int)(powerCrystal.CenterPosition.Y / 1.9) % 255 + 226, 190));

                Projectile projectileObj = null;
                // A started player with lives draws the explosion animation while either collision
                // flag is set, and the normal sprite otherwise. The shield and every live
                // projectile follow.
                if (playerOne.hasStarted && playerOne.lives > 0)
                {

                    if (playerOne.bulletCollision || playerOne.playerCollision)
                    {
                        playerOne.explosion.DrawFrame(spriteBatch, playerOne.explosionSpritePosition);
                    }
                    else if (!playerOne.bulletCollision && !playerOne.playerCollision)
                    {
                        spriteBatch.Draw(playerOne.sprite, playerOne.position, Color.White);
                    }
                    if (playerOne.shieldUp && !playerOne.ShieldPowerUp)
                    {
                        // The respawn shield fades as it drains: alpha = counter /
                        // (shieldTimeAfterDeath / 185) + 70. It runs from 255 at a full counter
                        // down to 70; at half the counter it is about 162.
                        spriteBatch.Draw(playerOne.shieldSprite, playerOne.shieldSpritePosition, new Color(255, 255, 255, (int)(byte)((playerOne.shieldUpCounter / (playerOne.shieldTimeAfterDeath / 185d)) + 70)));
                    }
                    if (playerOne.shieldUp && playerOne.ShieldPowerUp)
                    {
                        // The power-up shield fades the same way, scaled by
                        // ShieldPowerUp.shieldTime, the value powerUpHandleing loads into the
                        // counter.
                        spriteBatch.Draw(playerOne.shieldSprite, playerOne.shieldSpritePosition, new Color(255, 255, 255, (int)(byte)(playerOne.shieldUpCounter / (ShieldPowerUp.shieldTime / 185d) + 70)));
                    }
                
                    for (int i = 0; i < playerOne.projectiles.Count; i++)
                    {

                        projectileObj = playerOne.projectiles[i];
                        // Projectiles without a sprite use the shared playerBullet texture tinted
                        // blue. The others draw their own sprite untinted.
                        if (projectileObj.sprite == null)
                        {
                            spriteBatch.Draw(playerBullet, projectileObj.position, Color.Blue);
                           
                        }
                        else
                        spriteBatch.Draw(projectileObj.sprite, projectileObj.position, Color.White);
                    }



                }
                if (playerTwo.hasStarted && playerTwo.lives > 0)
                {

                    if (playerTwo.bulletCollision || playerTwo.playerCollision)
                    {
                        playerTwo.explosion.DrawFrame(spriteBatch, playerTwo.explosionSpritePosition);
                    }
                    else if (!playerTwo.bulletCollision && !playerTwo.playerCollision)
                    {
                        spriteBatch.Draw(playerTwo.sprite, playerTwo.position, Color.White);
                    }
                    // Draws the debugDot texture at playerTwo's center on every frame.
                    spriteBatch.Draw(debugDot, playerTwo.CenterPosition, Color.White);
                    if (playerTwo.shieldUp && !playerTwo.ShieldPowerUp)
                    {
                        spriteBatch.Draw(playerTwo.shieldSprite, playerTwo.shieldSpritePosition, new Color(255, 255, 255, (int)(byte)((playerTwo.shieldUpCounter / (playerTwo.shieldTimeAfterDeath / 185d)) + 70)));
                    }
                    if (playerTwo.shieldUp && playerTwo.ShieldPowerUp)
                    {
                        spriteBatch.Draw(playerTwo.shieldSprite, playerTwo.shieldSpritePosition, new Color(255, 255, 255, (int)(byte)(playerTwo.shieldUpCounter / (ShieldPowerUp.shieldTime / 185d) + 70)));
                    }
                 

                    for (int i = 0; i < playerTwo.projectiles.Count; i++)
                    {

                        projectileObj = playerTwo.projectiles[i];
                        if (projectileObj.sprite == null)
                        {
                            spriteBatch.Draw(playerBullet, projectileObj.position, Color.Blue);
                        }
                        else
                        spriteBatch.Draw(projectileObj.sprite, projectileObj.position, Color.White);
                    }



                }
                if (playerThree.hasStarted && playerThree.lives > 0)
                {

                    if (playerThree.bulletCollision || playerThree.playerCollision)
                    {
                        playerThree.explosion.DrawFrame(spriteBatch, playerThree.explosionSpritePosition);
                    }
                    else if (!playerThree.bulletCollision && !playerThree.playerCollision)
                    {
                        spriteBatch.Draw(playerThree.sprite, playerThree.position, Color.White);
                    }
                    if (playerThree.shieldUp && !playerThree.ShieldPowerUp)
                    {
                        spriteBatch.Draw(playerThree.shieldSprite, playerThree.shieldSpritePosition, new Color(255, 255, 255, (int)(byte)((playerThree.shieldUpCounter / (playerThree.shieldTimeAfterDeath / 185d)) + 70)));
                    }
                    if (playerThree.shieldUp && playerThree.ShieldPowerUp)
                    {
                        spriteBatch.Draw(playerThree.shieldSprite, playerThree.shieldSpritePosition, new Color(255, 255, 255, (int)(byte)(playerThree.shieldUpCounter / (ShieldPowerUp.shieldTime / 185d) + 70)));
                    }
                    for (int i = 0; i < playerThree.projectiles.Count; i++)
                    {

                        projectileObj = playerThree.projectiles[i];
                        if (projectileObj.sprite == null)
                        {
                            spriteBatch.Draw(playerBullet, projectileObj.position, Color.Blue);
                        }
                        else
                        spriteBatch.Draw(projectileObj.sprite, projectileObj.position, Color.White);
                    }



                }
                if (playerFour.hasStarted && playerFour.lives > 0)
                {

                    if (playerFour.bulletCollision || playerFour.playerCollision)
                    {
                        playerFour.explosion.DrawFrame(spriteBatch, playerFour.explosionSpritePosition);
                    }
                    else if (!playerFour.bulletCollision && !playerFour.playerCollision)
                    {
                        spriteBatch.Draw(playerFour.sprite, playerFour.position, Color.White);
                    }
                    if (playerFour.shieldUp && !playerFour.ShieldPowerUp)
                    {
                        spriteBatch.Draw(playerFour.shieldSprite, playerFour.shieldSpritePosition, new Color(255, 255, 255, (int)(byte)((playerFour.shieldUpCounter / (playerFour.shieldTimeAfterDeath / 185d)) + 70)));
                    }
                    if (playerFour.shieldUp && playerFour.ShieldPowerUp)
                    {
                        spriteBatch.Draw(playerFour.shieldSprite, playerFour.shieldSpritePosition, new Color(255, 255, 255, (int)(byte)(playerFour.shieldUpCounter / (ShieldPowerUp.shieldTime / 185d) + 70)));
                    }
                
                    for (int i = 0; i < playerFour.projectiles.Count; i++)
                    {

                        projectileObj = playerFour.projectiles[i];
                        if (projectileObj.sprite == null)
                        {
                            spriteBatch.Draw(playerBullet, projectileObj.position, Color.Blue);
                        }
                        else
                        spriteBatch.Draw(projectileObj.sprite, projectileObj.position, Color.White);
                    }

                }
                // Each foreach casts the list's elements to one concrete type. A list must hold
                // only its matching subclass, or the cast throws InvalidCastException while
                // drawing.
                foreach (PepperPowerUp pepperPowerUpObj in pepperPowerUps)
                {
                    spriteBatch.Draw(pepperPowerUpObj.sprite, pepperPowerUpObj.position, Color.White);
                }

                foreach (InvincibleBulletPowerUp invincibleBulletPowerUpObj in InvincibleBulletPowerUps)
                {
                    spriteBatch.Draw(invincibleBulletPowerUpObj.sprite, invincibleBulletPowerUpObj.position, Color.White);
                }
                foreach (SuperBombPowerUp superBombPowerUpObj in superBombPowerUps)
                {
                    spriteBatch.Draw(superBombPowerUpObj.sprite, superBombPowerUpObj.position, Color.White);
                }
                foreach (ShieldPowerUp shieldPowerUpObj in shieldPowerUps)
                {
                    spriteBatch.Draw(shieldPowerUpObj.sprite, shieldPowerUpObj.position, Color.White);
                }
                foreach (SpeedPowerUp speedPowerUpObj in speedPowerUps)
                {
                    spriteBatch.Draw(speedPowerUpObj.sprite, speedPowerUpObj.position, Color.White);
                }
                foreach (ExtraLifePowerUp extraLifePowerUpObj in extraLifePowerUps)
                {
                    spriteBatch.Draw(extraLifePowerUpObj.sprite, extraLifePowerUpObj.position, Color.White);
                }
                foreach (AgroShotsPowerUp agroShotsPowerUpObj in agroShotsPowerUps)
                {
                    spriteBatch.Draw(agroShotsPowerUpObj.sprite, agroShotsPowerUpObj.position, Color.White);
                }
                foreach (DoublePepperPowerUp doublePeppersObj in doublePeppers)
                {
                    spriteBatch.Draw(doublePeppersObj.sprite, doublePeppersObj.position, Color.White);
                }

                // Enemies with a collision flag set draw their explosion at
                // explosionSpritePosition. Live ones draw their animation at position.
                foreach (var kamikazeObj in kamikazes)
                {
                    if (kamikazeObj.bulletCollision || kamikazeObj.playerCollision)
                    {
                        kamikazeObj.explosion.DrawFrame(spriteBatch, kamikazeObj.explosionSpritePosition);
                    }
                    else
                    {
                        kamikazeObj.anamatedSprite.DrawFrame(spriteBatch, kamikazeObj.position);
                    }

                }

                foreach (var wobbleKamikazeObj in wobbleKamikazes)
                {
                    if (wobbleKamikazeObj.bulletCollision || wobbleKamikazeObj.playerCollision)
                    {
                        wobbleKamikazeObj.explosion.DrawFrame(spriteBatch, wobbleKamikazeObj.explosionSpritePosition);
                    }
                    else
                    {
                        wobbleKamikazeObj.anamatedSprite.DrawFrame(spriteBatch, wobbleKamikazeObj.position);
                    }
                }

                foreach (var CrystalGrabberObj in crystalGrabbers)
                {

                    if (CrystalGrabberObj.bulletCollision || CrystalGrabberObj.playerCollision)
                    {
                        // Crystal grabbers draw the explosion at their own position rather than at
                        // a separate explosion position.
                        CrystalGrabberObj.explosion.DrawFrame(spriteBatch, CrystalGrabberObj.position);
                    }
                    else
                    {
                        CrystalGrabberObj.anamatedSprite.DrawFrame(spriteBatch, CrystalGrabberObj.position);
                    }
                }
                // The level number is drawn 12 pixels left of center and 23 pixels below the top
                // of safeBounds.
                spriteBatch.DrawString(Comic, "Level: " + level, new Vector2(centerOfScreen.X - 12, safeBounds.Top + 23), Color.White);
            }

            // The trial overlay is drawn over the running game. This point is reached only when
            // the game is not over, because the game-over branch returned earlier.
            if (isTrialMode)
            {
                spriteBatch.DrawString(gameFontLarger, "Upgrade to Full Version for: " + Environment.NewLine +
                "*  4 Players at a time!" + Environment.NewLine +
                "*  More powerups!" + Environment.NewLine +
                "*  Powerups that last 4 times as long!" + Environment.NewLine +
                "*  " + Player.iniLivesInNonTrialMode + " lives at start for each player!" + Environment.NewLine +
                "*  A happy happy joy joy best luck good time fun!", new Vector2(safeBounds.Left + 100, safeBounds.Top + 250), Color.White);
                // On the first running frame in trial mode, every player's starting and current
                // lives become 3, and the extra waves move one level earlier: kamikazes at 2,
                // wobblers at 4.
                if (!livesSetForTrialMode) {
                    livesSetForTrialMode = true;
                    playerOne.iniLives = 3;
                    playerOne.lives = 3;
                    playerTwo.iniLives = 3;
                    playerTwo.lives = 3;
                    playerThree.iniLives = 3;
                    playerThree.lives = 3;
                    playerFour.iniLives = 3;
                    playerFour.lives = 3; 
                    levelToAddWobbleKama = 4;
                    levelToAddKama = 2;
                }
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }

        /// <summary>
        /// Moves a live player who is not exploding by the left stick times speed, so full
        /// deflection moves speed pixels per update. Stick Y is positive upward while screen Y
        /// grows downward, hence the minus sign.
        /// </summary>
        private void PlayerMovement(Player playerObj, GamePadState gamePadState)
        {
            if (playerObj.hasStarted && playerObj.lives > 0)
            {
                if (!playerObj.playerCollision && !playerObj.bulletCollision)
                {
                    playerObj.position.X += gamePadState.ThumbSticks.Left.X * playerObj.speed;
                    playerObj.position.Y += -gamePadState.ThumbSticks.Left.Y * playerObj.speed;
                }
            }
        }

        /// <summary>
        /// Maps an x coordinate to a stereo pan from -1 at the left edge to 1 at the right edge,
        /// clamping it first. At width 1280, x 320 gives 320 / 1280 * 2 - 1 = -0.5.
        /// </summary>
        private float convertPositionToPanValue(float xPosition)
        {
            if (xPosition < 0)
            {
                xPosition = 0;
            }
            if (xPosition > viewport.Width)
            {
                xPosition = viewport.Width;
            }
            float width = viewport.Width;
            float panValue = (((xPosition) / width) * 2.0f) - 1.0f;
            return panValue;
        }

        /// <summary>
        /// Per-update counters for a live player: explosion length, shield countdown and respawn.
        /// </summary>
        private void PlayerTiming(Player playerObj)
        {
            if (playerObj.hasStarted && playerObj.lives > 0)
            {
                if (playerObj.bulletCollision || playerObj.playerCollision)
                {
                    // Counts updates since the player exploded. The explosion ends once this
                    // passes headExplodeDownTime.
                    playerObj.headExplodeCounter++;
                }
                if (playerObj.shieldUp)
                {
                    playerObj.shieldUpCounter--;
                }
                // When the counter drops below 1, both shield flags clear and the counter refills
                // to the respawn length, so the next respawn shield starts full. powerUpHandleing
                // loads a power-up shield separately.
                if (playerObj.shieldUpCounter < 1)
                {
                    playerObj.ShieldPowerUp = false;
                    playerObj.shieldUp = false;
                    playerObj.shieldUpCounter = playerObj.shieldTimeAfterDeath;
                }
                // On the 60th exploding update the player returns to startPosition with a fresh
                // shield, so they cannot be hit at once. The life was already taken at the moment
                // of collision.
                if (headExplodeDownTime < playerObj.headExplodeCounter)
                {
                    playerObj.bulletCollision = false;
                    playerObj.playerCollision = false;
                    playerObj.headExplodeCounter = 0;
                    playerObj.position = playerObj.startPosition;
                    playerObj.shieldUp = true;
                }
                //player animations
                if (playerObj.playerCollision || playerObj.bulletCollision)
                {
                    // Explosion frames advance only while a collision flag is set.
                    playerObj.explosion.UpdateFrame(elapsed);
                }
            }
            else if (playerObj.lives <= 0)
            {
                // Moves a player with no lives far outside the viewport.
                playerObj.position.X = -10000;
                playerObj.position.Y = -10000;
            }



        }

        /// <summary>
        /// Advances the kamikaze's animation and, once it is hit, counts explosion updates. After
        /// explodeDownTime it is removed from kamikazes, and the method returns true so the
        /// caller's foreach stops before it reads the changed list again.
        /// </summary>
        private bool kamikazeTiming(Kamikaze kamikazeObj)
        {
            kamikazeObj.anamatedSprite.UpdateFrame(elapsed);
            if (kamikazeObj.bulletCollision || kamikazeObj.playerCollision)
            {
                kamikazeObj.explodeCounter++;
                kamikazeObj.explosion.UpdateFrame(elapsed);
            }
            if (kamikazeObj.explodeCounter > kamikazeObj.explodeDownTime)
            {
                kamikazes.Remove(kamikazeObj);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same as kamikazeTiming, for wobbleKamikazes.
        /// </summary>
        private bool wobbleKamikazeTiming(WobbleKamikaze wk)
        {
            wk.anamatedSprite.UpdateFrame(elapsed);
            if (wk.bulletCollision || wk.playerCollision)
            {
                wk.explodeCounter++;
                wk.explosion.UpdateFrame(elapsed);
            }
            if (wk.explodeCounter > wk.explodeDownTime)
            {
                wobbleKamikazes.Remove(wk);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same as kamikazeTiming, for crystal grabbers. Callers break after the first removal, so
        /// at most one grabber leaves the list per update and the rest wait.
        /// </summary>
        private bool enemyTiming(CrystalGrabber CrystalGrabberObj)
        {
            CrystalGrabberObj.anamatedSprite.UpdateFrame(elapsed);
            if (CrystalGrabberObj.bulletCollision || CrystalGrabberObj.playerCollision)
            {
                CrystalGrabberObj.explodeCounter++;
                CrystalGrabberObj.explosion.UpdateFrame(elapsed);
            }
            if (CrystalGrabberObj.explodeCounter > CrystalGrabberObj.explodeDownTime)
            {
                crystalGrabbers.Remove(CrystalGrabberObj);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Tests one projectile fired by playerObj against every other started, unshielded player
        /// by rectangle overlap only. Returns true if any player was touched, whichever game type
        /// applies.
        /// </summary>
        private bool checkPlayerBulletCollision(Player playerObj, Projectile projectileObj)
        {
            bool collision = false;

            if (playerObj.hasStarted)
            {
                // Pixels moved per unit of direction when a shot pushes a player in
                // defendTheCrystal.
                int shotForceFeedbak = 3;
                if (playerOne.hasStarted)
                {
                    // The Equals test excludes the shooter, so a player's own shots never hit
                    // them.
                    if (playerOne.rectangle.Intersects(projectileObj.rectangle) && !playerOne.shieldUp && !(playerObj.Equals(playerOne)))
                    {
                        collision = true;
                        // gameType is never assigned, so it keeps its default, the first enum
                        // value, defendTheCrystal.
                        if (gameType == gameTypes.deathMatch)
                        {
                            // Score and sound come only from the first hit of an explosion. The
                            // flag stays set until PlayerTiming respawns the player.
                            if (!playerOne.bulletCollision)
                            {
                                playerObj.score += 25;
                                soundBank.PlayCue("explosion6");

                            }
                            playerOne.bulletCollision = true;
                        }
                        if (gameType == gameTypes.defendTheCrystal)
                        {

                            // Pushes the hit player 3 pixels along the shot's direction. Direction
                            // Y is negated here, as in projectile movement, because direction uses
                            // up-positive Y.
                            playerOne.position.X += projectileObj.direction.X * shotForceFeedbak;
                            playerOne.position.Y += -projectileObj.direction.Y * shotForceFeedbak;
                        }
                    }
                }
                if (playerTwo.hasStarted)
                {
                    if (playerTwo.rectangle.Intersects(projectileObj.rectangle) && !playerTwo.shieldUp && !(playerObj.Equals(playerTwo)))
                    {
                        collision = true;
                        if (gameType == gameTypes.deathMatch)
                        {
                            if (!playerTwo.bulletCollision)
                            {
                                playerObj.score += 25;
                                soundBank.PlayCue("explosion6");
                            }

                            playerTwo.bulletCollision = true;
                        }
                        if (gameType == gameTypes.defendTheCrystal)
                        {
                            playerTwo.position.X += projectileObj.direction.X * shotForceFeedbak;
                            playerTwo.position.Y += -projectileObj.direction.Y * shotForceFeedbak;
                        }
                    }
                }
                if (playerThree.hasStarted)
                {
                    if (playerThree.rectangle.Intersects(projectileObj.rectangle) && !playerThree.shieldUp && !(playerObj.Equals(playerThree)))
                    {
                        collision = true;
                        if (gameType == gameTypes.deathMatch)
                        {
                            if (!playerThree.bulletCollision)
                            {
                                playerObj.score += 25;
                                soundBank.PlayCue("explosion6");
                            }
                            playerThree.bulletCollision = true;
                        }

                        if (gameType == gameTypes.defendTheCrystal)
                        {
                            playerThree.position.X += projectileObj.direction.X * shotForceFeedbak;
                            playerThree.position.Y += -projectileObj.direction.Y * shotForceFeedbak;
                        }
                    }

                }
                if (playerFour.hasStarted)
                {

                    if (playerFour.rectangle.Intersects(projectileObj.rectangle) && !playerFour.shieldUp && !(playerObj.Equals(playerFour)))
                    {
                        collision = true;
                        if (gameType == gameTypes.deathMatch)
                        {
                            if (!playerFour.bulletCollision)
                            {
                                playerObj.score += 25;
                                soundBank.PlayCue("explosion6");
                            }

                            playerFour.bulletCollision = true;
                        }

                        if (gameType == gameTypes.defendTheCrystal)
                        {
                            playerFour.position.X += projectileObj.direction.X * shotForceFeedbak;
                            playerFour.position.Y += -projectileObj.direction.Y * shotForceFeedbak;
                        }
                    }
                }
            }

            return collision;
        }

        /// <summary>
        /// Bounces a projectile off the first raised shield of another player that it overlaps. It
        /// checks the rectangles first and then the actual pixels, and returns true on a bounce.
        /// The shooter's own shield is ignored.
        /// </summary>
        private bool checkPlayerShieldBulletCollision(Projectile projectileObj, Player playerObj)
        {
            if (playerOne.hasStarted)
            {
                if (playerOne.shieldRectangle.Intersects(projectileObj.rectangle) && playerOne.shieldUp && !playerObj.Equals(playerOne))
                {
                    // Needs both pixel arrays to have exactly their rectangle's width times height
                    // entries, which holds when the rectangles match unscaled textures.
                    if (PerPixelCollisionDetection(projectileObj.rectangle, projectileObj.spriteTextureData, playerOne.shieldRectangle, playerOne.shieldTextureData))
                    {
                        // findDirection(projectile, shieldCenter) points from the shield center
                        // toward the projectile, so the shot leaves outward. Y is flipped because
                        // projectiles move by -direction.Y.
                        projectileObj.direction = findDirection(projectileObj.position, playerOne.shieldCenterPosition);
                        projectileObj.direction.Y = projectileObj.direction.Y * -1;
                        return true;
                    }
                }
            }
            if (playerTwo.hasStarted)
            {

                if (playerTwo.shieldRectangle.Intersects(projectileObj.rectangle) && playerTwo.shieldUp && !playerObj.Equals(playerTwo))
                {
                    if (PerPixelCollisionDetection(projectileObj.rectangle, projectileObj.spriteTextureData, playerTwo.shieldRectangle, playerTwo.shieldTextureData))
                    {
                
                        projectileObj.direction = findDirection(projectileObj.position, playerTwo.shieldCenterPosition);
                        projectileObj.direction.Y = projectileObj.direction.Y * -1;
                        return true;
                            
                        }
                    
                }
            }
            if (playerThree.hasStarted)
            {

                if (playerThree.shieldRectangle.Intersects(projectileObj.rectangle) && playerThree.shieldUp && !playerObj.Equals(playerThree))
                {
                    if (PerPixelCollisionDetection(projectileObj.rectangle, projectileObj.spriteTextureData, playerThree.shieldRectangle, playerThree.shieldTextureData))
                    {
                        projectileObj.direction = findDirection(projectileObj.position, playerThree.shieldCenterPosition); 
                        projectileObj.direction.Y = projectileObj.direction.Y * -1;
                        return true;
                    }
                }
            }
            if (playerFour.hasStarted)
            {

                if (playerFour.shieldRectangle.Intersects(projectileObj.rectangle) && playerFour.shieldUp && !playerObj.Equals(playerFour))
                {
                    if (PerPixelCollisionDetection(projectileObj.rectangle, projectileObj.spriteTextureData, playerFour.shieldRectangle, playerFour.shieldTextureData))
                    {
                        projectileObj.direction = findDirection(projectileObj.position, playerFour.shieldCenterPosition);
                        projectileObj.direction.Y = projectileObj.direction.Y * -1;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Marks at most one enemy in each of the three lists as shot by this projectile, skipping
        /// enemies already exploding, and plays an explosion panned to the enemy's x. Returns true
        /// if any enemy was marked, so one shot can hit up to three enemies in the same update.
        /// </summary>
        private bool checkEnemyBulletCollision(Projectile projectileObj)
        {
            bool collision = false;
            foreach (var kamikazeObj in kamikazes)
            {
                if (kamikazeObj.rectangle.Intersects(projectileObj.rectangle) && !kamikazeObj.bulletCollision && !kamikazeObj.playerCollision)
                {
                    collision = true;
                    if (!kamikazeObj.bulletCollision)
                    {
                        // Kamikazes and wobblers explode at volume 0.4 and pitch -0.4; grabbers
                        // use a quieter 0.2 at pitch -0.3.
                        Explosion.Play(.4f, -.4f, convertPositionToPanValue(kamikazeObj.position.X));
                    }
                    kamikazeObj.bulletCollision = true;
                    // The break limits the hit to one enemy in this list and leaves the foreach
                    // before the list can change.
                    break;
                }
            }
            foreach (var CrystalGrabberObj in crystalGrabbers)
            {
                if (CrystalGrabberObj.rectangle.Intersects(projectileObj.rectangle) && !CrystalGrabberObj.bulletCollision && !CrystalGrabberObj.playerCollision)
                {
                    collision = true;
                    if (!CrystalGrabberObj.bulletCollision)
                    {
                        Explosion.Play(.2f, -.3f, convertPositionToPanValue(CrystalGrabberObj.position.X));
                    }
                    CrystalGrabberObj.bulletCollision = true;
                    break;
                }
            }
            foreach (var wobbleKamikazeObj in wobbleKamikazes)
            {
                if (wobbleKamikazeObj.rectangle.Intersects(projectileObj.rectangle) && !wobbleKamikazeObj.bulletCollision && !wobbleKamikazeObj.playerCollision)
                {
                    collision = true;
                    if (!wobbleKamikazeObj.bulletCollision)
                    {


                        Explosion.Play(.4f, -.4f, convertPositionToPanValue(wobbleKamikazeObj.position.X));
                    }
                    wobbleKamikazeObj.bulletCollision = true;
                    break;
                }
            }
            return collision;
        }

        /// <summary>
        /// When two started, living, unshielded players overlap, both explode and lose a life. The
        /// cue plays unless the first player was already exploding.
        /// </summary>
        private void checkPlayerPlayerCollision(Player playerObjOne, Player playerObjTwo)
        {
            if (playerObjOne.hasStarted && playerObjOne.lives > 0 && playerObjTwo.hasStarted && playerObjTwo.lives > 0)
            {
                if (!playerObjOne.shieldUp && !playerObjTwo.shieldUp)
                {
                    if (playerObjOne.rectangle.Intersects(playerObjTwo.rectangle))
                    {
                        playerObjOne.playerCollision = true;
                        playerObjOne.lives--;
                        playerObjTwo.playerCollision = true;
                        playerObjTwo.lives--;
                        if (playerObjOne.headExplodeCounter < 1)
                        {
                            soundBank.PlayCue("explosion6");
                        }
                    }
                }
            }
        }

        private void checkPlayerSpriteCollision(Player playerObj, Sprite spriteObj)
        {
            if (playerObj.hasStarted && playerObj.lives > 0)
            {
                if (!playerObj.shieldUp)
                {
                    // Resolves contact between a living player and one enemy that is not already
                    // exploding. An unshielded player loses a life and both explode; the
                    // !playerObj.playerCollision test keeps one explosion from costing several
                    // lives.
                    if (playerObj.rectangle.Intersects(spriteObj.rectangle) && !spriteObj.playerCollision && !spriteObj.bulletCollision && !playerObj.playerCollision)
                    {
                        playerObj.playerCollision = true;
                        playerObj.lives--;
                        if (playerObj.headExplodeCounter < 1)
                        {
                            soundBank.PlayCue("explosion6");
                        }
                        spriteObj.playerCollision = true;
                    }
                }
                else if (playerObj.shieldUp)
                {
                    // A raised shield destroys the enemy on contact and costs the player nothing.
                    if (playerObj.rectangle.Intersects(spriteObj.rectangle) && !spriteObj.playerCollision && !spriteObj.bulletCollision)
                    {
                        soundBank.PlayCue("explosion6");
                        spriteObj.playerCollision = true;
                    }
                }
            }
        }

        /// <summary>
        /// Removes projectiles more than 300 pixels past any viewport edge. RemoveAt shifts later
        /// items down without stepping the index back, so the item moved into that slot is next
        /// examined on the following call.
        /// </summary>
        private void destroyOffScreenSprites(List<Projectile> projectiles)
        {
            for (int index = 0; index < projectiles.Count; index++)
            {
                if (projectiles[index].position.X > graphics.GraphicsDevice.Viewport.Width + 300)
                {
                    projectiles.RemoveAt(index);
                }
                else if (projectiles[index].position.Y > graphics.GraphicsDevice.Viewport.Height + 300)
                {
                    projectiles.RemoveAt(index);
                }
                else if (projectiles[index].position.X < 0 - 300)
                {
                    projectiles.RemoveAt(index);
                }
                else if (projectiles[index].position.Y < 0 - 300)
                {
                    projectiles.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Removes the first power-up found more than 200 pixels past an edge, then stops. The
        /// break is needed because changing a List inside foreach makes the next MoveNext throw
        /// InvalidOperationException. Other stray power-ups wait for later calls, one per call.
        /// </summary>
        private void destroyOffScreenPowerUps(List<PowerUp> powerUps)
        {
            foreach (var thisPowerUp in powerUps)
            {
                if (thisPowerUp.position.X > graphics.GraphicsDevice.Viewport.Width + 200)
                {
                    powerUps.Remove(thisPowerUp);
                    break;
                }
                if (thisPowerUp.position.Y > graphics.GraphicsDevice.Viewport.Height + 200)
                {
                    powerUps.Remove(thisPowerUp);
                    break;
                }
                if (thisPowerUp.position.X < 0 - 200)
                {
                    powerUps.Remove(thisPowerUp);
                    break;
                }
                if (thisPowerUp.position.Y < 0 - 200)
                {
                    powerUps.Remove(thisPowerUp);
                    break;
                }
            }
        }

        /// <summary>
        /// When a timed power-up's timer expires, subtracts exactly the modifiers powerUpHandleing
        /// added on pickup and clears the flag. Additions and subtractions must stay paired, or a
        /// player's speed and fire rate drift after each expiry.
        /// </summary>
        private void powerUpTiming(Player playerObj)
        {
            if (playerObj != null)
            {
                if (playerObj.doublePepperPowerUp)//doublePepper countdown
                {
                    // The null check comes before expired, so a flag set without a timer is
                    // skipped rather than throwing.
                    if (playerObj.doublePepperPowerUpTimeoutTimer != null && playerObj.doublePepperPowerUpTimeoutTimer.expired(gameTime1))
                    {
                        playerObj.doublePepperPowerUp = false;
                        playerObj.projectileFrequency -= DoublePepperPowerUp.projectileFrequencyModifier;
                        playerObj.speed -= DoublePepperPowerUp.playerSpeedModifier;
                        playerObj.projectileSpeed -= DoublePepperPowerUp.projectileSpeedModifier;
                    }
                }
                if (playerObj.agroShotsPowerUp)//agroShots countdown
                {
                    if (playerObj.agroShotsPowerUpTimeoutTimer != null && playerObj.agroShotsPowerUpTimeoutTimer.expired(gameTime1))
                    {
                        playerObj.agroShotsPowerUp = false;
                        playerObj.projectileFrequency -= AgroShotsPowerUp.projectileFrequencyModifier;
                        playerObj.speed -= AgroShotsPowerUp.playerSpeedModifier;
                        playerObj.projectileSpeed -= AgroShotsPowerUp.projectileSpeedModifier;
                    }
                }
                if (playerObj.PepperPowerup)
                {
                    if (playerObj.pepperPowerUpTimeoutTimer != null && playerObj.pepperPowerUpTimeoutTimer.expired(gameTime1))
                    {
                        playerObj.PepperPowerup = false;
                        playerObj.projectileFrequency -= PepperPowerUp.projectileFrequencyModifier;
                        playerObj.speed -= PepperPowerUp.playerSpeedModifier;
                        playerObj.projectileSpeed -= PepperPowerUp.projectileSpeedModifier;
                    }
                }
                // The speed power-up changes only speed, so only speed is undone.
                if (playerObj.SpeedPowerUp)
                {
                    if (playerObj.speedPowerUpTimeoutTimer != null && playerObj.speedPowerUpTimeoutTimer.expired(gameTime1))
                    {
                        playerObj.SpeedPowerUp = false;
                        playerObj.speed -= SpeedPowerUp.playerSpeedModifier;
                    }
                }
                if (playerObj.InvincBulletPowerUp)
                {
                    if (playerObj.invincibleBulletPowerUpTimeoutTimer != null && playerObj.invincibleBulletPowerUpTimeoutTimer.expired(gameTime1))
                    {
                        playerObj.InvincBulletPowerUp = false;
                        playerObj.projectileFrequency -= InvincibleBulletPowerUp.projectileFrequencyModifier;
                        playerObj.speed -= InvincibleBulletPowerUp.playerSpeedModifier;
                        playerObj.projectileSpeed -= InvincibleBulletPowerUp.projectileSpeedModifier;
                    }
                }
              
            }
        }

        /// <summary>
        /// Marks every enemy in all three lists as shot, so each one explodes and its timing method
        /// removes it over later updates. No score per enemy is given here; PlayerShooting adds a
        /// flat 42.
        /// </summary>
        private void dropTheSuperBomb()
        {
            foreach (var kamikazeObj in kamikazes)
            {
                kamikazeObj.bulletCollision = true;
            }
            foreach (var CrystalGrabberObj in crystalGrabbers)
            {
                CrystalGrabberObj.bulletCollision = true;
            }
            foreach (var wobbleKamikazeObj in wobbleKamikazes)
            {
                wobbleKamikazeObj.bulletCollision = true;
            }

            // Full volume, low pitch, pan 0 for the center.
            Explosion.Play(1f, -.9f, 0f);
        }

        

        /// <summary>
        /// Each kamikaze steers straight at the nearest living player on every update, moving speed
        /// pixels along the unit direction.
        /// </summary>
        private void KamikazeMovement()
        {
            foreach (var kamikazeObj in kamikazes)
            {
                var destinationPoint = FindNearistPlayer(kamikazeObj);
                kamikazeObj.direction = findDirection(destinationPoint.position, kamikazeObj.position);

                kamikazeObj.position.X += kamikazeObj.direction.X * kamikazeObj.speed;
                kamikazeObj.position.Y += kamikazeObj.direction.Y * kamikazeObj.speed;

            }
        }

        /// <summary>
        /// Like KamikazeMovement, plus a circular offset of 1.5 times speed whose angle advances
        /// 0.2 radians per update. One loop takes about 31 updates, since 2π / 0.2 ≈ 31.4.
        /// </summary>
        private void wobbleKamikazeMovement()
        {
            foreach (var wobbleKamikazeObj in wobbleKamikazes)
            {
                var destinationPoint = FindNearistPlayer(wobbleKamikazeObj);
                wobbleKamikazeObj.direction = findDirection(destinationPoint.position, wobbleKamikazeObj.position);

                wobbleKamikazeObj.position.X += wobbleKamikazeObj.direction.X * wobbleKamikazeObj.speed;
                wobbleKamikazeObj.position.Y += wobbleKamikazeObj.direction.Y * wobbleKamikazeObj.speed;


                wobbleKamikazeObj.position.X += (float)Math.Cos(wobbleKamikazeObj.wobbleRad) * wobbleKamikazeObj.speed * 1.5f;
                wobbleKamikazeObj.position.Y += (float)Math.Sin(wobbleKamikazeObj.wobbleRad) * wobbleKamikazeObj.speed * 1.5f;
                wobbleKamikazeObj.wobbleRad += .2;
                // Keeps the angle within [0, 2π).
                wobbleKamikazeObj.wobbleRad = wobbleKamikazeObj.wobbleRad % (2 * Math.PI);
            }
        }

        /// <summary>
        /// Grabbers fly toward the crystal position plus their own offset. Once within 10 pixels on
        /// both axes they latch and then ride at that offset. Each latched grabber lifts the
        /// crystal by its speed, so n latched grabbers raise it n times as fast.
        /// </summary>
        private void CrystalGrabberMovement()
        {
            foreach (var CrystalGrabberObj in crystalGrabbers)
            {

                CrystalGrabberObj.direction = findDirection(powerCrystal.position + CrystalGrabberObj.offsetToGrabCrystal, CrystalGrabberObj.position);
                if (!CrystalGrabberObj.hasGrabbedCrystal)
                {
                    CrystalGrabberObj.position.X += CrystalGrabberObj.direction.X * CrystalGrabberObj.speed;
                    CrystalGrabberObj.position.Y += CrystalGrabberObj.direction.Y * CrystalGrabberObj.speed;
                    // Coordinates are truncated to int before the ±10 box test. For example,
                    // crystal X 500 with offset X 20 accepts grabber X from 510 through 530.
                    if ((int)CrystalGrabberObj.position.Y >= (int)powerCrystal.position.Y - 10 + CrystalGrabberObj.offsetToGrabCrystal.Y && (int)CrystalGrabberObj.position.Y <= (int)powerCrystal.position.Y + 10 + CrystalGrabberObj.offsetToGrabCrystal.Y && (int)CrystalGrabberObj.position.X >= (int)powerCrystal.position.X - 10 + CrystalGrabberObj.offsetToGrabCrystal.X && (int)CrystalGrabberObj.position.X <= (int)powerCrystal.position.X + 10 + CrystalGrabberObj.offsetToGrabCrystal.X)
                    {
                        CrystalGrabberObj.hasGrabbedCrystal = true;
                    }
                }
                if (CrystalGrabberObj.hasGrabbedCrystal)
                {
                    CrystalGrabberObj.position = powerCrystal.position + CrystalGrabberObj.offsetToGrabCrystal;
                    powerCrystal.position.Y -= powerCrystal.speed;
                }

            }
        }

        /// <summary>
        /// Ends the game once the crystal's top edge is a full sprite height above safeBounds.Top.
        /// Setting gameOver runs resetGame, which recenters the crystal.
        /// </summary>
        private void CheckForCrystalOffScreen()
        {
            if (powerCrystal.position.Y <= safeBounds.Top - powerCrystal.sprite.Height)
            {
                this.gameOver = true;

            }
        }

        //-----------------helper methods-------------------------
        private Player FindNearistPlayer(Sprite spriteObj)
        {
            // Uses Manhattan distance, |dx| + |dy|, to each started player with lives. Absent or
            // dead players get 90000, so any living one is preferred. When no branch picks a
            // player, as when nobody is alive and all four are 90000, playerOne is returned.
            float distanceToPlayerOne;
            if (playerOne.hasStarted && playerOne.lives > 0)
            {
                distanceToPlayerOne = Math.Abs(spriteObj.position.X - playerOne.position.X) + Math.Abs(spriteObj.position.Y - playerOne.position.Y);
            }
            else
            {
                distanceToPlayerOne = 90000;
            }
            float distanceToPlayerTwo;
            if (playerTwo.hasStarted && playerTwo.lives > 0)
            {
                distanceToPlayerTwo = Math.Abs(spriteObj.position.X - playerTwo.position.X) + Math.Abs(spriteObj.position.Y - playerTwo.position.Y);
            }
            else
            {
                distanceToPlayerTwo = 90000;
            }
            float distanceToPlayerThree;
            if (playerThree.hasStarted && playerThree.lives > 0)
            {
                distanceToPlayerThree = Math.Abs(spriteObj.position.X - playerThree.position.X) + Math.Abs(spriteObj.position.Y - playerThree.position.Y);
            }
            else
            {
                distanceToPlayerThree = 90000;
            }
            float distanceToPlayerFour;
            if (playerFour.hasStarted && playerFour.lives > 0)
            {
                distanceToPlayerFour = Math.Abs(spriteObj.position.X - playerFour.position.X) + Math.Abs(spriteObj.position.Y - playerFour.position.Y);
            }
            else
            {
                distanceToPlayerFour = 90000;
            }

            // For example, distances 300, 120, 90000 and 90000 pick playerTwo.
            if (distanceToPlayerOne < distanceToPlayerTwo && distanceToPlayerOne < distanceToPlayerThree && distanceToPlayerOne < distanceToPlayerFour)
            {
                return playerOne;
            }
            else if (distanceToPlayerTwo < distanceToPlayerOne && distanceToPlayerTwo < distanceToPlayerThree && distanceToPlayerTwo < distanceToPlayerFour)
            {
                return playerTwo;
            }
            else if (distanceToPlayerThree < distanceToPlayerTwo && distanceToPlayerThree < distanceToPlayerTwo && distanceToPlayerThree < distanceToPlayerFour)
            {
                return playerThree;
            }
            else if (distanceToPlayerFour < distanceToPlayerTwo && distanceToPlayerFour < distanceToPlayerThree && distanceToPlayerFour < distanceToPlayerOne)
            {
                return playerFour;
            }
            return playerOne;

        }

        /// <summary>
        /// Drifts every power-up in a straight line by direction times speed each update. Both were
        /// fixed at spawn.
        /// </summary>
        private void updatePowerUpPositions()
        {
            foreach (PepperPowerUp pepperPowerUpObj in pepperPowerUps)
            {
                pepperPowerUpObj.position.X += pepperPowerUpObj.direction.X * pepperPowerUpObj.speed;
                pepperPowerUpObj.position.Y += pepperPowerUpObj.direction.Y * pepperPowerUpObj.speed;
            }
            foreach (DoublePepperPowerUp doublePeppersObj in doublePeppers)
            {
                doublePeppersObj.position.X += doublePeppersObj.direction.X * doublePeppersObj.speed;
                doublePeppersObj.position.Y += doublePeppersObj.direction.Y * doublePeppersObj.speed;
            }
            foreach (AgroShotsPowerUp agroShotsObj in agroShotsPowerUps)
            {
                agroShotsObj.position.X += agroShotsObj.direction.X * agroShotsObj.speed;
                agroShotsObj.position.Y += agroShotsObj.direction.Y * agroShotsObj.speed;
            }
            foreach (InvincibleBulletPowerUp invincibleBulletPowerUpObj in InvincibleBulletPowerUps)
            {
                invincibleBulletPowerUpObj.position.X += invincibleBulletPowerUpObj.direction.X * invincibleBulletPowerUpObj.speed;
                invincibleBulletPowerUpObj.position.Y += invincibleBulletPowerUpObj.direction.Y * invincibleBulletPowerUpObj.speed;
            }
            foreach (SuperBombPowerUp superBombPowerUpObj in superBombPowerUps)
            {
                superBombPowerUpObj.position.X += superBombPowerUpObj.direction.X * superBombPowerUpObj.speed;
                superBombPowerUpObj.position.Y += superBombPowerUpObj.direction.Y * superBombPowerUpObj.speed;
            }
            foreach (ShieldPowerUp shieldPowerUpObj in shieldPowerUps)
            {
                shieldPowerUpObj.position.X += shieldPowerUpObj.direction.X * shieldPowerUpObj.speed;
                shieldPowerUpObj.position.Y += shieldPowerUpObj.direction.Y * shieldPowerUpObj.speed;
            }
            foreach (SpeedPowerUp speedPowerUpObj in speedPowerUps)
            {
                speedPowerUpObj.position.X += speedPowerUpObj.direction.X * speedPowerUpObj.speed;
                speedPowerUpObj.position.Y += speedPowerUpObj.direction.Y * speedPowerUpObj.speed;
            }
            foreach (ExtraLifePowerUp extraLifePowerUpObj in extraLifePowerUps)
            {
                extraLifePowerUpObj.position.X += extraLifePowerUpObj.direction.X * extraLifePowerUpObj.speed;
                extraLifePowerUpObj.position.Y += extraLifePowerUpObj.direction.Y * extraLifePowerUpObj.speed;
            }
        }

        /// <summary>
        /// Wraps a player to the opposite edge once fully off screen. An x below minus the sprite
        /// width jumps to the right edge, an x past the width jumps to minus the width, and the
        /// same applies vertically.
        /// </summary>
        private void allowPlayerLoopPosition(Player player)
        {
            if (player.position.X < -player.sprite.Width)
            {
                player.position.X = graphics.GraphicsDevice.Viewport.Width;
            }
            if (player.position.X > graphics.GraphicsDevice.Viewport.Width)
            {
                player.position.X = -player.sprite.Width;
            }
            if (player.position.Y < -player.sprite.Height)
            {
                player.position.Y = graphics.GraphicsDevice.Viewport.Height;
            }
            if (player.position.Y > graphics.GraphicsDevice.Viewport.Height)
            {
                player.position.Y = -player.sprite.Height;
            }
        }

        /// <summary>
        /// Holding the left stick in lets a player wrap around the edges. Otherwise the position is
        /// clamped so the sprite stays wholly inside the viewport, not safeBounds; at 1280 wide, a
        /// 64-pixel sprite keeps x between 0 and 1216.
        /// </summary>
        private void HandleSpriteBoundries(Player playerObj, GamePadState playerGpad)
        {
            if (playerGpad.Buttons.LeftStick == ButtonState.Pressed)
            {
                allowPlayerLoopPosition(playerObj);
            }
            else
            {
                int maxX = graphics.GraphicsDevice.Viewport.Width - playerObj.sprite.Width;
                int minX = 0;
                int maxY = graphics.GraphicsDevice.Viewport.Height - playerObj.sprite.Height;
                int minY = 0;

                playerObj.position.X = MathHelper.Clamp(playerObj.position.X, minX, maxX);
                playerObj.position.Y = MathHelper.Clamp(playerObj.position.Y, minY, maxY);
            }
        }

        /// <summary>
        /// Returns the unit vector from originPoint to destinatoinPoint; from (0, 0) to (3, 4) it
        /// gives (0.6, 0.8). If the points coincide, normalizing the zero vector gives NaN
        /// components.
        /// </summary>
        private Vector2 findDirection(Vector2 destinatoinPoint, Vector2 originPoint)
        {
            float diffY = destinatoinPoint.Y - originPoint.Y;
            float diffX = destinatoinPoint.X - originPoint.X;
            Vector2 direction = new Vector2(diffX, diffY);
            direction.Normalize();
            return direction;
        }

        /// <summary>
        /// Returns true when any pixel in the overlap of the two rectangles is non-transparent in
        /// both textures. Screen pixel (x, y) in A is dataA[(x - A.Left) + (y - A.Top) * A.Width];
        /// for A at (100, 50) with width 20, (105, 52) maps to 5 + 2 * 20 = 45. An empty overlap
        /// skips the loops and returns false.
        /// </summary>
        private bool PerPixelCollisionDetection(Rectangle rectangleA, Color[] dataA, Rectangle rectangleB, Color[] dataB)
        {
            //Find bounds of rectangle intersection
            int top = Math.Max(rectangleA.Top, rectangleB.Top);
            int bottom = Math.Min(rectangleA.Bottom, rectangleB.Bottom);
            int left = Math.Max(rectangleA.Left, rectangleB.Left);
            int right = Math.Min(rectangleA.Right, rectangleB.Right);
            //Check every point within the intersection bounds
            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    //Get color of each pixel from each texture
                    Color colorA = dataA[(x - rectangleA.Left) + (y - rectangleA.Top) * rectangleA.Width];
                    Color colorB = dataB[(x - rectangleB.Left) + (y - rectangleB.Top) * rectangleB.Width];
                    //If both pixels are not completely transparent,
                    if (colorA.A != 0 && colorB.A != 0)
                    {
                        // Then object have collided
                        return true;
                    }
                }
            }
            //If no collision occurred by now, we're clear.
            return false;
        }

        /// <summary>
        /// Restores the pre-game state: clears enemies, power-ups, projectiles and the
        /// joined-player list, unjoins and resets every player, and restores spawn rates,
        /// difficulty and the crystal's position. Players must press Start again. _level is left
        /// unchanged, so the next game's first level assignment compares against the old level.
        /// </summary>
        public void resetGame()
        {
            // The next randomSeed read returns 0.
            _randomSeed = 0;
            numPlayersStarted = 0;
            diffuculityAdder = startingLevel;
            finalScoreMessageboxHasBeenShown = false;

            kamikazes.Clear();
            crystalGrabbers.Clear();
            wobbleKamikazes.Clear();
            pepperPowerUps.Clear();
            doublePeppers.Clear();
            agroShotsPowerUps.Clear();
            InvincibleBulletPowerUps.Clear();
            superBombPowerUps.Clear();
            shieldPowerUps.Clear();
            speedPowerUps.Clear();
            extraLifePowerUps.Clear();
            kamikazes.Clear();
            crystalGrabbers.Clear();
            // Emptying players means the level setter spawns nothing until someone rejoins.
            players.Clear();

            playerOne.projectiles.Clear();
            playerTwo.projectiles.Clear();
            playerThree.projectiles.Clear();
            playerFour.projectiles.Clear();

            playerOne.hasStarted = false;
            playerTwo.hasStarted = false;
            playerThree.hasStarted = false;
            playerFour.hasStarted = false;


            playerOne.resetToIniValues();
            playerTwo.resetToIniValues();
            playerThree.resetToIniValues();
            playerFour.resetToIniValues();

            wobbleKSpanRate = wobbleKSpanRateDefault;
            kamikazeSpawnRate = kamikazeSpawnRateDefault;
            crystalGrabberSpawnRate = crystalGrabberSpawnRateDefault;

            // powerups
            pepperPowerUpSpawnRate = pepperPowerUpSpawnRateDefault;
            invincibleBulletPowerUpSpawnRate = invincibleBulletPowerUpSpawnRateDefault;
            superBombPowerUpSpawnRate = superBombPowerUpSpawnRateDefault;
            shieldPowerUpSpawnRate = shieldPowerUpSpawnRateDefault;
            speedPowerUpSpawnRate = speedPowerUpSpawnRateDefault;
            extraLifePowerUpSpawnRate = extraLifePowerUpSpawnRateDefault;
            powerCrystal.CenterPosition = centerOfScreen;
        }

        /// <summary>
        /// If the player's rectangle touches the power-up, applies its effect and returns true so
        /// the caller removes it. Timed types add modifiers and start a timer only when not already
        /// active; a second pickup just restarts the timer, so effects never stack.
        /// </summary>
        private bool powerUpHandleing(Player playerObj, PowerUp powerUpObj)
        {
            bool collision = false;
            if (playerObj != null)
            {



                if (playerObj.rectangle.Intersects(powerUpObj.rectangle))
                {
                    // Records the last picked-up type on the player.
                    playerObj.powerUpType = powerUpObj.powerUpType;
                    if (powerUpObj.powerUpType == Sprite.powerUpTypes.Pepper)
                    {
                        if (playerObj.PepperPowerup)
                        {
                            playerObj.pepperPowerUpTimeoutTimer.reset(gameTime1);
                            pepperPowUpGrab.Play();
                        }
                        if (!playerObj.PepperPowerup)
                        {
                            playerObj.projectileFrequency += PepperPowerUp.projectileFrequencyModifier;
                            playerObj.speed += PepperPowerUp.playerSpeedModifier;
                            playerObj.projectileSpeed += PepperPowerUp.projectileSpeedModifier;
                            playerObj.PepperPowerup = true;
                            playerObj.pepperPowerUpTimeoutTimer = new Timer(PepperPowerUp.timeout, gameTime1);
                            pepperPowUpGrab.Play();
                        }
                    }
                    if (powerUpObj.powerUpType == Sprite.powerUpTypes.DoublePepper)
                    {
                        if (playerObj.doublePepperPowerUp)
                        {
                            playerObj.doublePepperPowerUpTimeoutTimer.reset(gameTime1);
                            doublePepGrab.Play();
                        }
                        if (!playerObj.doublePepperPowerUp)
                        {
                            playerObj.projectileFrequency += DoublePepperPowerUp.projectileFrequencyModifier;
                            playerObj.speed += DoublePepperPowerUp.playerSpeedModifier;
                            playerObj.projectileSpeed += DoublePepperPowerUp.projectileSpeedModifier;
                            playerObj.doublePepperPowerUp = true;
                            playerObj.doublePepperPowerUpTimeoutTimer = new Timer(DoublePepperPowerUp.timeout, gameTime1);
                            doublePepGrab.Play();
                        }
                    }
                    if (powerUpObj.powerUpType == Sprite.powerUpTypes.AgroShot)
                    {
                        if (playerObj.agroShotsPowerUp)
                        {
                            playerObj.agroShotsPowerUpTimeoutTimer.reset(gameTime1);
                            agroShotGrab.Play();
                        }
                        else if (!playerObj.agroShotsPowerUp)
                        {
                            playerObj.projectileFrequency += AgroShotsPowerUp.projectileFrequencyModifier;
                            playerObj.speed += AgroShotsPowerUp.playerSpeedModifier;
                            playerObj.projectileSpeed += AgroShotsPowerUp.projectileSpeedModifier;
                            playerObj.agroShotsPowerUp = true;
                            playerObj.agroShotsPowerUpTimeoutTimer = new Timer(AgroShotsPowerUp.timeout, gameTime1);
                            agroShotGrab.Play();
                        }
                    }
                    if (powerUpObj.powerUpType == Sprite.powerUpTypes.InvincibleBullet)
                    {
                        if (playerObj.InvincBulletPowerUp)
                        {
                            unstopPowUpGrab.Play();
                            playerObj.invincibleBulletPowerUpTimeoutTimer.reset(gameTime1);
                        }
                        if (!playerObj.InvincBulletPowerUp)
                        {
                            playerObj.projectileFrequency += InvincibleBulletPowerUp.projectileFrequencyModifier;
                            playerObj.speed += InvincibleBulletPowerUp.playerSpeedModifier;
                            playerObj.projectileSpeed += InvincibleBulletPowerUp.projectileSpeedModifier;
                            playerObj.InvincBulletPowerUp = true;
                            playerObj.invincibleBulletPowerUpTimeoutTimer = new Timer(PepperPowerUp.timeout, gameTime1);
                            unstopPowUpGrab.Play();
                        }

                    }
                    if (powerUpObj.powerUpType == Sprite.powerUpTypes.Speed && playerObj.SpeedPowerUp)
                    {
                        playerObj.speedPowerUpTimeoutTimer.reset(gameTime1);
                        speedPowUpGrab.Play();
                    }
                    if (powerUpObj.powerUpType == Sprite.powerUpTypes.Speed && !playerObj.SpeedPowerUp)
                    {
                        playerObj.SpeedPowerUp = true;
                        playerObj.speedPowerUpTimeoutTimer = new Timer(SpeedPowerUp.timeout, gameTime1);
                        playerObj.speed += SpeedPowerUp.playerSpeedModifier;
                        speedPowUpGrab.Play();
                    }
                    // Adds one super bomb to the stock that PlayerShooting spends on the right
                    // shoulder.
                    if (powerUpObj.powerUpType == Sprite.powerUpTypes.SuperBomb)
                    {
                        playerObj.superBombs++;
                        daBombPowUpGrab.Play();
                    }
                    // Adds a life with no upper limit.
                    if (powerUpObj.powerUpType == Sprite.powerUpTypes.ExtraLife)
                    {
                        playerObj.lives++;
                        lifePowUpGrab.Play();
                    }
                    // Loads the power-up shield length into the counter that PlayerTiming counts
                    // down, and raises the shield at once.
                    if (powerUpObj.powerUpType == Sprite.powerUpTypes.Shield)
                    {
                        playerObj.ShieldPowerUp = true;
                        playerObj.shieldUpCounter = ShieldPowerUp.shieldTime;
                        playerObj.shieldUp = true;
                        shieldPowUpGrab.Play();
                    }
                    collision = true;

                }

            }
            return collision;

        }

        /// <summary>
        /// Spawns at most one power-up of the given type per call. The check draws 0 to 4999 and
        /// multiplies it by numPlayersStarted: with one player a frequency of 3 passes 3 times in
        /// 5000, with two only draws 0 and 1 pass, and with zero players any positive frequency
        /// passes.
        /// </summary>
        private void spawnPowerUp(int frequency, Sprite.powerUpTypes powerUpType, Random random)
        {
            Random seed = new Random(MainGame.randomSeed);
            // After the chance check each type also needs its level gate. Double pepper, super
            // bomb and extra life never appear in trial mode.
            int percentChance = seed.Next(5000) * numPlayersStarted;
            if (percentChance < frequency)
            {
                if (powerUpType == Sprite.powerUpTypes.DoublePepper && level >= levelToAddDoublePepPowerUp && !isTrialMode)
                {
                    powerUp.Play();
                    // driftX / 100 - 1 maps 0..199 to a drift component in [-1, 0.99].
                    float driftX = random.Next(200);
                    float driftY = random.Next(200);
                    // Placed at a uniform random point on screen, drifting at speed 1 or 2
                    // (Next(2) + 1).
                    doublePeppers.Add(new DoublePepperPowerUp(this, new Vector2(random.Next(viewport.Width), random.Next(viewport.Height)), new Vector2(driftX / 100 - 1, driftY / 100 - 1), random.Next(2) + 1));


                }
                if (powerUpType == Sprite.powerUpTypes.Pepper && level >= levelToAddPepPowerUp)
                {
                    powerUp.Play();
                    float driftX = random.Next(200);
                    float driftY = random.Next(200);
                    pepperPowerUps.Add(new PepperPowerUp(this, new Vector2(random.Next(viewport.Width), random.Next(viewport.Height)), new Vector2(driftX / 100 - 1, driftY / 100 - 1), random.Next(2) + 1));


                }
                if (powerUpType == Sprite.powerUpTypes.AgroShot && level >= levelToAddArgoShotPowerUp)
                {
                    powerUp.Play();
                    // From here on, the types draw drift and placement partly from the shared
                    // generators random2 to random6, whose sequences carry over between calls.
                    float driftX = random2.Next(200);
                    float driftY = random.Next(200);
                    agroShotsPowerUps.Add(new AgroShotsPowerUp(this, new Vector2(random.Next(viewport.Width), random.Next(viewport.Height)), new Vector2(driftX / 100 - 1, driftY / 100 - 1), random.Next(2) + 1));
                 
                }
                if (powerUpType == Sprite.powerUpTypes.InvincibleBullet && level >= levelToAddUnstopaBallPowerUp)
                {
                    powerUp.Play();
                    float driftX = random2.Next(200);
                    float driftY = random3.Next(200);
                    InvincibleBulletPowerUps.Add(new InvincibleBulletPowerUp(this, new Vector2(random2.Next(viewport.Width), random2.Next(viewport.Height)), new Vector2(driftX / 100 - 1, driftY / 100 - 1), random2.Next(2) + 1));
                    
                }
                if (powerUpType == Sprite.powerUpTypes.SuperBomb && level >= levelToAddSuperBombPowerUp && !isTrialMode)
                {
                    powerUp.Play();
                    float driftX = random2.Next(200);
                    float driftY = random4.Next(200);
                    superBombPowerUps.Add(new SuperBombPowerUp(this, new Vector2(random3.Next(viewport.Width), random3.Next(viewport.Height)), new Vector2(driftX / 100 - 1, driftY / 100 - 1), random3.Next(2) + 1));
                    
                }
                if (powerUpType == Sprite.powerUpTypes.Shield && level >= levelToAddShieldPowerUp)
                {
                    powerUp.Play();
                    float driftX = random4.Next(200);
                    float driftY = random5.Next(200);
                    shieldPowerUps.Add(new ShieldPowerUp(this, new Vector2(random4.Next(viewport.Width), random4.Next(viewport.Height)), new Vector2(driftX / 100 - 1, driftY / 100 - 1), random4.Next(2) + 1));
                    
                }
                if (powerUpType == Sprite.powerUpTypes.Speed && level >= levelToAddSpeedPowerUp)
                {
                    powerUp.Play();
                    float driftX = random.Next(200);
                    float driftY = random5.Next(200);
                    speedPowerUps.Add(new SpeedPowerUp(this, new Vector2(random5.Next(viewport.Width), random5.Next(viewport.Height)), new Vector2(driftX / 100 - 1, driftY / 100 - 1), random5.Next(2) + 1));
                  
                }
                if (powerUpType == Sprite.powerUpTypes.ExtraLife && level >= levelToAddExLifePowerUp && !isTrialMode)
                {
                    powerUp.Play();
                    float driftX = random6.Next(200);
                    float driftY = random4.Next(200);
                    extraLifePowerUps.Add(new ExtraLifePowerUp(this, new Vector2(random6.Next(viewport.Width), random6.Next(viewport.Height)), new Vector2(driftX / 100 - 1, driftY / 100 - 1), random6.Next(2) + 1));
                }
            }
        }

        /// <summary>
        /// Tries each screen edge in turn (top, bottom, right, left), each with its own chance
        /// check divided by players.Count, which must not be zero. Each loop iteration adds two
        /// wobble kamikazes, the second offset a few pixels from the first and sharing its speed.
        /// </summary>
        private void spawnWobbleKamikazes(int frequency)
        {
            Random seed = new Random(randomSeed + 2);
            // With one player and frequency 30 (level 6: default rate 12 + 6 * 3), the top edge
            // spawns when a draw from 0 to 8999 is below 30, about once in 300 updates. The right
            // edge divides 10000 instead.
            int percentChance = seed.Next(9000 / players.Count);
            if (percentChance < frequency)
            {
                // The loop bound is redrawn on every test, so iteration i runs only while i is
                // below a fresh draw from 0 to numWobbleToSpawn - 1. The first draw can be 0,
                // which adds nothing.
                for (int i = 0; i < seed.Next(numWobbleToSpawn); i++)
                {
                    Vector2 position = new Vector2(seed.Next(viewport.Width), -wobbleKam.Height);

                    Vector2 eyeballPosition = new Vector2(position.X + 15, position.Y + 5);
                    // Speed is 0 to 3 steps of 1.9 plus diffuculityAdder / 9. At difficulty 6.3
                    // with a draw of 2 that is 3.8 + 0.7 = 4.5.
                    float speedInput = seed.Next(wobbleSpeedRange) * wobbleKSpeedAdd + (float)diffuculityAdder / 9;

                    wobbleKamikazes.Add(
                        new WobbleKamikaze(this, position,
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStripForWobble, 12, 12),
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, wobbleKSheet, 12, 12),
                            speedInput)
                        );
                    wobbleKamikazes.Add(
                        new WobbleKamikaze(this, eyeballPosition,
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStripForWobble, 12, 12),
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, wobbleKSheet, 12, 12),
                            speedInput)
                        );
                }

            }
            percentChance = seed.Next(9000 / players.Count);
            if (percentChance < frequency)
            {
                for (int i = 0; i < seed.Next(numWobbleToSpawn); i++)
                {
                    // Bottom edge: starts one texture height below the viewport.
                    Vector2 position = new Vector2(seed.Next(viewport.Width), viewport.Height + wobbleKam.Height);

                    Vector2 eyeballPosition = new Vector2(position.X + 10, position.Y + 8);
                    float speedInput = seed.Next(wobbleSpeedRange) * wobbleKSpeedAdd + (float)diffuculityAdder / 9;

                    wobbleKamikazes.Add(
                        new WobbleKamikaze(this, position,
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStripForWobble, 12, 12),
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, wobbleKSheet, 12, 12),
                            speedInput)
                        );
                    wobbleKamikazes.Add(
                        new WobbleKamikaze(this, eyeballPosition,
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStripForWobble, 12, 12),
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, wobbleKSheet, 12, 12),
                            speedInput)
                        );
                }

            }
            percentChance = seed.Next(10000 / players.Count);
            if (percentChance < frequency)
            {
                for (int i = 0; i < seed.Next(numWobbleToSpawn); i++)
                {
                    // Right edge: divides difficulty by 10 instead of 9, as does the left edge.
                    Vector2 position = new Vector2(viewport.Width + wobbleKam.Width, seed.Next(viewport.Height));

                    Vector2 eyeballPosition = new Vector2(position.X + 3, position.Y + 28);
                    float speedInput = seed.Next(wobbleSpeedRange) * wobbleKSpeedAdd + (float)diffuculityAdder / 10;

                    wobbleKamikazes.Add(
                        new WobbleKamikaze(this, position,
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStripForWobble, 12, 12),
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, wobbleKSheet, 12, 12),
                            speedInput)
                        );
                    wobbleKamikazes.Add(
                        new WobbleKamikaze(this, eyeballPosition,
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStripForWobble, 12, 12),
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, wobbleKSheet, 12, 12),
                            speedInput)
                        );
                }

            }
            percentChance = seed.Next(9000 / players.Count);
            if (percentChance < frequency)
            {
                for (int i = 0; i < seed.Next(numWobbleToSpawn); i++)
                {
                    Vector2 position = new Vector2(-wobbleKam.Width, seed.Next(viewport.Height));

                    Vector2 eyeballPosition = new Vector2(position.X + 0, position.Y + 17);
                    float speedInput = seed.Next(wobbleSpeedRange) * wobbleKSpeedAdd + (float)diffuculityAdder / 10;

                    wobbleKamikazes.Add(
                        new WobbleKamikaze(this, position,
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStripForWobble, 12, 12),
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, wobbleKSheet, 12, 12),
                            speedInput)
                        );
                    wobbleKamikazes.Add(
                        new WobbleKamikaze(this, eyeballPosition,
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStripForWobble, 12, 12),
                            new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, wobbleKSheet, 12, 12),
                            speedInput)
                        );
                }

            }
        }

        /// <summary>
        /// Spawns a random-size batch just above the top edge. numPlayersStarted must be above 0,
        /// or the integer division throws DivideByZeroException.
        /// </summary>
        private void spawnKamikazesAboveScreen(int frequency)
        {
            Random seed = new Random(randomSeed + 1);
            // More players shrink the range and raise the chance. Frequency 27 passes 27 times in
            // 10000 with one player and 27 times in 5000 with two.
            int percentChance = seed.Next(10000 / numPlayersStarted);
            if (percentChance < frequency)
            {
                for (int i = 0; i < seed.Next(numKamToSpawn); i++)
                {
                    Kamikaze spawnedKama = new Kamikaze(this, new Vector2(seed.Next(viewport.Width), -240), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStripForGhost, 12, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, KamakisaiSheetSmall, 4, 12));
                    // Adds to the kamikaze's own starting speed 0 to 4 steps of 2.3 plus
                    // diffuculityAdder / 9.
                    spawnedKama.speed += (seed.Next(kSpeedRange) * kamikazieSpeedAdd + (float)diffuculityAdder / 9);
                    kamikazes.Add(spawnedKama);
                }

            }
        }

        /// <summary>
        /// Same as the above-screen spawner, from 200 pixels below the bottom edge, with
        /// diffuculityAdder / 10.
        /// </summary>
        private void spawnKamikazesBelowScreen(int frequency)
        {
            Random seed = new Random(randomSeed + 2);
            int percentChance = seed.Next(10000 / numPlayersStarted);
            if (percentChance < frequency)
            {
                for (int i = 0; i < seed.Next(numKamToSpawn); i++)
                {
                    Kamikaze spawnedKama = new Kamikaze(this, new Vector2(seed.Next(viewport.Width), viewport.Height + 200), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStripForGhost, 12, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, KamakisaiSheetSmall, 4, 12));
                    spawnedKama.speed += (seed.Next(kSpeedRange) * kamikazieSpeedAdd + (float)diffuculityAdder / 10);
                    kamikazes.Add(spawnedKama);
                }

            }

        }

        /// <summary>
        /// From 200 pixels left of the screen. Its difficulty share, / 7, is the largest of the
        /// four edges.
        /// </summary>
        private void spawnKamikazesLeftOfScreen(int frequency)
        {
            Random seed = new Random(randomSeed + 3);
            //loads randomly placed kamikazes at left side of screen.
            int percentChance = seed.Next(10000 / numPlayersStarted);
            if (percentChance < frequency)
            {
                for (int i = 0; i < seed.Next(numKamToSpawn); i++)
                {
                    Kamikaze spawnedKama = new Kamikaze(this, new Vector2(-200, seed.Next(viewport.Height)), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStripForGhost, 12, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, KamakisaiSheetSmall, 4, 12));
                    spawnedKama.speed += (seed.Next(kSpeedRange) * kamikazieSpeedAdd + (float)diffuculityAdder / 7);
                    kamikazes.Add(spawnedKama);
                }

            }
        }

        /// <summary>
        /// From 200 pixels right of the screen, with diffuculityAdder / 9.
        /// </summary>
        private void spawnKamikazesRightOfScreen(int frequency)
        {
            Random seed = new Random(randomSeed + 4);
            int percentChance = seed.Next(10000 / numPlayersStarted);
            if (percentChance < frequency)
            {
                for (int i = 0; i < seed.Next(numKamToSpawn); i++)
                {
                    Kamikaze spawnedKama = new Kamikaze(this, new Vector2(viewport.Width + 200, seed.Next(viewport.Height)), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStripForGhost, 12, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, KamakisaiSheetSmall, 4, 12));
                    spawnedKama.speed += (seed.Next(kSpeedRange) * kamikazieSpeedAdd + (float)diffuculityAdder / 9);
                    kamikazes.Add(spawnedKama);
                }

            }
        }

        /// <summary>
        /// Runs only while the crystal's Y is above 0, and divides 30000 by the player count, six
        /// times the range of the below-screen spawner. Each iteration adds two grabbers with
        /// different animation sheets, whose speeds come from two generators.
        /// </summary>
        private void spawnCrystalGrabbersAboveScreen(int frequency)
        {
            if (powerCrystal.position.Y > 0)
            {
                Random seed = new Random(randomSeed + 2);
                Random random = new Random(randomSeed2);
                // The caller passes crystalGrabberSpawnRate + level here, not level * 3, which
                // together with the wide range makes top spawns the rarest.
                int percentChance = seed.Next(30000 / numPlayersStarted);
                if (percentChance < frequency)
                {
                    for (int i = 0; i < seed.Next(numToSpawnCryGrb); i++)
                    {
                        CrystalGrabber spawnedCryGrb = new CrystalGrabber(this, new Vector2(seed.Next(viewport.Width), -200), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12));
                        spawnedCryGrb.speed += (seed.Next(3) * crystalGrabberSpeedAdd + (float)diffuculityAdder / 10);
                        crystalGrabbers.Add(spawnedCryGrb);


                        CrystalGrabber spawnedCryGrb2 = new CrystalGrabber(this, new Vector2(seed.Next(viewport.Width), -200), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation, 9, 12));
                        spawnedCryGrb2.speed += (random.Next(cryGrbSpeedRange) * crystalGrabberSpeedAdd + (float)diffuculityAdder / 12);
                        crystalGrabbers.Add(spawnedCryGrb2);
                    }
                }
            }
        }

        /// <summary>
        /// Below-screen grabbers divide only 5000 by the player count, the narrowest range and so
        /// the most frequent of the four.
        /// </summary>
        private void spawnCrystalGrabbersBelowScreen(int frequency)
        {
            Random seed = new Random(randomSeed + 2);
            Random random = new Random(randomSeed2);
            int percentChance = seed.Next(5000 / numPlayersStarted);
            if (percentChance < frequency)
            {
                for (int i = 0; i < seed.Next(numToSpawnCryGrb); i++)
                {
                    CrystalGrabber spawnedCryGrb = new CrystalGrabber(this, new Vector2(seed.Next(viewport.Width), viewport.Height + 200), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12));
                    spawnedCryGrb.speed += (seed.Next(5) * crystalGrabberSpeedAdd + (float)diffuculityAdder / 10);
                    crystalGrabbers.Add(spawnedCryGrb);


                    CrystalGrabber spawnedCryGrb2 = new CrystalGrabber(this, new Vector2(seed.Next(viewport.Width), viewport.Height + 200), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation, 9, 12));
                    spawnedCryGrb2.speed += (random.Next(cryGrbSpeedRange) * crystalGrabberSpeedAdd + (float)diffuculityAdder / 8);
                    crystalGrabbers.Add(spawnedCryGrb2);
                }

            }
        }

        /// <summary>
        /// seed and random come from two consecutive randomSeed reads, so they differ. The range is
        /// 8000 per player count.
        /// </summary>
        private void spawnCrystalGrabbersRightOfScreen(int frequency)
        {
            Random seed = new Random(randomSeed + 0);
            Random random = new Random(randomSeed + 0);
            int percentChance = seed.Next(8000 / numPlayersStarted);
            if (percentChance < frequency)
            {
                for (int i = 0; i < seed.Next(numToSpawnCryGrb); i++)
                {
                    CrystalGrabber spawnedCryGrb = new CrystalGrabber(this, new Vector2(viewport.Width + 200, seed.Next(viewport.Height)), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12));
                    spawnedCryGrb.speed += (seed.Next(cryGrbSpeedRange) * crystalGrabberSpeedAdd + (float)diffuculityAdder / 12);
                    crystalGrabbers.Add(spawnedCryGrb);


                    CrystalGrabber spawnedCryGrb2 = new CrystalGrabber(this, new Vector2(viewport.Width + 200, random.Next(viewport.Height)), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation, 9, 12));
                    spawnedCryGrb2.speed += (random.Next(cryGrbSpeedRange) * crystalGrabberSpeedAdd + (float)diffuculityAdder / 8);
                    crystalGrabbers.Add(spawnedCryGrb2);
                }

            }
        }

        /// <summary>
        /// Same as the right edge, from 200 pixels left of the screen.
        /// </summary>
        private void spawnCrystalGrabbersLeftOfScreen(int frequency)
        {
            Random seed = new Random(randomSeed);
            Random random = new Random(randomSeed);
            int percentChance = seed.Next(8000 / numPlayersStarted);
            if (percentChance < frequency)
            {
                for (int i = 0; i < seed.Next(numToSpawnCryGrb); i++)
                {
                    CrystalGrabber spawnedCryGrb = new CrystalGrabber(this, new Vector2(-200, seed.Next(viewport.Height)), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12));
                    spawnedCryGrb.speed += (seed.Next(cryGrbSpeedRange) * crystalGrabberSpeedAdd + (float)diffuculityAdder / 12);
                    crystalGrabbers.Add(spawnedCryGrb);


                    CrystalGrabber spawnedCryGrb2 = new CrystalGrabber(this, new Vector2(-200, seed.Next(viewport.Height)), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation, 9, 12));
                    spawnedCryGrb2.speed += (random.Next(cryGrbSpeedRange) * crystalGrabberSpeedAdd + (float)diffuculityAdder / 8);
                    crystalGrabbers.Add(spawnedCryGrb2);
                }

            }
        }

        /// <summary>
        /// Spawns numToSpawn kamikazes below the screen, spaced evenly across the width up to the
        /// bottom-right corner. Each one draws a new seed from the counter for its speed.
        /// </summary>
        public void spawnKamBelow(int numToSpawn)
        {
            // Integer spacing: width 1280 with 3 kamikazes gives x = 426, 852, 1278. The last one
            // sits fewer than numToSpawn pixels from the right edge. numToSpawn must be above 0.
            for (int i = 1; i <= numToSpawn; i++)
            {
                Kamikaze spawnedKama = new Kamikaze(this, new Vector2((viewport.Width / numToSpawn) * i, viewport.Height + kamakizeTex.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStripForGhost, 12, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, KamakisaiSheetSmall, 4, 12));
                // Each kamikaze seeds its own generator from the counter, so speeds differ between
                // them.
                spawnedKama.speed += (new Random(MainGame.randomSeed).Next(kSpeedRange) * kamikazieSpeedAdd + (float)diffuculityAdder / 9);
                kamikazes.Add(spawnedKama);
            }
        }
        /// <summary>
        /// Uses the same layout as spawnKamBelow, but creates wobble kamikazes with the kamikaze
        /// explosion and sheet and uses the wobble speed tuning.
        /// </summary>
        public void spawnWobKamBelow(int numToSpawn)
        {
            for (int i = 1; i <= numToSpawn; i++)
            {
                WobbleKamikaze spawnedWobble = new WobbleKamikaze(this, new Vector2((viewport.Width / numToSpawn) * i, viewport.Height + kamakizeTex.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStripForGhost, 12, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, KamakisaiSheetSmall, 4, 12));
                spawnedWobble.speed += (new Random(MainGame.randomSeed).Next(wobbleSpeedRange) * wobbleKSpeedAdd + (float)diffuculityAdder / 9);
                wobbleKamikazes.Add(spawnedWobble);
            }
        }
        /// <summary>
        /// Like spawnKamBelow: the grabbers are spaced evenly across the width, just under the
        /// bottom edge, with speed 1 + Next(5) * 1.2, that is 1 to 5.8.
        /// </summary>
        public void spawnCryGrbBelow(int numToSpawn)
        {
            // Uses the same x spacing as spawnKamBelow, with y one animation-sheet height below
            // the viewport.
            for (int i = 1; i <= numToSpawn; i++)
            {
                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2((viewport.Width / numToSpawn) * i, viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));
            }
        }
        /// <summary>
        /// Spaced evenly down the right edge at x = viewport.Width: height 720 with 3 grabbers
        /// gives y = 240, 480, 720.
        /// </summary>
        public void spawnCryGrbRight(int numToSpawn)
        {
            for (int i = 1; i <= numToSpawn; i++)
            {
                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width, (viewport.Height / numToSpawn) * i), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));
            }
        }
        /// <summary>
        /// Uses the same heights, starting one OctoEnemy width left of the screen.
        /// </summary>
        public void spawnCryGrbLeft(int numToSpawn)
        {
            for (int i = 1; i <= numToSpawn; i++)
            {
                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(-OctoEnemy.Width, (viewport.Height / numToSpawn) * i), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));
            }
        }

        /// <summary>
        /// Places ten grabbers below the screen at tenths of the width, x = W/10 through 9W/10 and
        /// finally W; at 1280 that is 128, 256 … 1152, 1280. Each draws its own speed of 1 to 5.8.
        /// </summary>
        public void spawn10CrystalGrabbersBelow()
        {
            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width / 10, viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2((viewport.Width / 10) * 2, viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2((viewport.Width / 10) * 3, viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 4), viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 5), viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 6), viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 7), viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 8), viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 9), viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width, viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));



        }
        /// <summary>
        /// This method has no caller. The first and last grabbers in the first branch start below
        /// the screen like the others.
        /// </summary>
        public void spawn10CrystalGrabbersAbove()
        {
            // When the crystal is at or above y 0, all ten start below the screen instead.
            if (powerCrystal.position.Y > 0)
            {
                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width / 10, viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2((viewport.Width / 10) * 2, -OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2((viewport.Width / 10) * 3, -OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 4), -OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 5), -OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 6), -OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 7), -OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 8), -OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 9), -OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width, viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));
            }
            else
            {
                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width / 10, viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2((viewport.Width / 10) * 2, viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2((viewport.Width / 10) * 3, viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 4), viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 5), viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 6), viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 7), viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 8), viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(((viewport.Width / 10) * 9), viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

                crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width, viewport.Height + OctoEnemyAnamation2.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));
            }



        }
        /// <summary>
        /// Places ten grabbers just off the left edge at ninths of the height, y = 0, H/9 … 8H/9,
        /// then H; at 720 that is 0, 80 … 640, 720.
        /// </summary>
        public void spawn10CrystalGrabbersLeft()
        {
            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(-OctoEnemy.Width, 0), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(-OctoEnemy.Width, (viewport.Height / 9)), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(-OctoEnemy.Width, ((viewport.Height / 9) * 2)), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(-OctoEnemy.Width, (viewport.Height / 9) * 3), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(-OctoEnemy.Width, (viewport.Height / 9) * 4), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(-OctoEnemy.Width, (viewport.Height / 9) * 5), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(-OctoEnemy.Width, (viewport.Height / 9) * 6), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(-OctoEnemy.Width, (viewport.Height / 9) * 7), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(-OctoEnemy.Width, (viewport.Height / 9) * 8), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(-OctoEnemy.Width, viewport.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));


        }
        /// <summary>
        /// Mirrors spawn10CrystalGrabbersLeft, one OctoEnemy width beyond the right edge.
        /// </summary>
        public void spawn10CrystalGrabbersRight()
        {
            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width + OctoEnemy.Width, 0), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width + OctoEnemy.Width, (viewport.Height / 9)), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width + OctoEnemy.Width, ((viewport.Height / 9) * 2)), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width + OctoEnemy.Width, (viewport.Height / 9) * 3), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width + OctoEnemy.Width, (viewport.Height / 9) * 4), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width + OctoEnemy.Width, (viewport.Height / 9) * 5), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width + OctoEnemy.Width, (viewport.Height / 9) * 6), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width + OctoEnemy.Width, (viewport.Height / 9) * 7), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width + OctoEnemy.Width, (viewport.Height / 9) * 8), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));

            crystalGrabbers.Add(new CrystalGrabber(this, new Vector2(viewport.Width + OctoEnemy.Width, viewport.Height), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, explosionStrip, 7, 12), new AnimatedSprite.AnimatedTexture(Vector2.Zero, this.Content, OctoEnemyAnamation2, 14, 12), new Random(MainGame.randomSeed).Next(5) * crystalGrabberSpeedAdd + 1));


        }


        /// <summary>
        /// Runs one game step. It joins players, ends the game when nobody has lives, and runs each
        /// living player's movement, shooting and timers. During a game it then spawns, moves and
        /// collides enemies, times and hands out power-ups, and applies keyboard movement. Last, it
        /// saves the pad states for the next step's Start detection.
        /// </summary>
        private void UpdateInputAndMovement(GameTime gameTime)
        {
            // Poll Playing Objects: Input and Initialization Objects:
            GamePadState gamePadState1 = GamePad.GetState(PlayerIndex.One);
            GamePadState gamePadState2 = GamePad.GetState(PlayerIndex.Two);
            GamePadState gamePadState3 = GamePad.GetState(PlayerIndex.Three);
            GamePadState gamePadState4 = GamePad.GetState(PlayerIndex.Four);

            // Start joins a player only on the press edge, pressed now but released at the end of
            // the previous update, so holding Start does not repeat.
            GamePadState newGamePadState1 = GamePad.GetState(PlayerIndex.One);
            if (newGamePadState1.Buttons.Start == ButtonState.Pressed)
            {
                if (previousGamePadState1.Buttons.Start == ButtonState.Released)
                {
                    if (!playerOne.hasStarted)
                    {
                        // Trial mode allows at most two players per game.
                        if (!isTrialMode || numPlayersStarted < 2)
                        {
                            playerOne.hasStarted = true;
                            players.Add(playerOne);
                            numPlayersStarted++;
                            // Clearing gameOver takes effect within this update, so the spawning
                            // block below already runs this step.
                            this.gameOver = false;
                        }
                    }
                }
            }
            GamePadState newGamePadState2 = GamePad.GetState(PlayerIndex.Two);
            if (newGamePadState2.Buttons.Start == ButtonState.Pressed)
            {
                if (previousGamePadState2.Buttons.Start == ButtonState.Released)
                {
                    if (!playerTwo.hasStarted)
                    {
                        if (!isTrialMode || numPlayersStarted < 2)
                        {
                            playerTwo.hasStarted = true;
                            players.Add(playerTwo);
                            numPlayersStarted++;
                            this.gameOver = false;
                        }
                    }
                }
            }
            GamePadState newGamePadState3 = GamePad.GetState(PlayerIndex.Three);
            if (newGamePadState3.Buttons.Start == ButtonState.Pressed)
            {
                if (previousGamePadState3.Buttons.Start == ButtonState.Released)
                {
                    if (!playerThree.hasStarted)
                    {
                        if (!isTrialMode || numPlayersStarted < 2)
                        {
                            playerThree.hasStarted = true;
                            players.Add(playerThree);
                            numPlayersStarted++;
                            this.gameOver = false;
                        }
                    }
                }
            }
            GamePadState newGamePadState4 = GamePad.GetState(PlayerIndex.Four);
            if (newGamePadState4.Buttons.Start == ButtonState.Pressed)
            {
                if (previousGamePadState4.Buttons.Start == ButtonState.Released)
                {
                    if (!playerFour.hasStarted)
                    {
                        if (!isTrialMode || numPlayersStarted < 2)
                        {
                            playerFour.hasStarted = true;
                            players.Add(playerFour);
                            numPlayersStarted++;
                            this.gameOver = false;
                        }
                    }
                }
            }
            //turn players on with keyboard for test purposes. 
            if (Keyboard.GetState().IsKeyDown(Keys.NumPad1) && !playerOne.hasStarted)
            {
                // Number pad keys join players without edge detection. The hasStarted test keeps a
                // held key from joining the same player twice.
                if (!isTrialMode || numPlayersStarted < 2)
                {
                    playerOne.hasStarted = true;
                    players.Add(playerOne);
                    numPlayersStarted++;
                    this.gameOver = false;
                }
            }
            if (Keyboard.GetState().IsKeyDown(Keys.NumPad2) && !playerTwo.hasStarted)
            {
                if (!isTrialMode || numPlayersStarted < 2)
                {
                    playerTwo.hasStarted = true;
                    players.Add(playerTwo);
                    numPlayersStarted++;
                    this.gameOver = false;
                }
            }
            if (Keyboard.GetState().IsKeyDown(Keys.NumPad3) && !playerThree.hasStarted)
            {
                if (!isTrialMode || numPlayersStarted < 2)
                {
                    playerThree.hasStarted = true;
                    players.Add(playerThree);
                    numPlayersStarted++;
                    this.gameOver = false;
                }
            }
            if (Keyboard.GetState().IsKeyDown(Keys.NumPad4) && !playerFour.hasStarted)
            {
                if (!isTrialMode || numPlayersStarted < 2)
                {
                    playerFour.hasStarted = true;
                    players.Add(playerFour);
                    numPlayersStarted++;
                    this.gameOver = false;
                }
            }
            // Escape exits the game.
            if (Keyboard.GetState().IsKeyDown(Keys.Escape))
            {
                this.Exit();
            }
            // While no started player has lives, including when nobody has joined, gameOver is set
            // on every update and its setter reruns resetGame each time.
            if ((playerOne.lives <= 0 || !playerOne.hasStarted) && (playerTwo.lives <= 0 || !playerTwo.hasStarted) && (playerThree.lives <= 0 || !playerThree.hasStarted) && (playerFour.lives <= 0 || !playerFour.hasStarted))
            {
                this.gameOver = true;
            }
            // Movement, firing and timers run for each started player who still has lives.
            if (playerOne.hasStarted && playerOne.lives > 0)
            {
                PlayerMovement(playerOne, gamePadState1);
                PlayerShooting(playerOne, gamePadState1);
                PlayerTiming(playerOne);

            }//handel PlayerTwo
            if (playerTwo.hasStarted && playerTwo.lives > 0)
            {
                PlayerMovement(playerTwo, gamePadState2);
                PlayerShooting(playerTwo, gamePadState2);
                PlayerTiming(playerTwo);

            }//Handle PlayerThree
            if (playerThree.hasStarted && playerThree.lives > 0)
            {
                PlayerMovement(playerThree, gamePadState3);
                PlayerShooting(playerThree, gamePadState3);
                PlayerTiming(playerThree);

            }//Handle PlayerFour
            if (playerFour.hasStarted && playerFour.lives > 0)
            {
                PlayerMovement(playerFour, gamePadState4);
                PlayerShooting(playerFour, gamePadState4);
                PlayerTiming(playerFour);

            }//destroy projectiles off screen
            // Projectile cleanup runs for all four slots, whether started or not.
            destroyOffScreenSprites(playerOne.projectiles);
            destroyOffScreenSprites(playerTwo.projectiles);
            destroyOffScreenSprites(playerThree.projectiles);
            destroyOffScreenSprites(playerFour.projectiles);
            #region begin game if at least one player has lives
            // Runs only during a game. CheckForCrystalOffScreen can set gameOver partway through;
            // the remaining steps of this update then run on the emptied lists.
            if (!gameOver)
            {
                // Continuous spawns start one level after the scripted waves, and their frequency
                // grows by 3 per level.
                if (level > levelToAddWobbleKama)
                {
                    spawnWobbleKamikazes(this.wobbleKSpanRate + level * 3);
                }
                if (level > levelToAddKama)
                {
                    spawnKamikazesAboveScreen(this.kamikazeSpawnRate + level * 3);
                    spawnKamikazesBelowScreen(this.kamikazeSpawnRate + level * 3);
                    spawnKamikazesLeftOfScreen(this.kamikazeSpawnRate + level * 3);
                    spawnKamikazesRightOfScreen(this.kamikazeSpawnRate + level * 3);
                }

                // Above-screen grabbers add only level, not level * 3.
                spawnCrystalGrabbersAboveScreen(this.crystalGrabberSpawnRate + level);
                spawnCrystalGrabbersBelowScreen(this.crystalGrabberSpawnRate + level * 3);
                spawnCrystalGrabbersRightOfScreen(this.crystalGrabberSpawnRate + level * 3);
                spawnCrystalGrabbersLeftOfScreen(this.crystalGrabberSpawnRate + level * 3);
                CheckForCrystalOffScreen();

                // Movement comes before collision, so contacts are tested at the new positions.
                KamikazeMovement();
                wobbleKamikazeMovement();
                CrystalGrabberMovement();

                // Each enemy is tested against all four players and then timed. The loop ends at
                // the first removal, so enemies later in the list skip collision and timing for
                // this update.
                foreach (var wobbleKamikazeObj in wobbleKamikazes)
                {
                    //handle player collisions
                    checkPlayerSpriteCollision(playerOne, wobbleKamikazeObj);
                    checkPlayerSpriteCollision(playerTwo, wobbleKamikazeObj);
                    checkPlayerSpriteCollision(playerThree, wobbleKamikazeObj);
                    checkPlayerSpriteCollision(playerFour, wobbleKamikazeObj);
                    if (wobbleKamikazeTiming(wobbleKamikazeObj))
                        break;//need to break here or break foreach loop below;
                }


                foreach (var kamikazeObj in kamikazes)
                {
                    //handle player collisions
                    checkPlayerSpriteCollision(playerOne, kamikazeObj);
                    checkPlayerSpriteCollision(playerTwo, kamikazeObj);
                    checkPlayerSpriteCollision(playerThree, kamikazeObj);
                    checkPlayerSpriteCollision(playerFour, kamikazeObj);
                    if (kamikazeTiming(kamikazeObj))
                        break;//need to break here or break foreach loop below;
                }
                foreach (var CrystalGrabberObj in crystalGrabbers)
                {
                    //handle player collisions
                    checkPlayerSpriteCollision(playerOne, CrystalGrabberObj);
                    checkPlayerSpriteCollision(playerTwo, CrystalGrabberObj);
                    checkPlayerSpriteCollision(playerThree, CrystalGrabberObj);
                    checkPlayerSpriteCollision(playerFour, CrystalGrabberObj);
                    if (enemyTiming(CrystalGrabberObj))
                        break;//need to break here or break foreach loop below;
                }

                // Boundaries are applied after the shot and enemy contacts, so a player pushed
                // past an edge by a shot is clamped or wrapped here.
                HandleSpriteBoundries(playerOne, gamePadState1);
                HandleSpriteBoundries(playerTwo, gamePadState2);
                HandleSpriteBoundries(playerThree, gamePadState3);
                HandleSpriteBoundries(playerFour, gamePadState4);

                // Timed power-ups expire before new ones spawn or are picked up in the same
                // update.
                powerUpTiming(playerOne);
                powerUpTiming(playerTwo);
                powerUpTiming(playerThree);
                powerUpTiming(playerFour);
                // spawn powerUps
                spawnPowerUp(doublePepperPowerUpSpawnRate, Sprite.powerUpTypes.DoublePepper, new Random(MainGame.randomSeed));
                spawnPowerUp(agroShotPowerUpSpawnRate, Sprite.powerUpTypes.AgroShot, new Random(MainGame.randomSeed));
                spawnPowerUp(extraLifePowerUpSpawnRate, Sprite.powerUpTypes.ExtraLife, new Random(MainGame.randomSeed));
                spawnPowerUp(superBombPowerUpSpawnRate, Sprite.powerUpTypes.SuperBomb, new Random(MainGame.randomSeed));
                spawnPowerUp(shieldPowerUpSpawnRate, Sprite.powerUpTypes.Shield, new Random(MainGame.randomSeed));
                spawnPowerUp(speedPowerUpSpawnRate, Sprite.powerUpTypes.Speed, new Random(MainGame.randomSeed));
                spawnPowerUp(pepperPowerUpSpawnRate, Sprite.powerUpTypes.Pepper, new Random(MainGame.randomSeed));
                spawnPowerUp(invincibleBulletPowerUpSpawnRate, Sprite.powerUpTypes.InvincibleBullet, new Random(MainGame.randomSeed));
                //destroy Power Ups above and below screen and check for collisions
                destroyOffScreenPowerUps(pepperPowerUps);
                destroyOffScreenPowerUps(InvincibleBulletPowerUps);
                destroyOffScreenPowerUps(superBombPowerUps);
                destroyOffScreenPowerUps(shieldPowerUps);
                destroyOffScreenPowerUps(speedPowerUps);
                destroyOffScreenPowerUps(extraLifePowerUps);
                destroyOffScreenPowerUps(doublePeppers);
                destroyOffScreenPowerUps(agroShotsPowerUps);

                // Each power-up is offered to players one to four in order, so the lowest-numbered
                // touching player gets it. The first pickup removes it and ends the loop for that
                // list, and the rest wait for later updates.
                foreach (var pepperPowerUpObj in pepperPowerUps)
                {
                    if (powerUpHandleing(playerOne, pepperPowerUpObj))
                    {
                        pepperPowerUps.Remove(pepperPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerTwo, pepperPowerUpObj))
                    {
                        pepperPowerUps.Remove(pepperPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerThree, pepperPowerUpObj))
                    {
                        pepperPowerUps.Remove(pepperPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerFour, pepperPowerUpObj))
                    {
                        pepperPowerUps.Remove(pepperPowerUpObj);
                        break;
                    }
                }
                foreach (var doublePeppersObj in doublePeppers)
                {
                    if (powerUpHandleing(playerOne, doublePeppersObj))
                    {
                        doublePeppers.Remove(doublePeppersObj);
                        break;
                    }
                    if (powerUpHandleing(playerTwo, doublePeppersObj))
                    {
                        doublePeppers.Remove(doublePeppersObj);
                        break;
                    }
                    if (powerUpHandleing(playerThree, doublePeppersObj))
                    {
                        doublePeppers.Remove(doublePeppersObj);
                        break;
                    }
                    if (powerUpHandleing(playerFour, doublePeppersObj))
                    {
                        doublePeppers.Remove(doublePeppersObj);
                        break;
                    }
                }
                foreach (var agroShotsPowerUpObj in agroShotsPowerUps)
                {
                    if (powerUpHandleing(playerOne, agroShotsPowerUpObj))
                    {
                        agroShotsPowerUps.Remove(agroShotsPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerTwo, agroShotsPowerUpObj))
                    {
                        agroShotsPowerUps.Remove(agroShotsPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerThree, agroShotsPowerUpObj))
                    {
                        agroShotsPowerUps.Remove(agroShotsPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerFour, agroShotsPowerUpObj))
                    {
                        agroShotsPowerUps.Remove(agroShotsPowerUpObj);
                        break;
                    }

                }

                foreach (var InvincibleBulletPowerUpObj in InvincibleBulletPowerUps)
                {
                    if (powerUpHandleing(playerOne, InvincibleBulletPowerUpObj))
                    {
                        InvincibleBulletPowerUps.Remove(InvincibleBulletPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerTwo, InvincibleBulletPowerUpObj))
                    {
                        InvincibleBulletPowerUps.Remove(InvincibleBulletPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerThree, InvincibleBulletPowerUpObj))
                    {
                        InvincibleBulletPowerUps.Remove(InvincibleBulletPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerFour, InvincibleBulletPowerUpObj))
                    {
                        InvincibleBulletPowerUps.Remove(InvincibleBulletPowerUpObj);
                        break;
                    }

                }

                foreach (var superBombPowerUpObj in superBombPowerUps)
                {
                    if (powerUpHandleing(playerOne, superBombPowerUpObj))
                    {
                        superBombPowerUps.Remove(superBombPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerTwo, superBombPowerUpObj))
                    {
                        superBombPowerUps.Remove(superBombPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerThree, superBombPowerUpObj))
                    {
                        superBombPowerUps.Remove(superBombPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerFour, superBombPowerUpObj))
                    {
                        superBombPowerUps.Remove(superBombPowerUpObj);
                        break;
                    }

                }
                foreach (var shieldPowerUpObj in shieldPowerUps)
                {
                    if (powerUpHandleing(playerOne, shieldPowerUpObj))
                    {
                        shieldPowerUps.Remove(shieldPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerTwo, shieldPowerUpObj))
                    {
                        shieldPowerUps.Remove(shieldPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerThree, shieldPowerUpObj))
                    {
                        shieldPowerUps.Remove(shieldPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerFour, shieldPowerUpObj))
                    {
                        shieldPowerUps.Remove(shieldPowerUpObj);
                        break;
                    }

                }
                foreach (var speedPowerUpObj in speedPowerUps)
                {
                    if (powerUpHandleing(playerOne, speedPowerUpObj))
                    {
                        speedPowerUps.Remove(speedPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerTwo, speedPowerUpObj))
                    {
                        speedPowerUps.Remove(speedPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerThree, speedPowerUpObj))
                    {
                        speedPowerUps.Remove(speedPowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerFour, speedPowerUpObj))
                    {
                        speedPowerUps.Remove(speedPowerUpObj);
                        break;
                    }

                }
                foreach (var extraLifePowerUpObj in extraLifePowerUps)
                {
                    if (powerUpHandleing(playerOne, extraLifePowerUpObj))
                    {
                        extraLifePowerUps.Remove(extraLifePowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerTwo, extraLifePowerUpObj))
                    {
                        extraLifePowerUps.Remove(extraLifePowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerThree, extraLifePowerUpObj))
                    {
                        extraLifePowerUps.Remove(extraLifePowerUpObj);
                        break;
                    }
                    if (powerUpHandleing(playerFour, extraLifePowerUpObj))
                    {
                        extraLifePowerUps.Remove(extraLifePowerUpObj);
                        break;
                    }

                }

                //updatePowerUpMovement
                updatePowerUpPositions();

                // Check for this specific keyboard o test in simulator without a controler
                var keyboard = Keyboard.GetState();
                // Keyboard test movement: arrow keys move playerOne and WASD moves playerTwo. It
                // runs after boundary handling, so it is clamped on the next update, and it moves
                // these players whether or not they have joined.
                if (!playerOne.bulletCollision && !playerOne.playerCollision)
                {
                    if (keyboard.IsKeyDown(Keys.Right))
                        playerOne.position.X += playerOne.speed;
                    if (keyboard.IsKeyDown(Keys.Left))
                        playerOne.position.X -= playerOne.speed;
                    if (keyboard.IsKeyDown(Keys.Down))
                        playerOne.position.Y += playerOne.speed;
                    if (keyboard.IsKeyDown(Keys.Up))
                        playerOne.position.Y -= playerOne.speed;
                }
                if (playerTwo != null && !playerTwo.bulletCollision && !playerTwo.playerCollision)
                {
                    if (keyboard.IsKeyDown(Keys.D))
                        playerTwo.position.X += playerTwo.speed;
                    if (keyboard.IsKeyDown(Keys.A))
                        playerTwo.position.X -= playerTwo.speed;
                    if (keyboard.IsKeyDown(Keys.S))
                        playerTwo.position.Y += playerTwo.speed;
                    if (keyboard.IsKeyDown(Keys.W))
                        playerTwo.position.Y -= playerTwo.speed;
                }

            }
            #endregion
            // The Start edge test compares against these saved states on the next update.
            previousGamePadState1 = GamePad.GetState(PlayerIndex.One);
            previousGamePadState2 = GamePad.GetState(PlayerIndex.Two);
            previousGamePadState3 = GamePad.GetState(PlayerIndex.Three);
            previousGamePadState4 = GamePad.GetState(PlayerIndex.Four);


        }

        /// <summary>
        /// Handles one living player's super bomb, advances and resolves that player's projectiles,
        /// then fires a new volley if the right stick is outside its dead zone and the fire timer
        /// has expired. The volley's shape depends on which of pepper, double pepper and invincible
        /// bullet are active.
        /// </summary>
        private void PlayerShooting(Player playerObj, GamePadState gamePadState)
        {
            if (playerObj.hasStarted && playerObj.lives > 0)
            {
                // A super bomb needs the right shoulder, a stock above 0 and an expired
                // superBombTimer. The timer reset keeps a held button from spending the whole
                // stock in consecutive updates.
                if (gamePadState.Buttons.RightShoulder == ButtonState.Pressed && playerObj.superBombs > 0 && playerObj.superBombTimer.expired(gameTime1))
                {

                    dropTheSuperBomb();
                    playerObj.superBombs--;
                    playerObj.score += 42;
                    playerObj.superBombTimer.reset(gameTime1);
                    Explosion.Play(1f, -1f, .1f); //volume, pitch, pan
                    Explosion.Play(1f, -.4f, .1f); //volume, pitch, pan
                }
                Projectile projectileObj = null;
                for (int i = 0; i < playerObj.projectiles.Count; i++)
                {
                    projectileObj = playerObj.projectiles[i];
                    // Projectiles move speed pixels per update along direction, with Y negated
                    // because direction is up-positive.
                    projectileObj.position = new Vector2(
                        (projectileObj.position.X + (projectileObj.direction.X * projectileObj.speed))
                        , (projectileObj.position.Y + (-projectileObj.direction.Y * projectileObj.speed)));


                    //check Player bullet player collision for feedback and death
                    bool hit = checkPlayerBulletCollision(playerObj, projectileObj) && !projectileObj.invincible;
                    //check enemey collision for feedback and death
                    if (checkEnemyBulletCollision(projectileObj))
                    {
                        // Scores 10 for each update in which the projectile marks enemies, however
                        // many it marked.
                        playerObj.score += 10;
                        // Invincible projectiles keep flying after hitting enemies or pushing
                        // players.
                        if (!projectileObj.invincible)
                            hit = true;
                    }
                    //check player shield collision for feedback and bullet bounceback effect
                    checkPlayerShieldBulletCollision(projectileObj, playerObj);
                    // Stepping i back after RemoveAt keeps the next projectile from being skipped.
                    if (hit)
                        playerObj.projectiles.RemoveAt(i--);//remove projectile at index of list
                }
                // A player cannot fire while exploding.
                if (!playerObj.playerCollision && !playerObj.bulletCollision)
                {
                    // Each right-stick axis within ±0.017 counts as not aiming, and the method
                    // returns without firing. Holding the D key aims right and bypasses the dead
                    // zone.
                    float aimDeadZone = 0.017f;
                    Vector2 aimForce = Vector2.Zero;
                    // Heiarchy for Aiming KeyBoard
                    if (Keyboard.GetState().IsKeyDown(Keys.D))
                        aimForce = new Vector2(1, 0);

                    // Otherwise heiarchy for Aiming with gamePad
                    else if (gamePadState.ThumbSticks.Right.X < aimDeadZone && gamePadState.ThumbSticks.Right.X > -1 * aimDeadZone && gamePadState.ThumbSticks.Right.Y < aimDeadZone && gamePadState.ThumbSticks.Right.Y > -1 * aimDeadZone)
                    {
                        return;
                    }

                    // Fire rate is gated by projectileFrequencyTimer, which is reset as soon as a
                    // volley is fired.
                    if (playerObj.projectileFrequencyTimer.expired(gameTime1))
                    {
                        #region  pepper projectils logic
                        float projectileSpeed = playerObj.projectileSpeed;
                        // Clicking the right stick fires at 60% of projectile speed.
                        if (gamePadState.Buttons.RightStick == ButtonState.Pressed)
                        {
                            projectileSpeed *= .6f;
                        }

                        // The right trigger spreads shots. The aim turns by trigger / 3 radians
                        // times the player's alternator, so a full trigger turns it a third of a
                        // radian per unit of alternator.
                        int triggerSpreadDivisor = 3;
                        float sideVolume = convertPositionToPanValue(playerObj.position.X);

                        playerObj.projectileFrequencyTimer.reset(gameTime1);
                        int alternator = playerObj.alternator;
                        // The shot velocity adds the player's own stick motion, so shots fired
                        // while moving carry that momentum; the keyboard aim above is kept.
                        if (!Keyboard.GetState().IsKeyDown(Keys.D))
                            aimForce = new Vector2((gamePadState.ThumbSticks.Right.X * projectileSpeed) + (gamePadState.ThumbSticks.Left.X * playerObj.speed), (gamePadState.ThumbSticks.Right.Y * projectileSpeed) + (gamePadState.ThumbSticks.Left.Y * playerObj.speed));
                        // The shot velocity is turned by the trigger spread before the branches
                        // below copy or rotate it.
                        aimForce = VectorOps.RotateVector(aimForce, (gamePadState.Triggers.Right / triggerSpreadDivisor) * alternator);

                        Vector2 aimForceDouble = new Vector2((gamePadState.ThumbSticks.Right.X * projectileSpeed) + (gamePadState.ThumbSticks.Left.X * playerObj.speed), ((gamePadState.ThumbSticks.Right.Y * projectileSpeed) + 1) + (gamePadState.ThumbSticks.Left.Y * playerObj.speed));
                        aimForceDouble = VectorOps.RotateVector(aimForce, (gamePadState.Triggers.Right / triggerSpreadDivisor) * alternator);

                        Vector2 aimForceTriple = new Vector2((gamePadState.ThumbSticks.Right.X * projectileSpeed) + (gamePadState.ThumbSticks.Left.X * playerObj.speed), ((gamePadState.ThumbSticks.Right.Y * projectileSpeed) + 3) + (gamePadState.ThumbSticks.Left.Y * playerObj.speed));
                        aimForceTriple = VectorOps.RotateVector(aimForce, (gamePadState.Triggers.Right / triggerSpreadDivisor) * alternator);

                        Vector2 aimForceQuad = new Vector2((gamePadState.ThumbSticks.Right.X * projectileSpeed) + (gamePadState.ThumbSticks.Left.X * playerObj.speed), ((gamePadState.ThumbSticks.Right.Y * projectileSpeed) + 5) + (gamePadState.ThumbSticks.Left.Y * playerObj.speed));
                        aimForceQuad = VectorOps.RotateVector(aimForce, (gamePadState.Triggers.Right / triggerSpreadDivisor) * alternator);

                        // Spread angles in radians: 0.2 for the close pair, 0.3 for the wide pair,
                        // 0.1 and 0.15 for the invincible variants.
                        double closeShot = .2;
                        Vector2 downOne;
                        Vector2 upOne;
                        Vector2 downSide;
                        Vector2 upSide;
                        // Volley shapes in branch order: pepper + double + invincible fires 3
                        // invincible spheres; pepper + double fires 5 fireballs; pepper +
                        // invincible fires 2 spheres; pepper alone fires 2 fireballs; double +
                        // invincible fires 3 spheres; double alone fires 3 fireballs; invincible
                        // alone fires 1 sphere; anything else fires 1 normal shot. Each branch
                        // returns.
                        if (playerObj.PepperPowerup)
                        {
                            if (playerObj.doublePepperPowerUp)
                            {
                                double wideAngle = .3;
                                downSide = VectorOps.RotateVector(aimForce, wideAngle);
                                upSide = VectorOps.RotateVector(aimForce, -1 * wideAngle);
                                if (playerObj.InvincBulletPowerUp)
                                {
                                    // The spawn point is 24 pixels up and left of the player's
                                    // center.
                                    Vector2 tempPosition1 = new Vector2(playerObj.CenterPosition.X - 24, playerObj.CenterPosition.Y - 24);
                                    double sixBulletOffSet = .1;
                                    Vector2 downOneSix = VectorOps.RotateVector(aimForce, sixBulletOffSet);
                                    Vector2 upOneSix = VectorOps.RotateVector(aimForce, -1 * sixBulletOffSet);

                                    playerObj.projectiles.Add(new Projectile(this, tempPosition1, fireBallMetalSphere, aimForce, true));
                                    playerObj.projectiles.Add(new Projectile(this, tempPosition1, fireBallMetalSphere, downOneSix, true));
                                    playerObj.projectiles.Add(new Projectile(this, tempPosition1, fireBallMetalSphere, upOneSix, true));
                                    // Play takes volume, pitch and pan. sideVolume is the player's
                                    // pan from convertPositionToPanValue, so the shot sounds from
                                    // the player's side of the screen.
                                    unstopaballShot.Play(.6f, -1f, sideVolume);
                                    fireBallShot.Play(.5f, -.5f, sideVolume);


                                    return; //move on. dont' add more projecitles
                                }
                                downOne = VectorOps.RotateVector(aimForce, -1 * closeShot);
                                upOne = VectorOps.RotateVector(aimForce, closeShot);


                              

                                Vector2 tempPosition = new Vector2(playerObj.CenterPosition.X - 11, playerObj.CenterPosition.Y - 11);
                                Vector2 tempPositionSide = new Vector2(playerObj.CenterPosition.X - 17, playerObj.CenterPosition.Y - 17);



                                //main shot
                                playerObj.projectiles.Add(new Projectile(this, tempPosition, fireBall2, aimForce, false));
                               
                                //additionalShots
                                playerObj.projectiles.Add(new Projectile(this, tempPosition, fireball, upOne, false));
                                playerObj.projectiles.Add(new Projectile(this, tempPosition, fireball, downOne, false));
                                playerObj.projectiles.Add(new Projectile(this, tempPositionSide, fireBall2, downSide, false));
                                playerObj.projectiles.Add(new Projectile(this, tempPositionSide, fireBall2, upSide, false));
                                fireBallShot.Play(.6f, -.8f, sideVolume);
                                return; //move on. dont' add more projecitles
                            }
                            if (playerObj.InvincBulletPowerUp)
                            {
                                double sixBulletOffSet = .1;
                                Vector2 downOneSix = VectorOps.RotateVector(aimForce, sixBulletOffSet);
                                Vector2 upOneSix = VectorOps.RotateVector(aimForce, -1 * sixBulletOffSet);
                                Vector2 tempPosition1 = new Vector2(playerObj.CenterPosition.X - 24, playerObj.CenterPosition.Y - 24);

                                playerObj.projectiles.Add(new Projectile(this, tempPosition1, fireBallMetalSphere, downOneSix, true));
                                playerObj.projectiles.Add(new Projectile(this, tempPosition1, fireBallMetalSphere, upOneSix, true));
                                unstopaballShot.Play(.7f, -.9f, sideVolume);
                                fireBallShot.Play(.4f, -.7f, sideVolume);

                                return; //move on. dont' add more projecitles
                            }
                            downOne = VectorOps.RotateVector(aimForce, -1 * closeShot);
                            upOne = VectorOps.RotateVector(aimForce, closeShot);

                            Vector2 tempPosition2 = new Vector2(playerObj.CenterPosition.X - 11, playerObj.CenterPosition.Y - 11);
                            // These two pepper fireballs are created invincible, so they pass
                            // through enemies.
                            playerObj.projectiles.Add(new Projectile(this, tempPosition2, fireball, upOne, true));
                            playerObj.projectiles.Add(new Projectile(this, tempPosition2, fireball, downOne, true));
                            fireBallShot.Play(.8f, -.8f, sideVolume);
                            return; //move on. dont' add more projecitles
                        }

                        if (playerObj.doublePepperPowerUp)
                        {
                            double sideAngle = .15;

                            downSide = VectorOps.RotateVector(aimForce, sideAngle);
                            upSide = VectorOps.RotateVector(aimForce, -1 * sideAngle);
                            if (playerObj.InvincBulletPowerUp)
                            {
                                Vector2 tempPosition1 = new Vector2(playerObj.CenterPosition.X - 24, playerObj.CenterPosition.Y - 24);
                                double rotOfset = .15;
                                Vector2 downOneRot = VectorOps.RotateVector(aimForce, rotOfset);
                                Vector2 upOneRot = VectorOps.RotateVector(aimForce, -1 * rotOfset);

                                playerObj.projectiles.Add(new Projectile(this, tempPosition1, fireBallMetalSphere, aimForceDouble, true));
                                playerObj.projectiles.Add(new Projectile(this, tempPosition1, fireBallMetalSphere, downOneRot, true));
                                playerObj.projectiles.Add(new Projectile(this, tempPosition1, fireBallMetalSphere, upOneRot, true));
                                unstopaballShot.Play(.7f, -.9f, sideVolume);
                                fireBallShot.Play(.4f, -.7f, sideVolume);

                                return; //move on. dont' add more projecitles
                            }
                            downOne = VectorOps.RotateVector(aimForce, -1 * closeShot);
                            upOne = VectorOps.RotateVector(aimForce, closeShot);

                            Vector2 tempPosition2 = new Vector2(playerObj.CenterPosition.X - 21, playerObj.CenterPosition.Y - 21);
                            playerObj.projectiles.Add(new Projectile(this, tempPosition2, fireBall2, aimForceTriple, false));
                            playerObj.projectiles.Add(new Projectile(this, tempPosition2, fireBall2, downSide, false));
                            playerObj.projectiles.Add(new Projectile(this, tempPosition2, fireBall2, upSide, false));
                            fireBallShot.Play(.8f, -1f, sideVolume);
                            return; //move on. dont' add more projecitles
                        }
                        if (playerObj.InvincBulletPowerUp)
                        {
                            
                            // 28 / 2 is the integer 14, so the sphere spawns 14 pixels up and left
                            // of the player's center.
                            Vector2 tempPosition = new Vector2(playerObj.CenterPosition.X - 28 / 2, playerObj.CenterPosition.Y - 28 / 2);

                            playerObj.projectiles.Add(new Projectile(this, tempPosition, metelSpherePowerUpProjectileSprite, aimForce, true));
                            unstopaballShot.Play(1f, -.5f, sideVolume);

                            return; //move on. dont' add more projecitles
                        }



                        // 24 / 2 gives 12 pixels up and left of the player's center for the normal
                        // shot.
                        Vector2 tempPositionX =  new Vector2(playerObj.CenterPosition.X - 24 / 2, playerObj.CenterPosition.Y - 24 / 2);
                        playerObj.projectiles.Add(new Projectile(this, tempPositionX, playerShot, aimForce, false));
                        normalShot.Play(.4f, -.4f, sideVolume);
                        #endregion
                    }
                }
            }
        }

    }

}
