/*
 * Turns the four gamepads, plus two keyboard key sets, into per-frame button states, and binds the
 * players' virtual pads to whichever physical pads first press a joining button. XNAInput.Update
 * must run once per frame before anything reads the pads: it rebuilds each XNAPad's bit set, and
 * XNAPad keeps the previous frame's set so that presses fire only on the edge. VP1 and VP2 return
 * an always-idle pad until they are assigned.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace XnaAnimationCreator
{
    /// <summary>
    /// One pad's buttons. A, B, X, Y, Start and Back are true only in the frame the button goes down.
    /// </summary>
    public class XNAPad
    {
        /// <summary>
        /// Bit sets of the Buttons flags held this frame and in the frame before.
        /// </summary>
        private Buttons _now;
        private Buttons _before;

        public bool A { get { return Pressed(Buttons.A); } }
        public bool B { get { return Pressed(Buttons.B); } }
        public bool X { get { return Pressed(Buttons.X); } }
        public bool Y { get { return Pressed(Buttons.Y); } }
        public bool Start { get { return Pressed(Buttons.Start); } }
        public bool Back { get { return Pressed(Buttons.Back); } }

        public bool Held(Buttons button) { return (_now & button) != 0; }

        /// <summary>
        /// True only on the first frame of a press: with B held for two frames it gives true, then
        /// false, because _before then has the bit.
        /// </summary>
        public bool Pressed(Buttons button) { return Held(button) && (_before & button) == 0; }

        /// <summary>
        /// Called once per frame; a second call in the same frame would copy the new state into
        /// _before and lose the press edge.
        /// </summary>
        internal void Update(Buttons now)
        {
            _before = _now;
            _now = now;
        }
    }

    /// <summary>
    /// The four physical pads, and the two virtual pads of the players. A free physical pad that
    /// presses A, X, Y or Start takes the first free virtual pad, which then follows it.
    /// </summary>
    public static class XNAInput
    {
        /// <summary>
        /// Index b here matches index b in each key set, so KeySets[0][1], the X key, stands for B
        /// on pad one.
        /// </summary>
        private static readonly Buttons[] PadButtons = { Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Start, Buttons.Back, Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight };
        // The keys that stand for PadButtons on P1 and on P2.
        private static readonly Keys[][] KeySets =
        {
            new[] { Keys.Z, Keys.X, Keys.C, Keys.V, Keys.Enter, Keys.Back, Keys.Up, Keys.Down, Keys.Left, Keys.Right },
            new[] { Keys.F, Keys.G, Keys.R, Keys.T, Keys.Tab, Keys.Q, Keys.W, Keys.S, Keys.A, Keys.D },
        };
        private static readonly XNAPad[] Pads = { new XNAPad(), new XNAPad(), new XNAPad(), new XNAPad() };
        /// <summary>
        /// Never updated, so every button reads as up; it is returned for an unassigned virtual
        /// pad.
        /// </summary>
        private static readonly XNAPad NoPad = new XNAPad();

        public static bool VP1Asigned;
        public static bool VP2Asigned;
        /// <summary>
        /// Only meaningful while the matching Asigned flag is true.
        /// </summary>
        public static PlayerIndex PIndexOfVP1;
        public static PlayerIndex PIndexOfVP2;

        public static XNAPad P1 { get { return Pads[0]; } }
        public static XNAPad P2 { get { return Pads[1]; } }
        public static XNAPad P3 { get { return Pads[2]; } }
        public static XNAPad P4 { get { return Pads[3]; } }
        public static XNAPad VP1 { get { return VP1Asigned ? Pads[(int)PIndexOfVP1] : NoPad; } }
        public static XNAPad VP2 { get { return VP2Asigned ? Pads[(int)PIndexOfVP2] : NoPad; } }

        public static void Update()
        {
            KeyboardState keyboard = Keyboard.GetState();
            for (int i = 0; i < Pads.Length; i++)
            {
                GamePadState state = GamePad.GetState((PlayerIndex)i);
                Buttons now = 0;
                for (int b = 0; b < PadButtons.Length; b++)
                    if (state.IsButtonDown(PadButtons[b]) || (i < KeySets.Length && keyboard.IsKeyDown(KeySets[i][b])))
                        now |= PadButtons[b];
                Pads[i].Update(now);
            }
            for (int i = 0; i < Pads.Length; i++)
            {
                PlayerIndex index = (PlayerIndex)i;
                // A pad already bound to a virtual pad cannot join again, so one pad never holds
                // both.
                bool free = !(VP1Asigned && PIndexOfVP1 == index) && !(VP2Asigned && PIndexOfVP2 == index);
                if (free && (Pads[i].A || Pads[i].X || Pads[i].Y || Pads[i].Start))
                {
                    // VP1 is filled before VP2; once both are taken, later presses change nothing.
                    // B, Back and the D-pad are not joining buttons.
                    if (!VP1Asigned)
                    {
                        VP1Asigned = true;
                        PIndexOfVP1 = index;
                    }
                    else if (!VP2Asigned)
                    {
                        VP2Asigned = true;
                        PIndexOfVP2 = index;
                    }
                }
            }
        }
    }
}
