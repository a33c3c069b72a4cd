/*
 * Drives a ball character that rolls right on its own, with a constructor that loads a character
 * file chosen by name, sets physics and limits, and subscribes to the sequence player. Each Update
 * calls the base update and then a per-frame routine. In GIRANDO that routine sets horizontal
 * motion and handles jumps, and on map contact it bounces off a spring, recolours the tile or
 * switches to DIE. The DIE frame handler freezes the ball at its start and deactivates it at key
 * frame 3.
 */
using XnaAnimationCreator;
using Microsoft.Xna.Framework;



namespace XnaAnimationCreator
{


    public class ChrSOCCER : Character
    {


        /// <summary>
        /// Uses SOCCER as the name, so the file loaded is Caracteres\SOCCER.jpchar.
        /// </summary>
        public ChrSOCCER(Game1 game, XNAMap mapa, Character parentCharacter)
            : this(game, mapa, parentCharacter, "SOCCER")
        {
        }

        /// <summary>
        /// The other balls are this ball with their own name and character file.
        /// </summary>
        protected ChrSOCCER(Game1 game, XNAMap mapa, Character parentCharacter, string name)
            : base(game, name, "Imagenes\\", "Caracteres\\" + name + ".jpchar", "GIRANDO", true, parentCharacter)
        {
            Mapa = mapa;
            // Assign keyboard
            KeyboardAssignation.Up = Microsoft.Xna.Framework.Input.Keys.Up;
            KeyboardAssignation.Down = Microsoft.Xna.Framework.Input.Keys.Down;
            KeyboardAssignation.Left = Microsoft.Xna.Framework.Input.Keys.Left;
            KeyboardAssignation.Right = Microsoft.Xna.Framework.Input.Keys.Right;
            KeyboardAssignation.Atack = Microsoft.Xna.Framework.Input.Keys.W;
            KeyboardAssignation.Jump = Microsoft.Xna.Framework.Input.Keys.Q;
            KeyboardAssignation.Secondary = Microsoft.Xna.Framework.Input.Keys.E;

            SecuenciaPlayer.CurrentSecHasChanged += new XnaSecuenciaPlayer.FrameReachedDelegate(SecuenciaPlayer_CurrentSecHasChanged);
            SecuenciaPlayer.FrameReached += new XnaSecuenciaPlayer.FrameReachedDelegate(SecuenciaPlayer_FrameReached);
            m_className = "ChrSOCCER";
            // Characteristics

            CharFileFacingLeft = false;
            Floating = false;
            // Gravity 1 with zero friction; horizontal speed during GIRANDO comes from DireccionX
            // being set each frame rather than from walk acceleration.
            Gravity = 1;
            WalkAcceleration = 6;
            WalkMaxSpeed = 6;

            Friction = 0;

            RunAcceleration = 0.6;
            RunMaxSpeed = 10;


            CharacterScale = 1;
            Zoom = 1;


            LimitDown.Add("HITPOINT1");
            LimitFront.Add("HITPOINT1");
            LimitBack.Add("HITPOINT1");



            LimitMap.Add("LINEA2");
            LimitMap.Add("LINEA3");
            LimitMap.Add("LINEA4");
            LimitMap.Add("LINEA5");
            LimitMap.Add("LINEA6");
            LimitMap.Add("LINEA7");


            // Writes the shared map's zoom, so constructing a ball sets the zoom for the whole
            // map.
            Mapa.Zoom = 1;



        }

        private void SecuenciaPlayer_FrameReached(string AnimationName, string FrameReached, int KeyFrameNumber)
        {


            if (AnimationName == "GIRANDO")
            {

                if (FrameReached == "START")
                { }
            }

            if (AnimationName == "DIE")
            {

                if (FrameReached == "START")
                { }
                // At the start of DIE the ball is made floating and its direction zeroed, so it
                // stays in place while the death sequence plays.
                if (FrameReached == "START")
                {

                    Floating = true;
                    DireccionX = 0;
                    DireccionY = 0;
                }

                // Key frame 3 of DIE ends the ball by clearing Active.
                if (KeyFrameNumber == 3)
                {

                    Active = false;
                }
            }


            if (AnimationName == "QUIETO")
            {

                if (FrameReached == "START")
                { }
            }
        }


