/*
 * Builds and tears down an on-screen touch joypad: a direction pad, up to four face buttons, an
 * optional start button and an optional background strip across the bottom of the window. All
 * state is static, so there is one pad at a time, and each Add method first clears the current pad
 * through RemoveCurrentDisplayedJoyPad before building a new one. Every sprite goes to
 * SpriteBatchActions or SpriteBatchActionsBackup depending on SpriteBatchBackup, and each tappable
 * area is registered with GamePlayerTouchBoxes. The Sprites property reports which of these pieces
 * are currently active.
 */
using System;
using System.Collections.Generic;

using GameObjects.GameGraphics;
using GameObjects.GameManager;

namespace GameObjects.GamePlayers.GamePad
{
	public class GamePlayerPadDisplay
	{
		/// <summary>
		/// Lists the pad sprites that are live right now. Face buttons count only while their
		/// sprite is a key in GamePlayerTouchBoxes.PlayerTouchBox, because AddGamePadDisplay
		/// creates all four button sprites for every pad type but registers only the ones that type
		/// uses. The background and start button are gated by their flags instead.
		/// </summary>
		public static IEnumerable<GameSprite> Sprites
		{
			get
			{
				List<GameSprite> spriteReturn = new List<GameSprite>();

				if (background != null && BackgroundShown)
					spriteReturn.Add(background);

				if (JoyPad != null)
					spriteReturn.Add(JoyPad);

				if (JoyPadButtonA != null && GamePlayerTouchBoxes.PlayerTouchBox.ContainsKey(JoyPadButtonA))
					spriteReturn.Add(JoyPadButtonA);

				if (JoyPadButtonB != null && GamePlayerTouchBoxes.PlayerTouchBox.ContainsKey(JoyPadButtonB))
					spriteReturn.Add(JoyPadButtonB);

				if (JoyPadButtonX != null && GamePlayerTouchBoxes.PlayerTouchBox.ContainsKey(JoyPadButtonX))
					spriteReturn.Add(JoyPadButtonX);

				if (JoyPadButtonY != null && GamePlayerTouchBoxes.PlayerTouchBox.ContainsKey(JoyPadButtonY))
					spriteReturn.Add(JoyPadButtonY);

				if (JoyPadButtonStart != null && StartButton)
					spriteReturn.Add(JoyPadButtonStart);

				return spriteReturn;
			}
		}

		//==============================================================================================
		// Static Defaults
		public static bool BackgroundShown = false;

		/// <summary>
		/// Records the pad type last built. SwitchJoyPadSide reads it, and it can only flip
		/// PADRIGHT and PADLEFT.
		/// </summary>
		public static GamePadType PadType = GamePadType.PADRIGHT;

		/// <summary>
		/// RemoveCurrentDisplayedJoyPad removes the pad, background and start-button sprites by
		/// these names, so the name given when a sprite is created must match the one used for its
		/// removal.
		/// </summary>
		public static string PadSpriteName = "Joypad*";
		public static string PadBackgroundSpriteName = "JoyPadBackground*";
		public static string PadTextureName = "Joypad";
		public static string PadBackgroundTextureName = "JoypadBackground";
		public static string StartButtonSpriteName = "JoypadStartButton*";
		public static string StartButtonTextureName = "StartButton";

		/// <summary>
		/// Selects which sprite batch receives every add and every removal. Change it only while no
		/// pad is shown, because removal searches only the batch currently selected.
		/// </summary>
		public static bool SpriteBatchBackup = false;

		/// <summary>
		/// These are static initializers, so they run once from the window size at that moment and
		/// do not follow later resizes. For example, a window height of 1000 gives PadHeight 400
		/// and PadStartY 600, which makes the pad area the bottom 40% of the window.
		/// </summary>
		public static int PadHeight = (int)(SharedValues.WindowHeight * 0.40f);
		public static int PadStartY = SharedValues.WindowHeight - PadHeight;

		public static int PadWidth = SharedValues.WindowWidth;
		public static int PadStartX = 0;

