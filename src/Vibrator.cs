/*
 * Holds left and right motor intensities for player one's gamepad, each with its own countdown in
 * seconds. Left and Right set both values, and Update, called per frame, subtracts elapsed time,
 * zeroes any expired motor and sends both intensities to the pad.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace XnaAnimationCreator
{
public static class Vibrator
{
    private static float _vibrateLeft;
    private static float _vibrateRight;

    private static double _vibrateLeftTime;
    private static double _vibrateRightTime;

    public static void Update(GameTime gameTime)
    {
        _vibrateLeftTime -= gameTime.ElapsedGameTime.TotalSeconds;
        _vibrateRightTime -= gameTime.ElapsedGameTime.TotalSeconds;

        // Strict less-than: a time of 0.5 with 0.5 s elapsed leaves exactly 0 and keeps vibrating
        // one more frame.
        if (_vibrateLeftTime < 0)
            _vibrateLeft = 0;
        if (_vibrateRightTime < 0)
            _vibrateRight = 0;

        GamePad.SetVibration(PlayerIndex.One, _vibrateLeft, _vibrateRight);
    }

    public static void Left(double intensity, double time)
    {
        _vibrateLeft = (float)intensity;
        _vibrateLeftTime = time;
    }

    public static void Right(double intensity, double time)
    {
        _vibrateRight = (float)intensity;
        _vibrateRightTime = time;
    }
}
}
