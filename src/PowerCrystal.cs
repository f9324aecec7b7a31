/*
 * Defines the power crystal with the game's crystal texture, placed at the given position with a
 * default speed of .017.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyFirstGame
{
    public class PowerCrystal : Sprite
    {

        public float speed;
        public float defaultSpeed = .017f;

        public PowerCrystal(MainGame game, Vector2 crystalPosition)
        {
            speed = defaultSpeed;
            sprite = game.powerCrystalTex;
            position = crystalPosition;
        }



    }
}