		//--------------------------------------------------------------- 
		//	Game Pad Background Sprite
		public static GameSprite background = null;

		//--------------------------------------------------------------- 
		//	Game Pad
		public static GameSprite JoyPad = null;

		//--------------------------------------------------------------- 
		//	Game Pad Buttons
		public static GameSprite JoyPadButtonA = null;
		/// <summary>
		/// Unlike the A button, these are private. Outside code sees them only through Sprites.
		/// </summary>
		static GameSprite JoyPadButtonB = null;
		static GameSprite JoyPadButtonX = null;
		static GameSprite JoyPadButtonY = null;

		static GameSprite JoyPadButtonStart = null;

		/// <summary>
		/// When true, the methods that rebuild the pad add a start button after the pad, because
		/// the rebuild removes the old start button by name.
		/// </summary>
		public static bool StartButton = false;


		//==============================================================================================
		// Functions
		public static void AddGamePadDisplay()
		{
			// Builds a direction-pad-only layout on the right side with no face buttons, and adds
			// no start button.
			AddGamePadDisplay( GamePadType.PADRIGHT );
		}

		/// <summary>
		/// Creates the background sprite stretched over the whole pad area (PadStartX, PadStartY,
		/// PadWidth by PadHeight) and stores it even when it is hidden. It is queued for drawing
		/// only if BackgroundShown is true, and Sprites applies the same check.
		/// </summary>
		public static void AddGamePadBackground()
		{
			//--------------------------------------------------------------- 
			background = new GameSprite( PadBackgroundSpriteName, SharedValues.ContentManager.Load<Microsoft.Xna.Framework.Graphics.Texture2D>( PadBackgroundTextureName ), PadStartX, PadStartY );

			background.ModifySpriteSize( PadWidth, PadHeight, false );

			background.FixedPosition = true;

			if ( BackgroundShown )
			{
				switch ( SpriteBatchBackup )
				{
					//--------------------------------------------------------------- 
					case true:
						SpriteBatchActionsBackup.AddScreenGraphics( background );
						break;

					//--------------------------------------------------------------- 
					default:
						SpriteBatchActions.AddScreenGraphics( background );
						break;
				}
			}
		}

		//===============================================================================
		public static void AddGamePadDisplay_WithButtons( int numberOfButtons )
		{

			// Maps a button count to a pad type. Zero gives a right-side direction pad with no
			// buttons, and any count outside 0 to 4 throws after the old pad has already been
			// removed. The background built here is removed again by the removal inside
			// AddGamePadDisplay, which then rebuilds it if BackgroundShown is true.
			RemoveCurrentDisplayedJoyPad();

			AddGamePadBackground();

			switch ( numberOfButtons )
			{
				//--------------------------------------------------------------- 
				case 0:
					AddGamePadDisplay( GamePadType.PADRIGHT );
					break;

				//--------------------------------------------------------------- 
				case 1:
					AddGamePadDisplay( GamePadType.PAD_ONE_BUTTON );
					break;

				//--------------------------------------------------------------- 
				case 2:
					AddGamePadDisplay( GamePadType.PAD_TWO_BUTTON );
					break;

				//--------------------------------------------------------------- 
				case 3:
					AddGamePadDisplay( GamePadType.PAD_THREE_BUTTON );
					break;

				//--------------------------------------------------------------- 
				case 4:
					AddGamePadDisplay( GamePadType.PAD_FOUR_BUTTON );
					break;

				//--------------------------------------------------------------- 
				default:
					throw new NotImplementedException("Invalid Number Of Buttons Requested for OnScreen Joypad");
			}

			// Runs last because AddGamePadDisplay removes the start button by name.
			if ( StartButton )
				AddStartButton();
		}

