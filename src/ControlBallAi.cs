using Microsoft.Xna.Framework.Input;

namespace XnaAnimationCreator
{
    /// <summary>
    /// Sets a ball's key flags each frame from the virtual pad of player 1 or 2: A held jumps, X drops
    /// a marker, left and right pick the previous and next marker, up and down are the pad's.
    /// </summary>
    public class ControlBallAi
    {
        private readonly Character _ball;
        private readonly int _player;

        public ControlBallAi(Character ball, int player)
        {
            _ball = ball;
            _player = player;
        }

        public void Update()
        {
            XNAPad pad = _player == 1 ? XNAInput.VP1 : XNAInput.VP2;
            _ball.KeyJumpHold = pad.Held(Buttons.A);
            _ball.KeyAttack = pad.X;
            _ball.KeyAttackHold = pad.Held(Buttons.X);
            _ball.KeyUp = pad.Held(Buttons.DPadUp);
            _ball.KeyDown = pad.Held(Buttons.DPadDown);
            _ball.KeyButton1 = pad.Pressed(Buttons.DPadLeft);
            _ball.KeyButton2 = pad.Pressed(Buttons.DPadRight);
        }
    }
}
