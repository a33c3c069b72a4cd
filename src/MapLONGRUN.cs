/*
 * Runs a horizontal race level in which one or two ball characters roll from the INICIO flag
 * toward the FIN flag. The constructor creates the three ball characters. OnLoad activates the
 * ones picked in the game's BP1/BP2 slots, gives each its own ControlBallAi and calls NextAttempt,
 * which places the balls at INICIO or at the selected marker. Every frame, OnEachFrame calls
 * UpdateRun. It computes scores as distance from INICIO, draws the HUD and handles practice
 * markers, the trial limit, the pause menu, the finish and medals, the camera and the music.
 * Markers, _currentCheck and PauseCharacters form the state these methods share, and a non-empty
 * Markers list means the run is in practice mode.
 */
namespace XnaAnimationCreator
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// Level map whose per-frame behaviour is driven entirely from UpdateRun, with the generated
    /// event handlers below left without actions.
    /// </summary>
    public class MapLONGRUN : XNAMap
    {
        /// <summary>
        /// True only when both selection slots chose a ball; from then on _ball2 is set and the
        /// second-player HUD, camera and release logic apply.
        /// </summary>
        private bool _2Player;
        /// <summary>
        /// In one-player mode this holds whichever ball was chosen, whether it came from slot BP1
        /// or BP2.
        /// </summary>
        private Character _ball1;
        /// <summary>
        /// Stays null in one-player mode, which is why UpdateRun checks it for null before each
        /// use.
        /// </summary>
        private Character _ball2;
        /// <summary>
        /// The three balls created by the constructor; OnLoad deactivates all of them and
        /// reactivates only the chosen ones.
        /// </summary>
        private Character _soc;
        private Character _vol;
        private Character _bas;
        /// <summary>
        /// Set only when the finish grants a medal that was not already held; it decides whether
        /// leaving the finish screen opens MEDALSROOM or MAINMENU.
        /// </summary>
        private bool _medalUnlocked;
        private XNAJuego _juego;
        /// <summary>
        /// Controllers built with the selection slot number: 1 for BP1 and 2 for BP2, including a
        /// one-player game chosen from slot BP2.
        /// </summary>
        private ControlBallAi _c1;
        private ControlBallAi _c2;
        /// <summary>
        /// Raised when a trial game tries to place a sixth marker; while it is true, UpdateRun
        /// shows the 5FLAGS dialog instead of running the race logic.
        /// </summary>
        private bool _showFlags;
        /// <summary>
        /// Horizontal camera offset for the first ball in two-player mode. Example: ball1 at x=2000
        /// gives Scroll.X=1500.
        /// </summary>
        int OffScreenX = 500;
        /// <summary>
        /// Finish dialog chosen at the moment of finishing, either FINISH or FINISH_PRACTICE; it is
        /// kept in a field so the same element is repositioned and hidden on later frames.
        /// </summary>
        private MapElement _e;
        Point[] _checks = new Point[300];
        /// <summary>
        /// Index into Markers of the respawn point, where -1 means the INICIO flag; the stepping
        /// code keeps it within -1..Markers.Count-1.
        /// </summary>
        int _currentCheck = -1;
        /// <summary>
        /// Default HUD names, replaced in OnLoad by the signed-in gamertag for each virtual pad
        /// when one exists.
        /// </summary>
        private string _nameP1 = "P1";
        private string _nameP2 = "P2";
        /// <summary>
        /// Resets all per-run state before picking the balls, because the same map object can be
        /// loaded again after a previous run.
        /// </summary>
        public override void OnLoad()
        {
            this._currentCheck = -1;
            this.Markers.Clear();
            // The scroll manager is given no character to follow. UpdateRun sets Scroll by hand
            // every frame.
            this.ScrollManager.Character = null;
            this._showFlags = false;
            this._ball1 = null;
            this._ball2 = null;
            this._juego = Juego.Get;
            // Fetches the characters by the names the constructor gave them.
            this._soc = Char("SOCCER_1");
            this._bas = Char("BASKET_1");
            this._vol = Char("VOLLEY_1");
            this._soc.Active = false;
            this._bas.Active = false;
            this._vol.Active = false;
            // Scores are reset before the first attempt so the HUD's max and average start fresh
            // for this run.
            this._juego.ResetScores();
            this._medalUnlocked = false;
            SoundManager.Instance.StopAll();
            SoundManager.Instance.Play("nivel1");
            this._nameP1 = "P1";
            this._nameP2 = "P2";
            // Two-player mode needs a ball in both slots; otherwise the single ball comes from
            // whichever slot is set.
            if (this._juego.BP1 != BallEnum.None && this._juego.BP2 != BallEnum.None)
            {
                this._2Player = true;
                this.PauseCharacters = false;
                switch (this._juego.BP1)
                {
                    case BallEnum.Basket:
                        this._ball1 = this._bas; break;
                    case BallEnum.Soccer:
                        this._ball1 = this._soc; break;
                    case BallEnum.Volley:
                        this._ball1 = this._vol; break;
                }
                switch (this._juego.BP2)
                {
                    case BallEnum.Basket:
                        this._ball2 = this._bas; break;
                    case BallEnum.Soccer:
                        this._ball2 = this._soc; break;
                    case BallEnum.Volley:
                        this._ball2 = this._vol; break;
                }
                // Only the chosen balls become active; an inactive ball has no effect on the
                // finish, respawn or camera checks in UpdateRun.
                this._ball1.Active = true;
                this._ball2.Active = true;
                // Each ball gets its own controller so the two players steer independently; the
                // controller is also stored on the character as its AI.
                this._c1 = new ControlBallAi(this._ball1, 1);
                this._c2 = new ControlBallAi(this._ball2, 2);
                this._ball1.AI = this._c1;
                this._ball2.AI = this._c2;
                this._ball1.Position = this.Flag("INICIO").Position;
                this._ball2.Position = this.Flag("INICIO").Position;
            }
            else
            {
                this._2Player = false;
                this.PauseCharacters = false;
                // One-player selection: BP1 is preferred, and the BP2 branch still stores the ball
                // in _ball1 so the rest of the code has only one ball to handle.
                if (this._juego.BP1 != BallEnum.None)
                {
                    switch (this._juego.BP1)
                    {
                        case BallEnum.Basket:
                            this._ball1 = this._bas; break;
                        case BallEnum.Soccer:
                            this._ball1 = this._soc; break;
                        case BallEnum.Volley:
                            this._ball1 = this._vol; break;
                    }
                    this._c1 = new ControlBallAi(this._ball1, 1);
                }
                else
                {
                    switch (this._juego.BP2)
                    {
                        case BallEnum.Basket:
                            this._ball1 = this._bas; break;
                        case BallEnum.Soccer:
                            this._ball1 = this._soc; break;
                        case BallEnum.Volley:
                            this._ball1 = this._vol; break;
                    }
                    // The controller number is 2 here, so the ball still answers to the second
                    // slot even though it is held in _ball1.
                    this._c1 = new ControlBallAi(this._ball1, 2);
                }
                this._ball1.Active = true;
                this._ball1.AI = this._c1;
                this._ball1.Position = this.Flag("INICIO").Position;
            }
            // The second ball waits in "QUIETO" until UpdateRun sees the first ball lead by more
            // than 300 units.
            if (this._2Player)
            {
                this._ball2.NombreSecuenciaActual = "QUIETO";
                this._ball2.Floating = false;
            }
            // SignedInGamers is indexed by the pad's PlayerIndex and holds null where no profile
            // is signed in, leaving the default name in place.
            if (Gamer.SignedInGamers[XNAInput.PIndexOfVP1] != null)
                this._nameP1 = Gamer.SignedInGamers[XNAInput.PIndexOfVP1].Gamertag;
            if (Gamer.SignedInGamers[XNAInput.PIndexOfVP2] != null)
                this._nameP2 = Gamer.SignedInGamers[XNAInput.PIndexOfVP2].Gamertag;
            // Attempt is set to 0 because NextAttempt increments it, so the first run is shown as
            // "Attempt: 1".
            this._juego.Attempt = 0;
            NextAttempt();
            // Base loading runs last, after the balls, controllers and positions are in place.
            base.OnLoad();
        }

        /// <summary>
        /// Respawns the active balls at INICIO, or at the marker selected by _currentCheck.
        /// Example: with three markers placed and KeyButton1 pressed once, _currentCheck is 1 and
        /// both balls restart at the second marker.
        /// </summary>
        private void NextAttempt()
        {
            Point pto = Flag("INICIO").Position;
            if (_currentCheck > -1)
            {
                pto = Markers[_currentCheck].Punto;
            }
            // In two-player mode both balls share the spawn point, but only the first starts
            // rolling.
            if (this._2Player)
            {
                this._ball1.Active = true;
                this._ball2.Active = true;
                this._ball2.Position = pto;
                this._ball1.Position = pto;
                // The second ball is parked in QUIETO with zero direction so that it waits again
                // until the first ball leads by more than 300 units.
                this._ball2.GotoAnim("QUIETO", "START");
                this._ball2.DireccionX = 0;
                this._ball2.DireccionY = 0;
                this._ball2.Floating = false;
                // The first ball restarts its rolling sequence from START on every attempt.
                this._ball1.GotoAnim("GIRANDO", "START");
                this._ball1.Floating = false;
                this._ball2.Floating = false;
            }
            else
            {
                this._ball1.Active = true;
                this._ball1.GotoAnim("GIRANDO", "START");
                this._ball1.Position = pto;
                this._ball1.Floating = false;
            }
            // Counts every respawn, including ones triggered by the practice Back button and by
            // the cooperative rule.
            this._juego.Attempt++;
            // The level track restarts only outside practice. During practice UpdateRun keeps
            // "practica" playing instead.
            if (Markers.Count == 0)
            {
                SoundManager.Instance.StopAll();
                SoundManager.Instance.Play("nivel1");
            }
        }

        /// <summary>
        /// Per-frame logic, called from OnEachFrame. Several branches return early, such as leaving
        /// the map or dismissing the trial dialog, which skips the HUD, camera and music steps for
        /// that frame.
        /// </summary>
        public void UpdateRun(GameTime gameTime)
        {
            // Guard for frames before OnLoad has chosen any ball.
            if (this._ball1 == null && this._ball2 == null)
            {
                return;
            }
            // Kept null every frame so the scroll manager never takes over the camera, which is
            // set by hand further down.
            this.ScrollManager.Character = null;
            // Score is horizontal distance from the start flag. Example: INICIO at x=100 and ball1
            // at x=2600 gives 2500.
            Juego.Get.ScoreP1 = _ball1.Position.X - Flag("INICIO").Position.X;
            // The IsPlaying check starts the practice track only once instead of restarting it
            // every frame.
            if (this.Markers.Count > 0 && !SoundManager.Instance.IsPlaying("practica"))
            {
                SoundManager.Instance.StopAll();
                SoundManager.Instance.Play("practica");
            }
            // The competitive HUD is drawn only outside practice; practice mode shows the Back
            // hint instead.
            if (this.Markers.Count == 0)
            {
                //HUD2 P1
                DrawText("p1", _nameP1, 1000, 40, 0.1d, Color.Yellow);
                DrawText("scorep1", "Score: " + Juego.Get.ScoreP1, 1000, 70, 0.1d, Color.Yellow);
                DrawText("maxscorep1", "Max: " + Juego.Get.MaxScoreP1, 1000, 100, 0.1d, Color.Yellow);
                DrawText("avgp1", "AVG: " + Juego.Get.AvgP1(), 1000, 130, 0.1d, Color.Yellow);
            }
            else
            {
                DrawText("pressback", "Press BACK to leave", 750, 40, 0.1d, Color.Yellow);
                DrawText("practice", "Practice Mode", 750, 70, 0.1d, Color.Yellow, "TAHOMA");
                // Back leaves practice mode by clearing the markers and respawning at INICIO; it
                // is ignored while the game is paused. Because Markers is then empty, NextAttempt
                // restarts the level track.
                if (XNAInput.VP1.Back || XNAInput.VP2.Back)
                {
                    if (!this.PauseCharacters)
                    {
                        this.Markers.Clear();
                        this._currentCheck = -1;
                        this.NextAttempt();
                    }
                }
            }
            // While the trial-limit dialog is up, the characters are paused on every frame and the
            // dialog is pinned to the current scroll so it stays on screen.
            if (_showFlags)
            {
                this.PauseCharacters = true;
                MapElement e;
                e = Element("5FLAGS");
                e.Visible = true;
                e.PositionX = this.Scroll.X + 400;
                e.PositionY = this.Scroll.Y + 200;
                // B starts a purchase on behalf of whichever pad pressed it, with VP1 taking
                // precedence if both did, then returns to the main menu.
                if (XNAInput.VP1.B || XNAInput.VP2.B)
                {
                    if (XNAInput.VP1.B)
                        Juego.Get.BuyingPlayer = XNAInput.PIndexOfVP1;
                    else
                        Juego.Get.BuyingPlayer = XNAInput.PIndexOfVP2;
                    Juego.Get.BuyGame = true;
                    Element("5FLAGS").Visible = false;
                    Juego.Get.LoadMap("MAINMENU");
                    return;
                }
                // Start closes the dialog and resumes play; no marker is added, so the trial stays
                // at five.
                if (XNAInput.VP1.Start || XNAInput.VP2.Start)
                {
                    e.Visible = false;
                    _showFlags = false;
                    this.PauseCharacters = false;
                    return;
                }
            }
            else
            {
                // The run ends as soon as either ball reaches the x of the FIN flag.
                if (this._ball1.PositionX >= this.Flag("FIN").PositionX || (this._ball2 != null && this._ball2.PositionX >= this.Flag("FIN").PositionX))
                {
                    //Finalizó
                    this.PauseCharacters = true;
                    // A finish in practice mode grants the S medals and a finish in a competitive
                    // run grants the G medals, split by one or two players. _medalUnlocked turns
                    // true only if that medal was not already set.
                    if (Markers.Count > 0)
                    {
                        _e = Element("FINISH_PRACTICE");
                        if (!_2Player)
                        {
                            if (!Medals.Medal3S1)
                            {
                                _medalUnlocked = true;
                            }
                            Medals.Medal3S1 = true;
                        }
                        else
                        {
                            if (!Medals.Medal3S2)
                            {
                                _medalUnlocked = true;
                            }
                            Medals.Medal3S2 = true;
                        }
                    }
                    else
                    {
                        _e = Element("FINISH");
                        // In a competitive finish, Medal3G1 is granted when there is no second
                        // ball or either ball is inactive; Medal3G2 needs both balls still active.
                        if (!_ball1.Active || _ball2 == null || !_ball2.Active)
                        {
                            if (!Medals.Medal3G1)
                            {
                                _medalUnlocked = true;
                            }
                            Medals.Medal3G1 = true;
                        }
                        else
                        {
                            if (!Medals.Medal3G2)
                            {
                                _medalUnlocked = true;
                            }
                            Medals.Medal3G2 = true;
                        }
                    }
                    // The finish dialog is re-placed every frame relative to the scroll, while the
                    // characters stay paused.
                    _e.Visible = true;
                    _e.PositionX = this.Scroll.X + 200;
                    _e.PositionY = this.Scroll.Y + 50;
                    // Any face button, Start or Back on either pad dismisses the finish. The
                    // medals are saved before the map changes, so a new medal is written out
                    // before the medals room opens.
                    if (XNAInput.VP1.A || XNAInput.VP1.B || XNAInput.VP1.Y || XNAInput.VP1.X || XNAInput.VP1.Start || XNAInput.VP1.Back ||
                       XNAInput.VP2.A || XNAInput.VP2.B || XNAInput.VP2.Y || XNAInput.VP2.X || XNAInput.VP2.Start || XNAInput.VP2.Back)
                    {
                        _e.Visible = false;
                        this.PauseCharacters = false;
                        Markers.Clear();
                        Medals.SaveGame();
                        if (_medalUnlocked)
                        {
                            Juego.Get.LoadMap("MEDALSROOM");
                        }
                        else
                        {
                            Juego.Get.LoadMap("MAINMENU");
                        }
                        return;
                    }
                }
                else
                {
                    //========================
                    //PAUSE MENU
                    //========================
                    if (XNAInput.VP1.Start || XNAInput.VP2.Start)
                    {
                        //TOGGLE PAUSE
                        if (this.PauseCharacters)
                        {
                            // Start toggles the pause; the trial build uses the MENU_TRIAL dialog
                            // and the full build uses MENU.
                            this.PauseCharacters = false;
                            if (Guide.IsTrialMode)
                                Element("MENU_TRIAL").Visible = false;
                            else
                                Element("MENU").Visible = false;
                        }
                        else
                        {
                            this.PauseCharacters = true;
                            MapElement dialogMenu;
                            if (Guide.IsTrialMode)
                                dialogMenu = Element("MENU_TRIAL");
                            else
                                dialogMenu = Element("MENU");
                            dialogMenu.Visible = true;
                            // The pause dialog is placed relative to the current scroll so it
                            // appears over the visible part of the map.
                            dialogMenu.PositionX = this.Scroll.X + 350;
                            dialogMenu.PositionY = this.Scroll.Y + 220;
                        }
                    }
                    if (this.PauseCharacters)
                    {
                        // Paused trial game: B buys the game and Y returns to the main menu. In
                        // the full game B returns to the main menu.
                        if (Guide.IsTrialMode)
                        {
                            if (XNAInput.VP1.B || XNAInput.VP2.B)
                            {
                                if (XNAInput.VP1.B)
                                    Juego.Get.BuyingPlayer = XNAInput.PIndexOfVP1;
                                else
                                    Juego.Get.BuyingPlayer = XNAInput.PIndexOfVP2;
                                Juego.Get.BuyGame = true;
                                Element("MENU_TRIAL").Visible = false;
                                Juego.Get.LoadMap("MAINMENU");
                                return;
                            }
                            //main menu?
                            if (XNAInput.VP1.Y || XNAInput.VP2.Y)
                            {
                                Element("MENU").Visible = false;
                                Element("MENU_TRIAL").Visible = false;
                                // Markers are cleared before leaving so that practice state does
                                // not carry into the next load.
                                this.Markers.Clear();
                                this.PauseCharacters = false;
                                Juego.Get.LoadMap("MAINMENU");
                                return;
                            }
                        }
                        else
                        {
                            //main menu?
                            if (XNAInput.VP1.B || XNAInput.VP2.B)
                            {
                                Element("MENU").Visible = false;
                                Element("MENU_TRIAL").Visible = false;
                                this.Markers.Clear();
                                this.PauseCharacters = false;
                                Juego.Get.LoadMap("MAINMENU");
                                return;
                            }
                        }
                    }
                }
            }
            // The second player's score and HUD appear only in a two-player competitive run.
            if (this._ball2 != null)
            {
                if (this.Markers.Count == 0)
                {
                    Juego.Get.ScoreP2 = _ball2.Position.X - Flag("INICIO").Position.X;
                    //HUD2 P2
                    DrawText("p2", _nameP2, 750, 40, 0.1d, Color.Pink);
                    DrawText("scorep2", "Score: " + Juego.Get.ScoreP2, 750, 70, 1, Color.LightPink);
                    DrawText("maxscorep2", "Max  : " + Juego.Get.MaxScoreP2, 750, 100, 1, Color.LightPink);
                    DrawText("avgp2", "AVG  : " + Juego.Get.AvgP2(), 750, 130, 1, Color.LightPink);
                }
            }
            //ATTEMPTS
            DrawText("attempt", "Attempt: " + Juego.Get.Attempt, 500, 70, 1, Color.Black);
            // A new attempt starts only when no ball is active; in a two-player competitive run
            // one ball can keep going after the other has stopped.
            if (!this._ball1.Active && (this._ball2 == null || !this._ball2.Active))
            {
                this.NextAttempt();
            }
            else
            {
                // Releases the waiting second ball once the first leads by more than 300. Example:
                // ball1 at x=1400 and ball2 at x=1050 gives 350, so ball2 switches to GIRANDO.
                if (this._ball1.Active && this._ball2 != null && this._ball2.Active && this._ball2.NombreSecuenciaActual == "QUIETO" && this._ball1.Position.X - this._ball2.Position.X > 300)
                {
                    this._ball2.NombreSecuenciaActual = "GIRANDO";
                }
                if (!this._2Player)
                {
                    // In one-player mode the camera keeps the ball 300 units right of the left
                    // edge at a fixed height of -200. Example: ball at x=1000 gives Scroll (700,
                    // -200).
                    this.Scroll = new Point(this._ball1.Position.X - 300, -200);
                    // Attack drops a marker at the ball's position and direction and makes it the
                    // current respawn point; the first marker also switches the run into practice
                    // mode. A trial game stops at five markers, and the pause follows on the next
                    // frame through the _showFlags branch.
                    if (this._ball1.KeyAttack)
                    {
                        //Marcador
                        if (Guide.IsTrialMode && Markers.Count == 5)
                        {
                            _showFlags = true;
                        }
                        else
                        {
                            this.Markers.Add(new Marker(this._ball1.Position, new Point((int)this._ball1.DireccionX, (int)this._ball1.DireccionY)));
                            _currentCheck = Markers.Count - 1;
                        }
                    }
                    // KeyButton1 steps back one marker; from index 0 it moves to -1, which means
                    // respawning at INICIO, and it stays at -1 below that.
                    if (this._ball1.KeyButton1)
                    {
                        //Busco el anterior
                        if (_currentCheck > -1)
                        {
                            _currentCheck--;
                        }
                        else
                        {
                            _currentCheck = -1;
                        }

                    }
                    // KeyButton2 steps forward one marker and stops at the last one. Example: with
                    // three markers and _currentCheck at 1 it becomes 2, and further presses leave
                    // it at 2.
                    if (this._ball1.KeyButton2)
                    {
                        //Busco el siguiente
                        if (_currentCheck < Markers.Count - 1)
                        {
                            _currentCheck++;
                        }
                        else
                        {
                            _currentCheck = Markers.Count - 1;
                        }
                    }
                }
                else
                {
                    // Cooperative rule: when either ball stops, both respawn together, unlike the
                    // competitive rule above, which waits for both to stop.
                    if (_juego.ModoCooperativo)
                    {
                        if (!this._ball1.Active || !this._ball2.Active)
                        {
                            this.NextAttempt();
                        }
                    }
                    // In cooperative mode both players place markers into the same shared list and
                    // move the same _currentCheck; unlike the one-player branch, the trial limit
                    // pauses at once.
                    if (_juego.ModoCooperativo)
                    {
                        if (this._ball1.KeyAttack)
                        {
                            if (Guide.IsTrialMode && Markers.Count == 5)
                            {
                                _showFlags = true;
                                this.PauseCharacters = true;
                            }
                            else
                            {
                                this.Markers.Add(new Marker(this._ball1.Position, new Point((int)this._ball1.DireccionX, (int)this._ball1.DireccionY)));
                                _currentCheck = Markers.Count - 1;
                            }
                        }
                        if (this._ball1.KeyButton1 || this._ball2.KeyButton1)
                        {
                            //Busco el anterior
                            if (_currentCheck > -1)
                            {
                                _currentCheck--;
                            }
                            else
                            {
                                _currentCheck = -1;
                            }

                        }
                        if (this._ball1.KeyButton2 || this._ball2.KeyButton2)
                        {
                            //Busco el siguiente
                            if (_currentCheck < Markers.Count - 1)
                            {
                                _currentCheck++;
                            }
                            else
                            {
                                _currentCheck = Markers.Count - 1;
                            }
                        }
                        if (this._ball2.KeyAttack)
                        {
                            if (Guide.IsTrialMode && Markers.Count == 5)
                            {
                                _showFlags = true;
                                this.PauseCharacters = true;
                            }
                            else
                            {
                                this.Markers.Add(new Marker(this._ball2.Position, new Point((int)this._ball2.DireccionX, (int)this._ball2.DireccionY)));
                                _currentCheck = Markers.Count - 1;
                            }
                        }

                    }


                    // The camera follows the first ball while it is rolling, or when the second
                    // ball is inactive; otherwise it follows the second ball with a 200-unit
                    // offset.
                    if ((this._ball1.Active && this._ball1.NombreSecuenciaActual == "GIRANDO") || !this._ball2.Active)
                    {
                        //camara principal
                        this.Scroll = new Point(this._ball1.Position.X - OffScreenX, -200);
                    }
                    else
                    {
                        this.Scroll = new Point(this._ball2.Position.X - 200, -200);
                    }
                }
            }
            // Competitive music: the TEMP flag splits the course, playing nivel1 before it and
            // nivel2 once either ball passes it. While paused the current track is paused instead
            // of being switched.
            if (Markers.Count == 0)
            {
                MapaFlag f = this.Flag("TEMP");
                if (_ball1.PositionX > f.PositionX || ((_ball2 != null && _ball2.PositionX > f.PositionX)))
                {
                    if (this.PauseCharacters)
                    {
                        SoundManager.Instance.Pause("nivel2");
                    }
                    else
                    {
                        if (SoundManager.Instance.IsPlaying("nivel1"))
                        {
                            SoundManager.Instance.Stop("nivel1");
                        }
                        // nivel2 is started once and then only resumed, so each frame does not
                        // restart it.
                        if (!SoundManager.Instance.IsPlaying("nivel2"))
                        {
                            SoundManager.Instance.Play("nivel2");
                        }
                        SoundManager.Instance.Resume("nivel2");
                    }
                    return;
                }
                else
                {
                    // Coming back before TEMP, for example after a respawn, stops nivel2 so that
                    // only nivel1 plays.
                    if (SoundManager.Instance.IsPlaying("nivel2"))
                    {
                        SoundManager.Instance.Stop("nivel2");
                    }
                    if (this.PauseCharacters)
                    {
                        SoundManager.Instance.Pause("nivel1");
                    }
                    else
                    {
                        SoundManager.Instance.Resume("nivel1");
                    }
                    return;
                }
            }
        }
        /// <summary>
        /// Loads the LONGRUN map file and creates all three ball characters at fixed low positions
        /// near the start; OnLoad later decides which of them take part.
        /// </summary>
        public MapLONGRUN(Game game)
            : base(game, @"Imagenes\")
        {
            this.OpenMap(@"Maps\LONGRUN.jpcMap");
            // OnStartMap sets a different physics mode, PlataformerSinMotorTileGrid.
            this.ModoDeFisica = ModoDeFisicaEnum.Scum;
            Character chr1;
            chr1 = this.CrearCharacter("SOCCER", "SOCCER_1");
            chr1.PositionX = 10;
            chr1.PositionY = 312;
            chr1.HeightPos = MapaFlag.EnumHeightPos.Low;
            chr1 = this.CrearCharacter("BASKET", "BASKET_1");
            chr1.PositionX = 14;
            chr1.PositionY = 311;
            chr1.HeightPos = MapaFlag.EnumHeightPos.Low;
            chr1 = this.CrearCharacter("VOLLEY", "VOLLEY_1");
            chr1.PositionX = 10;
            chr1.PositionY = 311;
            chr1.HeightPos = MapaFlag.EnumHeightPos.Low;
            return;
        }

        //========================================================
        //NO MODIFICAR NADA EN ESTE REGIÓN
        //========================================================
        #region NO_TOCAR_NADA_CODIGO_GENERADO_X_EditorXNA


        public override Character GetCharacterPrincipal()
        {
            // Returns null, so no character is the main one. The camera is driven from UpdateRun
            // instead.
            return null;
        }


        /// <summary>
        /// Sets the scrolling background and names FLAG as the marker sprite used for practice
        /// checkpoints.
        /// </summary>
        public override void OnStartMap()
        {
            this.ModoDeFisica = ModoDeFisicaEnum.PlataformerSinMotorTileGrid;
            this.SetBackGroundImage("fondo9", new Point(0, 0), -0.2, 0, true, true);
            this.MarkerSpriteName = "FLAG";
       }

        public override void OnMessage(Object sender, String msg, Double[] numParams, String[] strParams)
        {
            msg = msg.ToUpper().Trim();
        }

        /// <summary>
        /// All per-frame behaviour of this map lives in UpdateRun.
        /// </summary>
        public override void OnEachFrame(GameTime gameTime)
        {
            UpdateRun(gameTime);
        }


        public override void OnDialogCommand(String dialogFrom, String cmd)
        {
        }

        public override void OnClock(Clock clock)
        {
        }




        /// <summary>
        /// Flag names are trimmed and upper-cased before comparison, so the map data may write them
        /// in any case or with extra spaces.
        /// </summary>
        public override void FlagCollision(MapaFlag flag, Character Chr)
        {
            String n = flag.FlagName.Trim().ToUpper();
            if (n == "INICIO")
            {
            }
            else if (n == "BOTTOM")
            {
            }
            else if (n == "FIN")
            {
            }
            else if (n == "TEMP")
            {
            }
            else if (n == "INICIOX")
            {
            }

        }


        public override void FlagOnTalk(MapaFlag flag, Character Chr, int time)
        {
            String n = flag.FlagName.Trim().ToUpper();
            if (n == "INICIO")
            {

            }
            else if (n == "BOTTOM")
            {

            }
            else if (n == "FIN")
            {

            }
            else if (n == "TEMP")
            {

            }
            else if (n == "INICIOX")
            {

            }
        }

        public override void FlagOnAction(MapaFlag flag, Character Chr, int time)
        {
            String n = flag.FlagName.Trim().ToUpper();
            if (n == "INICIO")
            {

            }
            else if (n == "BOTTOM")
            {

            }
            else if (n == "FIN")
            {

            }
            else if (n == "TEMP")
            {

            }
            else if (n == "INICIOX")
            {

            }
        }

        public override void FlagOnUseItem(MapaFlag flag, Character Chr, InventoryItem item, int time)
        {
            String n = flag.FlagName.Trim().ToUpper();
            if (n == "INICIO")
            {

            }
            else if (n == "BOTTOM")
            {

            }
            else if (n == "FIN")
            {

            }
            else if (n == "TEMP")
            {

            }
            else if (n == "INICIOX")
            {

            }
        }

        public override void FlagOnLook(MapaFlag flag, Character Chr, int time)
        {
            String n = flag.FlagName.Trim().ToUpper();
            if (n == "INICIO")
            {

            }
            else if (n == "BOTTOM")
            {

            }
            else if (n == "FIN")
            {

            }
            else if (n == "TEMP")
            {

            }
            else if (n == "INICIOX")
            {

            }
        }

        /// <summary>
        /// Element names are compared exactly, without trimming or case folding, unlike the flag
        /// handlers.
        /// </summary>
        public override void ElementOnTalk(MapElement ele, Character Chr, int time)
        {
            if (ele.Nombre == "MENU")
            {
            }
            if (ele.Nombre == "MENU_TRIAL")
            {
            }
            if (ele.Nombre == "5FLAGS")
            {
            }
            if (ele.Nombre == "MEDAL_UNLOCKED")
            {
            }
            if (ele.Nombre == "FINISH")
            {
            }
            if (ele.Nombre == "FINISH_PRACTICE")
            {
            }
        }


        public override void ElementOnAction(MapElement ele, Character Chr, int time)
        {
            if (ele.Nombre == "MENU")
            {
            }
            if (ele.Nombre == "MENU_TRIAL")
            {
            }
            if (ele.Nombre == "5FLAGS")
            {
            }
            if (ele.Nombre == "MEDAL_UNLOCKED")
            {
            }
            if (ele.Nombre == "FINISH")
            {
            }
            if (ele.Nombre == "FINISH_PRACTICE")
            {
            }


        }

        public override void ElementOnLook(MapElement ele, Character Chr, int time)
        {
            if (ele.Nombre == "MENU")
            {
            }
            if (ele.Nombre == "MENU_TRIAL")
            {
            }
            if (ele.Nombre == "5FLAGS")
            {
            }
            if (ele.Nombre == "MEDAL_UNLOCKED")
            {
            }
            if (ele.Nombre == "FINISH")
            {
            }
            if (ele.Nombre == "FINISH_PRACTICE")
            {
            }
        }


        public override void ElementOnUseItem(MapElement ele, Character Chr, InventoryItem item, int time)
        {
            if (ele.Nombre == "MENU")
            {
            }
            if (ele.Nombre == "MENU_TRIAL")
            {
            }
            if (ele.Nombre == "5FLAGS")
            {
            }
            if (ele.Nombre == "MEDAL_UNLOCKED")
            {
            }
            if (ele.Nombre == "FINISH")
            {
            }
            if (ele.Nombre == "FINISH_PRACTICE")
            {
            }
        }


        /// <summary>
        /// Character names match the upper-case names CrearCharacter assigns, such as SOCCER_1.
        /// </summary>
        public override void CharacterOnTalk(Character me, Character Chr, int time)
        {
            if (me.Nombre == "SOCCER_1")
            {

            }
            if (me.Nombre == "BASKET_1")
            {

            }
            if (me.Nombre == "VOLLEY_1")
            {

            }

        }

        public override void CharacterOnAction(Character me, Character Chr, int time)
        {
            if (me.Nombre == "SOCCER_1")
            {

            }
            if (me.Nombre == "BASKET_1")
            {

            }
            if (me.Nombre == "VOLLEY_1")
            {

            }

        }

        public override void CharacterOnUseItem(Character me, Character Chr, InventoryItem item, int time)
        {
            if (me.Nombre == "SOCCER_1")
            {

            }
            if (me.Nombre == "BASKET_1")
            {

            }
            if (me.Nombre == "VOLLEY_1")
            {

            }

        }

        public override void CharacterOnLook(Character me, Character Chr, int time)
        {
            if (me.Nombre == "SOCCER_1")
            {

            }
            if (me.Nombre == "BASKET_1")
            {

            }
            if (me.Nombre == "VOLLEY_1")
            {

            }

        }



        /// <summary>
        /// Builds a ball of the given class, matched case-insensitively. The name is trimmed and
        /// upper-cased, and the new character is registered with the map; an unknown class returns
        /// null and registers nothing.
        /// </summary>
        public override Character CrearCharacter(String Clase, String Nombre)
        {
            Character _newChr = null;
            Nombre = Nombre.Trim().ToUpper();
            Character p = null;
            switch (Clase.ToUpper().Trim())
            {
                case "SOCCER":
                    _newChr = new ChrSOCCER(ThisGame, this, p);
                    _newChr.Nombre = Nombre;
                    break;
                case "VOLLEY":
                    _newChr = new ChrVOLLEY(ThisGame, this, p);
                    _newChr.Nombre = Nombre;
                    break;
                case "BASKET":
                    _newChr = new ChrBASKET(ThisGame, this, p);
                    _newChr.Nombre = Nombre;
                    break;

            }
            if (_newChr != null)
                this.AgregarCharacter(_newChr);
            return _newChr;
        }

        /// <summary>
        /// Same as the overload above, but passes the given parent to the character's constructor.
        /// </summary>
        public override Character CrearCharacter(String Clase, String Nombre, Character parentCharacter)
        {
            Character _newChr = null;
            Nombre = Nombre.Trim().ToUpper();
            switch (Clase.ToUpper().Trim())
            {
                case "SOCCER":
                    _newChr = new ChrSOCCER(ThisGame, this, parentCharacter);
                    _newChr.Nombre = Nombre;
                    break;
                case "VOLLEY":
                    _newChr = new ChrVOLLEY(ThisGame, this, parentCharacter);
                    _newChr.Nombre = Nombre;
                    break;
                case "BASKET":
                    _newChr = new ChrBASKET(ThisGame, this, parentCharacter);
                    _newChr.Nombre = Nombre;
                    break;

            }
            if (_newChr != null)
                this.AgregarCharacter(_newChr);
            return _newChr;
        }

        /// <summary>
        /// Generates the first free name of the form CLASE_n. Example: if SOCCER_1 and SOCCER_2
        /// exist, the new ball is SOCCER_3.
        /// </summary>
        public override Character CrearCharacter(String Clase)
        {
            Character _newChr = null;
            String Nombre = Clase.Trim().ToUpper() + "_";
            int x = 1;
            while (Characters.ContainsKey(Nombre + x))
            {
                x++;
            }
            Nombre = Nombre + x;
            Character p = null;

            switch (Clase.ToUpper().Trim())
            {
                case "SOCCER":
                    _newChr = new ChrSOCCER(ThisGame, this, p);
                    _newChr.Nombre = Nombre;
                    break;
                case "VOLLEY":
                    _newChr = new ChrVOLLEY(ThisGame, this, p);
                    _newChr.Nombre = Nombre;
                    break;
                case "BASKET":
                    _newChr = new ChrBASKET(ThisGame, this, p);
                    _newChr.Nombre = Nombre;
                    break;

            }
            if (_newChr != null)
                this.AgregarCharacter(_newChr);
            return _newChr;
        }

        /// <summary>
        /// Generated-name variant with a parent; the parent is passed to the constructor and also
        /// assigned to ParentCharacter before registration.
        /// </summary>
        public override Character CrearCharacter(String Clase, Character parentCharacter)
        {
            Character _newChr = null;
            String Nombre = Clase.Trim().ToUpper() + "_";
            int x = 1;
            while (Characters.ContainsKey(Nombre + x))
            {
                x++;
            }
            Nombre = Nombre + x;
            switch (Clase.ToUpper().Trim())
            {
                case "SOCCER":
                    _newChr = new ChrSOCCER(ThisGame, this, parentCharacter);
                    _newChr.Nombre = Nombre;
                    break;
                case "VOLLEY":
                    _newChr = new ChrVOLLEY(ThisGame, this, parentCharacter);
                    _newChr.Nombre = Nombre;
                    break;
                case "BASKET":
                    _newChr = new ChrBASKET(ThisGame, this, parentCharacter);
                    _newChr.Nombre = Nombre;
                    break;

            }
            if (_newChr != null)
                _newChr.ParentCharacter = parentCharacter;
            if (_newChr != null)
                this.AgregarCharacter(_newChr);
            return _newChr;
        }
        #endregion
        //========================================================
        //MOSTRAR CÓDIGO ADICIONAL
        //========================================================
    }
}