		public static void AddStartButton()
		{
			// Integer arithmetic: with PadStartY 600, the offset is (600 / 100) * 7 = 42, so the
			// button's top edge sits at 642, a little below the top of the pad area.
			int startButtonX = ( SharedValues.WindowWidth / 2 );
			int startButtonY = ( PadStartY + ( ( PadStartY / 100 ) * 7 ) );

			//--------------------------------------------------------------- 
			JoyPadButtonStart = new GameSprite( StartButtonSpriteName, SharedValues.ContentManager.Load<Microsoft.Xna.Framework.Graphics.Texture2D>( StartButtonTextureName ), 0, 0 );

			// The sprite is resized before it is centred, so that Position.Width is the new width
			// (one eighth of the window) when half of it is subtracted from the window's midpoint.
			JoyPadButtonStart.ModifySpriteSize( SharedValues.WindowWidth / 8, ( PadHeight / 8 ), false );

			JoyPadButtonStart.FixedPosition = true;

			JoyPadButtonStart.ModifyPosition( startButtonX - ( JoyPadButtonStart.Position.Width / 2 ), startButtonY );

			switch ( SpriteBatchBackup )
			{
				//----------------------------------------------------------- 
				case true:
					SpriteBatchActionsBackup.AddScreenGraphics( JoyPadButtonStart );
					break;

				//----------------------------------------------------------- 
				default:
					SpriteBatchActions.AddScreenGraphics( JoyPadButtonStart );
					break;
			}

			// The start button uses AddButtonToTouchBox while the face buttons use SetTouchBox,
			// but removal treats them alike by deleting the sprite key from PlayerTouchBox.
			GamePlayerTouchBoxes.AddButtonToTouchBox( JoyPadButtonStart, new List<GamePadButton>() { GamePadButton.START } );
		}

