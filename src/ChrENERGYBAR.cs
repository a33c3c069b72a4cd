/*
 * Configures a Character subclass for the ENERGYBAR character file. Its constructor sets keys and
 * movement constants and subscribes two handlers to the sequence player's events. Update runs the
 * base update and then a per-frame routine. The handlers and the per-frame routine all branch on
 * the current sequence name, BILLYFLAME or CITIZEN.
 */
using XnaAnimationCreator;
using Microsoft.Xna.Framework;



namespace XnaAnimationCreator
{


    public class ChrENERGYBAR : Character
    {
       

        /// <summary>
        /// Passes the name, image folder, character file path, the BILLYFLAME sequence name and
        /// true to the base; Mapa is assigned only after the base constructor has run.
        /// </summary>
        public ChrENERGYBAR(Game1 game,  XNAMap mapa, Character parentCharacter)
            : base(game, "ENERGYBAR", "Imagenes\\", "Caracteres\\ENERGYBAR.jpchar", "BILLYFLAME" , true, parentCharacter)
        {
            Mapa = mapa;


            // Assign keyboard
            KeyboardAssignation.Up = Microsoft.Xna.Framework.Input.Keys.Up;
            // Arrow keys drive direction; W, Q and E map to attack, jump and secondary.
            KeyboardAssignation.Down = Microsoft.Xna.Framework.Input.Keys.Down;
            KeyboardAssignation.Left = Microsoft.Xna.Framework.Input.Keys.Left;
            KeyboardAssignation.Right = Microsoft.Xna.Framework.Input.Keys.Right;
            KeyboardAssignation.Atack = Microsoft.Xna.Framework.Input.Keys.W;
            KeyboardAssignation.Jump = Microsoft.Xna.Framework.Input.Keys.Q;
            KeyboardAssignation.Secondary = Microsoft.Xna.Framework.Input.Keys.E;

            // Subscribed in the constructor, so both handlers are attached before the first
            // Update.
            SecuenciaPlayer.CurrentSecHasChanged += new XnaSecuenciaPlayer.FrameReachedDelegate(SecuenciaPlayer_CurrentSecHasChanged);
            SecuenciaPlayer.FrameReached += new XnaSecuenciaPlayer.FrameReachedDelegate(SecuenciaPlayer_FrameReached);
            m_className = "ChrENERGYBAR";
            // Characteristics

            CharFileFacingLeft = false;
            Floating = false;
            // Tuning values read by the base physics: walking accelerates by 1 up to a cap of 5,
            // running by 0.6 up to 10, with friction 0.6.
            Gravity = 0.5;
            WalkAcceleration = 1;
            WalkMaxSpeed = 5;

            Friction = 0.6;
      
            RunAcceleration = 0.6;
            RunMaxSpeed = 10;


            CharacterScale = 1;
            Zoom = 1;






        }
        
        private void SecuenciaPlayer_FrameReached(string AnimationName, string FrameReached, int KeyFrameNumber)
        {


            if (AnimationName == "BILLYFLAME")
            {



            }

            if (AnimationName == "CITIZEN")
            {



            }
        }


        private void SecuenciaPlayer_CurrentSecHasChanged(string AnimationName, string FrameReached, int KeyFrameNumber)
        {

            if (AnimationName == "BILLYFLAME")
            {




            }

            if (AnimationName == "CITIZEN")
            {




            }
        }
        public override void GotHit(Character chr, HitPoint hHitYou, HitPoint hGotHit, AttackInfoClass attack, Vector2 direction)
        {

        }

        public override void OnHitSomeone(Character chr, HitPoint hYouHit, HitPoint hYours, AttackInfoClass attack)
        {
        }

        public override void Update(GameTime gameTime)
        {
            // The base update runs first, and the sequence state passed on next is read after it.
            base.Update(gameTime);

            EjecuteInEachFrame(SecuenciaPlayer.NombreDeSecActual, SecuenciaPlayer.CurrentFrameLabel, SecuenciaPlayer.CurrentKeyFrameNumber);
        }

        /// <summary>
        /// Runs on every Update with the current sequence name, frame label and key-frame number,
        /// whereas the two handlers run only when the sequence player raises its events.
        /// </summary>
        void EjecuteInEachFrame(string AnimationName, string FrameReached, int KeyFrameNumber)
        {


            if (AnimationName == "BILLYFLAME")
            {





            }

            if (AnimationName == "CITIZEN")
            {




            }
        }


    }
}
