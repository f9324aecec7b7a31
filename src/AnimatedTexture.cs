/*
 * Plays a looping animation cut from one texture: Load stores the strip and the seconds per frame,
 * UpdateFrame moves the current frame on from elapsed time, and DrawFrame draws only that frame
 * about Origin. Load, called directly or by the four-argument constructor, must run before either
 * of them, since the one-argument constructor leaves no texture and no frame count.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AnimatedSprite
{
    /// <summary>
    /// A strip of equal frames side by side, played left to right at framesPerSec and looping.
    /// </summary>
    public class AnimatedTexture
    {
        Texture2D texture;
        int frameCount;
        int frame;
        float timePerFrame;
        float totalElapsed;
        public Vector2 Origin;

        public AnimatedTexture(Vector2 origin)
        {
            Origin = origin;
        }

        public AnimatedTexture(Vector2 origin, ContentManager content, Texture2D strip, int frameCount, int framesPerSec)
        {
            Origin = origin;
            Load(content, strip, frameCount, framesPerSec);
        }

        public void Load(ContentManager content, Texture2D strip, int frameCount, int framesPerSec)
        {
            texture         = strip;
            this.frameCount = frameCount;
            timePerFrame    = 1f / framesPerSec;
            frame           = 0;
            totalElapsed    = 0;
        }

        public void UpdateFrame(float elapsed)
        {
            totalElapsed += elapsed;
            // A loop rather than an if, so one long step skips several frames and keeps the rest:
            // at 10 frames a second, 0.25 elapsed moves on two frames and carries 0.05.
            while (totalElapsed >= timePerFrame)
            {
                frame = (frame + 1) % frameCount;
                totalElapsed -= timePerFrame;
            }
        }

        public void DrawFrame(SpriteBatch batch, Vector2 screenPos)
        {
            // Frame 2 of a 256-wide, 4-frame strip is read from x 128, 64 wide.
            Rectangle sourceRect = new Rectangle(FrameWidth * frame, 0, FrameWidth, FrameHeight);
            batch.Draw(texture, screenPos, sourceRect, Color.White, 0f, Origin, 1f, SpriteEffects.None, 0f);
        }

        public int FrameWidth
        {
            get { return texture.Width / frameCount; }
        }

        public int FrameHeight
        {
            get { return texture.Height; }
        }
    }
}