		public static void AddGamePadDisplay( GamePadType padType )
		{
			// Clears any existing pad first. Calling this twice in a row replaces the pad instead
			// of stacking duplicates.
			RemoveCurrentDisplayedJoyPad();

			if ( BackgroundShown )
				AddGamePadBackground();

			PadType = padType;

			// The direction pad is two thirds of the pad-area height. For example, PadHeight 400
			// gives (int)(400 * 0.667) = 266.
			int pad_width = (int)( PadHeight * 0.667 );

			if ( padType == GamePadType.LEFT_RIGHT || padType == GamePadType.LEFT_RIGHT_PAD_ONE_BUTTON )
			{
				// This overwrites the static texture name on every call, so the default value only
				// lasts until the first build.
				PadTextureName = "Joypad_LeftRight";
				// The starting coordinates are placeholders. ModifyPosition below always moves the
				// sprite after it has been sized.
				JoyPad = new GameSprite( PadSpriteName, SharedValues.ContentManager.Load<Microsoft.Xna.Framework.Graphics.Texture2D>( PadTextureName ), 25, 800 );

				JoyPad.ModifySpriteSize( pad_width, pad_width / 2, false );

				JoyPad.FixedPosition = true;
			}
			else
			{
				PadTextureName = "Joypad";
				JoyPad = new GameSprite( PadSpriteName, SharedValues.ContentManager.Load<Microsoft.Xna.Framework.Graphics.Texture2D>( PadTextureName ), 25, 600 );

				JoyPad.ModifySpriteSize( pad_width, pad_width, false );
				JoyPad.FixedPosition = true;
			}

			// Y Pad Alignment
			int windowWidth = SharedValues.WindowWidth;
			int windowHeight = SharedValues.WindowHeight;

			// Centres the pad on the left quarter of the window. With a width of 800 and pad_width
			// 266, this gives 200 - 133 = 67.
			int padLeftX = (windowWidth / 4) - (pad_width / 2);

			// Centres the pad vertically in the pad area. With PadStartY 600 and PadHeight 400,
			// this gives 600 + (200 - 133) = 667. The left-right variants replace this value and
			// sit 5 pixels above the window bottom instead.
			int padY_Both = PadStartY + ((PadHeight / 2) - (pad_width / 2));

			if ( padType == GamePadType.LEFT_RIGHT || padType == GamePadType.LEFT_RIGHT_PAD_ONE_BUTTON )
				padY_Both = windowHeight - ( JoyPad.Position.Height + 5 );
			// X Pad Alignment

			switch ( PadType )
			{
				//----------------------------------------------------------- 
				case GamePadType.PADRIGHT:
					// Mirrors the left offset from the right edge. With the numbers above, this
					// gives 800 - (266 + 67) = 467.
					JoyPad.ModifyPosition( windowWidth - ( JoyPad.Position.Width + padLeftX ), padY_Both );
					break;

				//----------------------------------------------------------- 
				default:
					JoyPad.ModifyPosition( padLeftX, padY_Both );
					break;
			}

			switch ( SpriteBatchBackup )
			{
				//----------------------------------------------------------- 
				case true:
					SpriteBatchActionsBackup.AddScreenGraphics( JoyPad );
					break;

				//----------------------------------------------------------- 
				default:
					SpriteBatchActions.AddScreenGraphics( JoyPad );
					break;
			}

			if ( padType == GamePadType.LEFT_RIGHT || padType == GamePadType.LEFT_RIGHT_PAD_ONE_BUTTON )
			{
				// The left-right pad is split down its centre into two half-width rectangles, one
				// for left and one for right.
				Microsoft.Xna.Framework.Rectangle leftBox = new Microsoft.Xna.Framework.Rectangle( JoyPad.Position.X, JoyPad.Position.Top, JoyPad.Position.Width / 2, JoyPad.Position.Height );
				GamePlayerTouchBoxes.AddButtonAsRectangle( GamePadButton.DPAD_LEFT, leftBox );

				Microsoft.Xna.Framework.Rectangle rightBox = new Microsoft.Xna.Framework.Rectangle( JoyPad.Position.Center.X, JoyPad.Position.Top, JoyPad.Position.Width / 2, JoyPad.Position.Height );
				GamePlayerTouchBoxes.AddButtonAsRectangle( GamePadButton.DPAD_RIGHT, rightBox );
			}
			else
			{
				// Up
				Microsoft.Xna.Framework.Vector3 padUp_A = new Microsoft.Xna.Framework.Vector3( JoyPad.Position.X, JoyPad.Position.Y, 0 );
				Microsoft.Xna.Framework.Vector3 padUp_B = new Microsoft.Xna.Framework.Vector3( JoyPad.Position.X + ( JoyPad.Position.Width / 2 ), JoyPad.Position.Y + ( JoyPad.Position.Height / 2 ), 0 );
				Microsoft.Xna.Framework.Vector3 padUp_C = new Microsoft.Xna.Framework.Vector3( JoyPad.Position.Right, JoyPad.Position.Y, 0 );
				GamePlayerTouchBoxes.AddButtonAsTriangle( GamePadButton.DPAD_UP, padUp_A, padUp_B, padUp_C );

				// Down
				Microsoft.Xna.Framework.Vector3 padDown_A = new Microsoft.Xna.Framework.Vector3( JoyPad.Position.X, JoyPad.Position.Bottom, 0 );
				Microsoft.Xna.Framework.Vector3 padDown_B = new Microsoft.Xna.Framework.Vector3( JoyPad.Position.X + ( JoyPad.Position.Width / 2 ), JoyPad.Position.Y + ( JoyPad.Position.Height / 2 ), 0 );
				Microsoft.Xna.Framework.Vector3 padDown_C = new Microsoft.Xna.Framework.Vector3( JoyPad.Position.Right, JoyPad.Position.Bottom, 0 );
				GamePlayerTouchBoxes.AddButtonAsTriangle( GamePadButton.DPAD_DOWN, padDown_A, padDown_B, padDown_C );

				// Left
				Microsoft.Xna.Framework.Vector3 padLeft_A = new Microsoft.Xna.Framework.Vector3( JoyPad.Position.X, JoyPad.Position.Y, 0 );
				Microsoft.Xna.Framework.Vector3 padLeft_B = new Microsoft.Xna.Framework.Vector3( JoyPad.Position.X + ( JoyPad.Position.Width / 2 ), JoyPad.Position.Y + ( JoyPad.Position.Height / 2 ), 0 );
				Microsoft.Xna.Framework.Vector3 padLeft_C = new Microsoft.Xna.Framework.Vector3( JoyPad.Position.X, JoyPad.Position.Bottom, 0 );
				GamePlayerTouchBoxes.AddButtonAsTriangle( GamePadButton.DPAD_LEFT, padLeft_A, padLeft_B, padLeft_C );

				// Right
				Microsoft.Xna.Framework.Vector3 padRight_A = new Microsoft.Xna.Framework.Vector3( JoyPad.Position.Right, JoyPad.Position.Y, 0 );
				Microsoft.Xna.Framework.Vector3 padRight_B = new Microsoft.Xna.Framework.Vector3( JoyPad.Position.X + ( JoyPad.Position.Width / 2 ), JoyPad.Position.Y + ( JoyPad.Position.Height / 2 ), 0 );
				Microsoft.Xna.Framework.Vector3 padRight_C = new Microsoft.Xna.Framework.Vector3( JoyPad.Position.Right, JoyPad.Position.Bottom, 0 );
				GamePlayerTouchBoxes.AddButtonAsTriangle( GamePadButton.DPAD_RIGHT, padRight_A, padRight_B, padRight_C );
			}

			//--------------------------------------------------------------- 
			// Y Button Alignment
			int Y_buttonSize = (int)( pad_width * 0.57 );

			// With a width of 800 and a button size of 151, this is 600 - (151 + 18) = 431. That
			// value is the X button's left edge, and the Y button starts 144 pixels to its right.
			int Y_xStart = (((windowWidth / 4) * 3) - (Y_buttonSize + Y_buttonSize / 8));

			JoyPadButtonY = new GameSprite( "JoyPadButtonY*", SharedValues.ContentManager.Load<Microsoft.Xna.Framework.Graphics.Texture2D>( "JoypadButton" ), Y_xStart + ( Y_buttonSize - 7 ), PadStartY + PadStartY / 100 * 4 );

			JoyPadButtonY.ModifySpriteSize( Y_buttonSize, Y_buttonSize, false );

			JoyPadButtonY.FixedPosition = true;

			// Only the four-button pad shows Y. The other types keep the sprite for layout only,
			// and leave it out of both the batch and the touch boxes.
			if ( padType == GamePadType.PAD_FOUR_BUTTON )
			{
				switch ( SpriteBatchBackup )
				{
					//----------------------------------------------------------- 
					case true:
						SpriteBatchActionsBackup.AddScreenGraphics( JoyPadButtonY );
						break;

					//----------------------------------------------------------- 
					default:
						SpriteBatchActions.AddScreenGraphics( JoyPadButtonY );
						break;
				}

				GamePlayerTouchBoxes.SetTouchBox( JoyPadButtonY,new List<GamePadButton>() {GamePadButton.Y } );
			}

			//--------------------------------------------------------------- 
			// X Button
			JoyPadButtonX = new GameSprite( "JoyPadButtonX*", SharedValues.ContentManager.Load<Microsoft.Xna.Framework.Graphics.Texture2D>( "JoypadButton" ), Y_xStart, JoyPadButtonY.Position.Top + ( Y_buttonSize / 3 ));

			JoyPadButtonX.ModifySpriteSize( Y_buttonSize, Y_buttonSize, false );

			JoyPadButtonX.FixedPosition = true;

			// X is shown for three and four buttons, B for two or more, and A for every type that
			// has buttons. PADRIGHT, PADLEFT and LEFT_RIGHT register no face button.
			if ( padType == GamePadType.PAD_FOUR_BUTTON || padType == GamePadType.PAD_THREE_BUTTON )
			{
				switch ( SpriteBatchBackup )
				{
					//----------------------------------------------------------- 
					case true:
						SpriteBatchActionsBackup.AddScreenGraphics( JoyPadButtonX );
						break;

					//----------------------------------------------------------- 
					default:
						SpriteBatchActions.AddScreenGraphics( JoyPadButtonX );
						break;
				}

				GamePlayerTouchBoxes.SetTouchBox( JoyPadButtonX , new List<GamePadButton>() {GamePadButton.X } );
			}

			//--------------------------------------------------------------- 
			// B Button
			JoyPadButtonB = new GameSprite( "JoyPadButtonB*", SharedValues.ContentManager.Load<Microsoft.Xna.Framework.Graphics.Texture2D>( "JoypadButton" ), JoyPadButtonY.Position.Left + ( Y_buttonSize / 3 ), JoyPadButtonY.Position.Top + ( Y_buttonSize - ( Y_buttonSize / 10 ) ) );

			JoyPadButtonB.ModifySpriteSize( Y_buttonSize, Y_buttonSize, false );

			JoyPadButtonB.FixedPosition = true;

			if ( padType == GamePadType.PAD_FOUR_BUTTON || padType == GamePadType.PAD_THREE_BUTTON || padType == GamePadType.PAD_TWO_BUTTON )
			{
				switch ( SpriteBatchBackup )
				{
					//----------------------------------------------------------- 
					case true:
						SpriteBatchActionsBackup.AddScreenGraphics( JoyPadButtonB );
						break;

					//----------------------------------------------------------- 
					default:
						SpriteBatchActions.AddScreenGraphics( JoyPadButtonB );
						break;
				}

				GamePlayerTouchBoxes.SetTouchBox( JoyPadButtonB, new List<GamePadButton>() { GamePadButton.B} );
			}

			//--------------------------------------------------------------- 
			// A Button
			JoyPadButtonA = new GameSprite( "JoyPadButtonA*", SharedValues.ContentManager.Load<Microsoft.Xna.Framework.Graphics.Texture2D>( "JoypadButton" ), JoyPadButtonX.Position.Left + ( Y_buttonSize / 3 ), JoyPadButtonB.Position.Top + ( Y_buttonSize / 3 ) );

			JoyPadButtonA.ModifySpriteSize( Y_buttonSize, Y_buttonSize, false );

			JoyPadButtonA.FixedPosition = true;

			if ( padType == GamePadType.PAD_FOUR_BUTTON || padType == GamePadType.PAD_THREE_BUTTON || padType == GamePadType.PAD_TWO_BUTTON || padType == GamePadType.PAD_ONE_BUTTON || padType == GamePadType.LEFT_RIGHT_PAD_ONE_BUTTON )
			{
				if ( padType == GamePadType.PAD_ONE_BUTTON || padType == GamePadType.LEFT_RIGHT_PAD_ONE_BUTTON )
					JoyPadButtonA.ModifyPosition( (int)( windowWidth * 0.75f ) - ( Y_buttonSize / 2 ), ( windowHeight - ( PadHeight / 2 ) ) - ( Y_buttonSize / 2 ) );

				switch ( SpriteBatchBackup )
				{
					//----------------------------------------------------------- 
					case true:
						SpriteBatchActionsBackup.AddScreenGraphics( JoyPadButtonA );
						break;

					//----------------------------------------------------------- 
					default:
						SpriteBatchActions.AddScreenGraphics( JoyPadButtonA );
						break;
				}

				GamePlayerTouchBoxes.SetTouchBox( JoyPadButtonA,  new List<GamePadButton>() { GamePadButton.A} );
			}
		}

