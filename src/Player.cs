/*
 * Holds the player's state: lives, score, power-up flags and their timers, fired projectiles, and
 * shield geometry. Each constructor sets the sprite and shield, creates the projectile-frequency
 * and super-bomb timers, copies the shield's pixels into shieldTextureData, and calls
 * resetToIniValues to move the player to startPosition. projectileFrequency keeps its timer in
 * step, so that timer must exist before the setter runs. Reading alternator changes it, so each
 * read gives a different result.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace MyFirstGame
{
    public class Player : Sprite
    {

        //*** Delpoyment Stuff ***********************************
        public static int iniLivesInNonTrialMode = 18;

        /// <summary>
        /// Copied from the static once, when the player is created; changing iniLivesInNonTrialMode
        /// later leaves existing players unchanged.
        /// </summary>
        public int       iniLives            = iniLivesInNonTrialMode;
        public float     speed               = defaultSpeed;
        public double    shieldTimeAfterDeath = 310;
        public double    shieldTimeFromShieldPowerUp = 1000;
        /// <summary>
        /// Starts at the same default that the constructors pass to projectileFrequencyTimer, so
        /// the two agree until the setter runs.
        /// </summary>
        protected float _projectileFrequency = defaultProjectileFrequency;
        public AnimatedSprite.AnimatedTexture explosion = new AnimatedSprite.AnimatedTexture(Vector2.Zero);

        public int       lives;
        public int       score;
        public bool      shieldUp;
        public bool      hasStarted;
        public bool      PepperPowerup;

        public bool InvincBulletPowerUp;
        public bool ShieldPowerUp;
        public bool SpeedPowerUp;
        public bool agroShotsPowerUp;

        public bool doublePepperPowerUp;

        public Timer doublePepperPowerUpTimeoutTimer;
        public Timer agroShotsPowerUpTimeoutTimer;
        public Timer pepperPowerUpTimeoutTimer;
        public Timer invincibleBulletPowerUpTimeoutTimer;
        public Timer speedPowerUpTimeoutTimer;
        public Timer superBombTimer;
        public Timer projectileFrequencyTimer;

        public double shieldUpCounter ;
        /// <summary>
        /// Capacity is reserved up front so the list rarely needs to grow while bullets are added.
        /// </summary>
        public List<Projectile> projectiles = new List<Projectile>(6000);

        protected int _projectileSpeed;
        public int headExplodeCounter ;
       
        /// <summary>
        /// Starts at -1, so the first read of alternator returns 1.
        /// </summary>
        public int _alternator  =-1;
        //***End Delpoyment Stuff ***************************

        public Texture2D shieldSprite;
        public Color[] shieldTextureData;
        public Vector2 startPosition;
        public Vector2 shieldOffset;

        public static float defaultSuperBombFrequency  = 500f;
        public int superBombs;
        public static float defaultProjectileFrequency = 65f;

        /// <summary>
        /// The stored frequency may go below 10, but the timer duration never does: setting 4
        /// stores 4 and gives the timer 10, while setting 65 gives it 65.
        /// </summary>
        public float projectileFrequency
        {
            get
            {
                return _projectileFrequency;
            }
            set
            {
                _projectileFrequency = value;
                if (_projectileFrequency < 10)
                {
                    projectileFrequencyTimer.timerDuration = 10;
                }
                else
                {
                    projectileFrequencyTimer.timerDuration = _projectileFrequency;
                }
            }

        }// WHen setting this, Set the projectile timer

       
        public static int defaultProjectileSpeed =28;
        /// <summary>
        /// Reads never drop below 4, even though the raw stored value can: storing 2 reads back as
        /// 4.
        /// </summary>
        public int projectileSpeed
        {
            get {
                if (_projectileSpeed < 4)
                {
                    return 4;
                }
                else
                {
                    return _projectileSpeed;
                }
            }
            set {
                _projectileSpeed = value;
            }

        }

        public static int   defaultSpeed           = 10;
        
        /// <summary>
        /// Resets lives, score, speeds, shield, position and super bombs for a new game. It leaves
        /// the timers, the other power-up flags and the projectile frequency as they are.
        /// </summary>
        public void setToIniValues()
        {

            lives = iniLives;
            speed = defaultSpeed;
            _projectileSpeed = defaultProjectileSpeed;
            superBombs = 0;
            score = 0;
            bulletCollision = false;
            playerCollision = false;
            shieldUp = false;
            shieldUpCounter = 0;
            speed = defaultSpeed;
            projectileSpeed = defaultProjectileSpeed;
            headExplodeCounter = 0;
            // Sets position as well, so any constructor's earlier position assignment ends up as
            // startPosition.
            position = startPosition;
            powerUpType = powerUpTypes.none;
            PepperPowerup = false;
            lives = iniLives;
          
           
        }

        public void resetToIniValues() 
        {
            setToIniValues();
        }

        // Constructors--------------------==
        public Player(MainGame game, GameTime gameTime)
        {
            // The first constructor starts 10 pixels in from the top-left corner of
            // game.safeBounds.
            explosion = new AnimatedSprite.AnimatedTexture(Vector2.Zero);

            sprite               = game.playerOneTex;
            shieldSprite         = game.shieldSprite;
            shieldOffset.X       = -40;
            shieldOffset.Y       =  -30;
      

            startPosition.X = game.safeBounds.Left + 10;
            startPosition.Y = game.safeBounds.Top + 10;
            resetToIniValues();

            // The timers are created after resetToIniValues, which works because setToIniValues
            // never touches projectileFrequency.
            projectileFrequencyTimer = new Timer(defaultProjectileFrequency, gameTime);
            superBombTimer = new Timer(defaultSuperBombFrequency, gameTime);
            // The shield pixels are read once and kept in shieldTextureData.
            shieldTextureData = new Color[shieldSprite.Width * shieldSprite.Height];
            shieldSprite.GetData<Color>(shieldTextureData);


            
        }

        public Player(MainGame game, Vector2 startPos, Texture2D Sprite, GameTime gameTime)
        {
            explosion      = new AnimatedSprite.AnimatedTexture(Vector2.Zero);
            sprite         = Sprite;
            shieldSprite   = game.shieldSprite;
            position       = startPos;
            startPosition  = startPos;
            // Unlike the other constructors, this one sets the shield offset to the sprite's own
            // size.
            shieldOffset.X = Sprite.Width;
            shieldOffset.Y = Sprite.Height;
            powerUpType    = powerUpTypes.none;
            projectileFrequencyTimer = new Timer(defaultProjectileFrequency, gameTime);
            superBombTimer = new Timer(defaultSuperBombFrequency, gameTime);

            explosion      = new AnimatedSprite.AnimatedTexture(Vector2.Zero);
            shieldTextureData = new Color[shieldSprite.Width * shieldSprite.Height];
            shieldSprite.GetData<Color>(shieldTextureData);
    
           resetToIniValues();

        }

        public Player(MainGame game, Vector2 startPos, GameTime gameTime)
        {
            explosion = new AnimatedSprite.AnimatedTexture(Vector2.Zero);
            sprite            = game.playerOneTex;
            shieldSprite      = game.shieldSprite;
            position          = startPos;
            startPosition     = startPos;
            shieldOffset.X    = -40;
            shieldOffset.Y    = -30;
            powerUpType       = powerUpTypes.none;
            projectileFrequencyTimer = new Timer(defaultProjectileFrequency, gameTime);
            superBombTimer = new Timer(defaultSuperBombFrequency, gameTime);

            PepperPowerup               = false;
            shieldTextureData = new Color[shieldSprite.Width * shieldSprite.Height];
            shieldSprite.GetData<Color>(shieldTextureData);
            resetToIniValues();
        }

        /// <summary>
        /// Each read flips the sign and returns the new value, so reads give 1, -1, 1, and so on.
        /// </summary>
        public int alternator
        {
            get {
                _alternator *= -1;
                return _alternator; 
            }
        }

        public Rectangle shieldRectangle
        {
            get {
               return new Rectangle((int)shieldSpritePosition.X, (int)shieldSpritePosition.Y, shieldSprite.Width, shieldSprite.Height); 
            }
        }
        /// <summary>
        /// Equals CenterPosition minus half the shield size, which centres the shield on the
        /// player: with the center at (100,80) and a shield 60x40, the result is (70,60).
        /// </summary>
        public Vector2 shieldSpritePosition
        {
            get {
                float x = CenterPosition.X + (shieldSprite.Width / 2f - shieldSprite.Width);
                float y = CenterPosition.Y + (shieldSprite.Height / 2f - shieldSprite.Height);
                return new Vector2(x, y);
            
            }
        }

        /// <summary>
        /// Centres the explosion frame on position, the player's top-left corner.
        /// </summary>
        public Vector2 explosionSpritePosition
        {
            get {
                return new Vector2(position.X - explosion.FrameWidth/2, position.Y - explosion.FrameHeight/2);
            }
        }

        /// <summary>
        /// The half-size uses integer division, so an odd width of 61 adds 30 and the result lands
        /// half a pixel short of the true center.
        /// </summary>
        public Vector2 shieldCenterPosition
        {
            get
            {
                return new Vector2(shieldSpritePosition.X + shieldSprite.Width / 2, shieldSpritePosition.Y + shieldSprite.Height / 2);
            }
        }
    }
}