        private void SecuenciaPlayer_CurrentSecHasChanged(string AnimationName, string FrameReached, int KeyFrameNumber)
        {

            if (AnimationName == "GIRANDO")
            {



                if (KeyFrameNumber == 13)
                {

                }
            }

            if (AnimationName == "DIE")
            {

            }


            if (AnimationName == "QUIETO")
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
            base.Update(gameTime);

            EjecuteInEachFrame(SecuenciaPlayer.NombreDeSecActual, SecuenciaPlayer.CurrentFrameLabel, SecuenciaPlayer.CurrentKeyFrameNumber);
        }

        void EjecuteInEachFrame(string AnimationName, string FrameReached, int KeyFrameNumber)
        {


            if (AnimationName == "GIRANDO")
            {

                if (FrameReached == "START")
                { }

                // Reassigned every frame, so any horizontal change made elsewhere lasts at most
                // until the next Update.
                DireccionX = 6;

                if (KeyJumpHold)
                    SetJump(16);



                // A ball below the BOTTOM flag dies before any collision check, for example with
                // the flag at Y 600 and the ball at Y 610. Otherwise map contacts are tested in
                // order: spring, ceiling, wall ahead, non-solid tile, and only a solid tile
                // reaches the recolour at the end.
                if (Mapa.Flag("BOTTOM").Position.Y < Position.Y)
                    GotoAnim("DIE", "START");
                else
                    if (HittingMap)
                {

                    // SPRING UP
                    if (TileHit.Dureza == TileGrid.EnumDureza.SpringUp)
                    {

                        // Springs are checked first, so a spring tile bounces the ball even when
                        // the contact is also a ceiling or wall hit.
                        HitSpring();


                        CambiarColor();


                    }
                    else
                    if (HittingCeiling)
                    {
                        GotoAnim("DIE", "START");

                    }
                    else
                        if (HittingWall && TileHit.AbsolutePosition.X > Position.X)
                    {
                        // Only a wall whose tile lies to the right of the ball, the side
                        // DireccionX pushes toward, kills here; a wall tile at or left of the ball
                        // falls through to the solidity check.
                        GotoAnim("DIE", "START");
                    }
                    else
                        if (TileHit.Dureza != TileGrid.EnumDureza.Solid)
                    {
                        GotoAnim("DIE", "START");


                    }
                    else
                        CambiarColor();


                }


            }

            if (AnimationName == "DIE")
            {

                if (FrameReached == "START")
                { }
                if (FrameReached == "START")
                { }

            }

            if (AnimationName == "QUIETO")
            {

                if (FrameReached == "START")
                { }

                if (KeyFrameNumber == 1)
                {
                    // Input is read only on key frame 1 of QUIETO; up or a held attack both start
                    // a jump with 16.
                    if (KeyUp || KeyAttackHold)
                        SetJump(16);

                    if (KeyDown)
                    {
                        GotoBeginning();
                        DireccionX = 0; DireccionY = 0;
                    }
                }

            }





        }

        /// <summary>
        /// Shows the hit tile's second-layer sprite by selecting layer 2 and refreshing the tile; a
        /// tile with no layer-2 sprite is left unchanged.
        /// </summary>
        private void CambiarColor()
        {


            if (TileHit.SpriteLayer2 != null)
            {
                if (TileHit.SpriteLayer2 != null)
                    TileHit.SelectedLayer = 2;

                TileHit.Update();
            }

        }




        private void GotoBeginning()
        { }


        private void HitSpring()
        {

            // Takes the tile one row above the spring in the parent grid and switches it to layer
            // 2.
            TileGrid.Tile t = TileHit.Parent.TileMap[TileHit.Position.X, TileHit.Position.Y - 1];
            t.SelectedLayer = 2; t.Update();

            // Negative Y moves the ball upward, matching the BOTTOM check where a larger Y means
            // lower.
            DireccionY = -40;



        }
    }
}
