namespace MyFirstGame
{
    /// <summary>
    /// What MainGame's power-up lists hold; each kind of power-up sets its own sprite and type.
    /// </summary>
    public class PowerUp : Sprite
    {
    }
}