		public static void RemoveCurrentDisplayedJoyPad()
		{
			// The pad, background and start button are removed by sprite name, and the face
			// buttons by the references stored in their fields. Both paths target the batch that
			// SpriteBatchBackup currently selects.
			switch ( SpriteBatchBackup )
			{
				//----------------------------------------------------------- 
				case true:
					SpriteBatchActionsBackup.RemoveScreenGraphics( PadSpriteName );
					SpriteBatchActionsBackup.RemoveScreenGraphics( PadBackgroundSpriteName );
					SpriteBatchActionsBackup.RemoveScreenGraphics( StartButtonSpriteName );

					SpriteBatchActionsBackup.RemoveScreenGraphics( JoyPadButtonA );
					SpriteBatchActionsBackup.RemoveScreenGraphics( JoyPadButtonB );
					SpriteBatchActionsBackup.RemoveScreenGraphics( JoyPadButtonX );
					SpriteBatchActionsBackup.RemoveScreenGraphics( JoyPadButtonY );
					break;

				//----------------------------------------------------------- 
				default:
					SpriteBatchActions.RemoveScreenGraphics( PadSpriteName );
					SpriteBatchActions.RemoveScreenGraphics( PadBackgroundSpriteName );
					SpriteBatchActions.RemoveScreenGraphics( StartButtonSpriteName );

					SpriteBatchActions.RemoveScreenGraphics( JoyPadButtonA );
					SpriteBatchActions.RemoveScreenGraphics( JoyPadButtonB );
					SpriteBatchActions.RemoveScreenGraphics( JoyPadButtonX );
					SpriteBatchActions.RemoveScreenGraphics( JoyPadButtonY );
					break;
			}

			// Left and right are removed both as rectangles and as triangles, because the
			// left-right pads register rectangles and the four-way pads register triangles. The
			// previous type may be either.
			GamePlayerTouchBoxes.RemoveTouchButtonRectangle( GamePadButton.DPAD_RIGHT );
			GamePlayerTouchBoxes.RemoveTouchButtonRectangle( GamePadButton.DPAD_LEFT );

			GamePlayerTouchBoxes.RemoveTouchButtonTriangle( GamePadButton.DPAD_UP );
			GamePlayerTouchBoxes.RemoveTouchButtonTriangle( GamePadButton.DPAD_DOWN );
			GamePlayerTouchBoxes.RemoveTouchButtonTriangle( GamePadButton.DPAD_LEFT );
			GamePlayerTouchBoxes.RemoveTouchButtonTriangle( GamePadButton.DPAD_RIGHT );

			// the buttons were added as touch boxes of buttons (SetTouchBox, AddButtonToTouchBox)
			foreach ( GameSprite button in new GameSprite[] { JoyPadButtonA, JoyPadButtonB, JoyPadButtonX, JoyPadButtonY, JoyPadButtonStart } )
			{
				if ( button != null )
					GamePlayerTouchBoxes.PlayerTouchBox.Remove( button );
			}
		}

		/// <summary>
		/// Sets a direction-pad-only layout, with no face buttons, on the right, and restores the
		/// start button if it is enabled. SetJoyPadSideLeft does the same on the left.
		/// </summary>
		public static void SetJoyPadSideRight()
		{
			AddGamePadDisplay( GamePadType.PADRIGHT );

			if ( StartButton )
				AddStartButton();
		}

		public static void SetJoyPadSideLeft()
		{
			AddGamePadDisplay( GamePadType.PADLEFT );

			if ( StartButton )
				AddStartButton();
		}

		public static void SwitchJoyPadSide()
		{
			// The clear and the background rebuild here are repeated by AddGamePadDisplay, which
			// does its own clear and re-adds the background if BackgroundShown is true.
			RemoveCurrentDisplayedJoyPad();

			if ( BackgroundShown )
				AddGamePadBackground();

			switch ( PadType )
			{
				//----------------------------------------------------------- 
				case GamePadType.PADRIGHT:
					PadType = GamePadType.PADLEFT;
					AddGamePadDisplay( PadType );
					break;

				//----------------------------------------------------------- 
				case GamePadType.PADLEFT:
					PadType = GamePadType.PADRIGHT;
					AddGamePadDisplay( PadType );
					break;

				//----------------------------------------------------------- 
				default:
					// Any pad type with face buttons or a left-right pad lands here. By this point
					// the pad has already been removed, so the exception leaves no pad on screen.
					throw new NotImplementedException( "Can only Switch Side when in Joypad Only Mode" );
			}

			if ( StartButton )
				AddStartButton();
		}
	}
}
