/*
 * Keeps shared static registries that map touchable screen areas to gamepad buttons or to string
 * ids, and hit-tests a touch point against them. An area is a sprite's Position rectangle, a free
 * rectangle, or a triangle given by three Vector3 corners, and each kind has a button-keyed and an
 * id-keyed registry. CheckTouchLocationWindows8 turns a tap gesture into a Point, and
 * CheckButtonTouchedLocation or CheckIDTouchedLocation then gather every button or id whose area
 * contains it, with sprite matches first and shape matches after. UpdateGameSpriteTouchLocations
 * copies positions from the drawn screen graphics onto the id-keyed sprites so their boxes follow
 * them. ClearAllTouchBoxes swaps every registry for an empty one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameObjects.GameGraphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace GameObjects.GamePlayers.GamePad
{
    public static class GamePlayerTouchBoxes
    {
        /// <summary>
        /// Sprite-keyed buttons; the hit test reads the sprite's Position at test time, so moving
        /// the sprite moves its box.
        /// </summary>
        private static Dictionary<GameSprite, List<GamePadButton>> _playerTouchBox = new Dictionary<GameSprite, List<GamePadButton>>();
        public static Dictionary<GameSprite, List<GamePadButton>> PlayerTouchBox
        {
            get { return _playerTouchBox; }
            set { _playerTouchBox = value; }
        }

        /// <summary>
        /// Each button may own several triangles, and additions are appended without checking for
        /// duplicates, so one button can be reported more than once for a single touch.
        /// </summary>
        public static Dictionary<GamePadButton, List<ButtonAsTriangle>> _playerTouchButtonTriangle = new Dictionary<GamePadButton, List<ButtonAsTriangle>>();
        public static Dictionary<GamePadButton, List<ButtonAsTriangle>> PlayerTouchButtonTriangle
        {
            get { return _playerTouchButtonTriangle; }
            set { _playerTouchButtonTriangle = value; }
        }

        public static Dictionary<GamePadButton, List<ButtonAsRectangle>> _playerTouchButtonRectangle = new Dictionary<GamePadButton,List<ButtonAsRectangle>>();
        public static Dictionary<GamePadButton, List<ButtonAsRectangle>> PlayerTouchButtonRectangle
        {
            get { return _playerTouchButtonRectangle; }
            set { _playerTouchButtonRectangle = value; }
        }

        /// <summary>
        /// Id-keyed sprites; every id in a sprite's list is reported when the touch falls in that
        /// sprite's Position.
        /// </summary>
        private static Dictionary<GameSprite, List<string>> _playerTouchBoxWithId = new Dictionary<GameSprite, List<string>>();
        public static Dictionary<GameSprite, List<string>> PlayerTouchBoxWithId
        {
            get { return _playerTouchBoxWithId; }
            set { _playerTouchBoxWithId = value; }
        }

        public static Dictionary<string, List<IDAsTriangle>> _playerTouchTriangleWithId = new Dictionary<string, List<IDAsTriangle>>();
        public static Dictionary<string, List<IDAsTriangle>> PlayerTouchTriangleWithId
        {
            get { return _playerTouchTriangleWithId; }
            set { _playerTouchTriangleWithId = value; }
        }

        public static Dictionary<string, List<IDAsRectangle>> _playerTouchRectangleWithId = new Dictionary<string, List<IDAsRectangle>>();
        public static Dictionary<string, List<IDAsRectangle>> PlayerTouchRectangleWithId
        {
            get { return _playerTouchRectangleWithId; }
            set { _playerTouchRectangleWithId = value; }
        }

        /// <summary>
        /// Guards SetupWindowsTouch so the TouchPanel settings are applied only once.
        /// </summary>
        public static bool WindowsSetUp = false;
        /// <summary>
        /// When true, the touch point is shifted by the camera offset before testing sprites that
        /// are not FixedPosition; rectangles and triangles are never shifted.
        /// </summary>
        public static bool useCamera2D = false;

        /// <summary>
        /// Lets mouse input be reported as touch points and gestures, and limits gestures to Tap so
        /// ReadGesture only yields taps.
        /// </summary>
        public static void SetupWindowsTouch()
        {
            if (!WindowsSetUp)
            {
                TouchPanel.EnableMouseTouchPoint = true;
                TouchPanel.EnableMouseGestures = true;
                TouchPanel.EnabledGestures = GestureType.Tap;
                WindowsSetUp = true;
            }
        }
        

        /// <summary>
        /// Assigns fresh dictionaries rather than emptying the old ones, so references taken
        /// earlier from these properties keep their old contents.
        /// </summary>
        public static void ClearAllTouchBoxes()
        {
            PlayerTouchButtonRectangle = new Dictionary<GamePadButton, List<ButtonAsRectangle>>();
            PlayerTouchButtonTriangle = new Dictionary<GamePadButton, List<ButtonAsTriangle>>();
            PlayerTouchBox = new Dictionary<GameSprite, List<GamePadButton>>();
            PlayerTouchBoxWithId = new Dictionary<GameSprite, List<string>>();
            PlayerTouchTriangleWithId = new Dictionary<string, List<IDAsTriangle>>();
            PlayerTouchRectangleWithId = new Dictionary<string, List<IDAsRectangle>>();
        }   

        public static void AddButtonAsRectangle(GamePadButton button, Rectangle R)
        {
            if (!PlayerTouchButtonRectangle.Keys.Contains(button))
            {
                _playerTouchButtonRectangle.Add(button, new List<ButtonAsRectangle>());
            }
            _playerTouchButtonRectangle[button].Add(new ButtonAsRectangle(button, R));
        }
        public static void AddButtonAsTriangle(GamePadButton button, Vector3 A, Vector3 B, Vector3 C)
        {
            if (!PlayerTouchButtonTriangle.Keys.Contains(button))
            {
                _playerTouchButtonTriangle.Add(button, new List<ButtonAsTriangle>());
            }
            PlayerTouchButtonTriangle[button].Add(new ButtonAsTriangle(button, A, B, C));
        }

        /// <summary>
        /// Stores the caller's list itself, so later changes the caller makes to that list show up
        /// in hit tests.
        /// </summary>
        public static void SetTouchBox(GameSprite sprite, List<GamePadButton> buttons)
        {
            if (!PlayerTouchBox.Keys.Contains(sprite))
            {
                PlayerTouchBox.Add(sprite, buttons);
            }
            else
            {
                PlayerTouchBox[sprite] = buttons;
            }
        }

        /// <summary>
        /// Unlike SetTouchBox, a new sprite gets its own list and the given buttons are copied into
        /// it.
        /// </summary>
        public static void AddButtonToTouchBox(GameSprite sprite, List<GamePadButton> buttons)
        {
            if (!PlayerTouchBox.Keys.Contains(sprite))
            {
                PlayerTouchBox.Add(sprite, new List<GamePadButton>());
            }
            PlayerTouchBox[sprite].AddRange(buttons);
        }

        /// <summary>
        /// Reads at most one gesture per call; when nothing is queued, or the gesture is not a tap,
        /// it returns null. Convert.ToInt32 rounds the position, so 12.6 becomes 13.
        /// </summary>
        public static Point? CheckTouchLocationWindows8()
        {
            if (!WindowsSetUp)
            {
                SetupWindowsTouch();
            }
            if (TouchPanel.IsGestureAvailable)
            {
                GestureSample _gestureSample = TouchPanel.ReadGesture();

                if (_gestureSample.GestureType == GestureType.Tap)
                {
                    return new Point(Convert.ToInt32(_gestureSample.Position.X), Convert.ToInt32(_gestureSample.Position.Y));
                }
            }
            return null;
        }

        /// <summary>
        /// Camera example: a touch at (300, 200) with the camera at (100, 50) is tested as (200,
        /// 150) against a non-fixed sprite. A button matched by several areas appears once per
        /// match.
        /// </summary>
        public static List<GamePadButton> CheckButtonTouchedLocation(float x, float y)
        {
            List<GamePadButton> Buttons = new List<GamePadButton>();

            foreach (GameSprite sprite in PlayerTouchBox.Keys)
            {
                float _x = x;
                float _y = y;
                
                if (useCamera2D)
                {
                    if (!sprite.FixedPosition)
                    {
                        if (SpriteBatchActionsBackup.Camera2D != null)
                        {
                            _x -= SpriteBatchActionsBackup.Camera2D.Value.X;
                            _y -= SpriteBatchActionsBackup.Camera2D.Value.Y;
                        }
                    }
                }

                // Casting to int truncates, so 10.9 is tested as 10; XNA Rectangle.Contains
                // includes the left and top edges and excludes the right and bottom.
                if (sprite.Position.Contains((int)_x, (int)_y))
                {
                    Buttons.AddRange(PlayerTouchBox[sprite]);
                }
            }

            // Triangles and rectangles are tested with the unshifted coordinates.
            Buttons.AddRange(CheckButtonTriangles(x,y));
            Buttons.AddRange(CheckButtonRectangles(x, y));
            
            return Buttons;
        }

        public static List<GamePadButton> CheckButtonRectangles(float x, float y)
        {
            List<GamePadButton> Buttons = new List<GamePadButton>();

            foreach (GamePadButton padButton in PlayerTouchButtonRectangle.Keys)
            {
                foreach (ButtonAsRectangle rec in PlayerTouchButtonRectangle[padButton])
                {
                    if (rec.Position.Contains((int)x, (int)y))
                    {
                        Buttons.Add(rec.Button);
                    }
                }
            }
            return Buttons;
        }

        /// <summary>
        /// Writes P as A + u*AB + v*AC and accepts it when u and v are not negative and u + v &lt;=
        /// 1. For A(0,0), B(10,0), C(0,10) and P(2,3): |AC x AP| = 20 and |AB x AC| = 100, so u =
        /// 0.2 and v = 0.3, and the sum 0.5 is a hit. For P(8,8), u = v = 0.8, and the sum 1.6 is a
        /// miss.
        /// </summary>
        public static List<GamePadButton> CheckButtonTriangles(float x, float y)
        {

            List<GamePadButton> Buttons = new List<GamePadButton>();

            Vector3 point = new Vector3((int)x, (int)y, 0);

            foreach (GamePadButton padButton in PlayerTouchButtonTriangle.Keys)
            {
                foreach (ButtonAsTriangle tri in PlayerTouchButtonTriangle[padButton])
                {
                    bool other_side = false;

                    Vector3 v0 = tri.PointB - tri.PointA;
                    Vector3 v1 = tri.PointC - tri.PointA;
                    // The touch point is built from truncated coordinates with z = 0.
                    Vector3 v2 = point - tri.PointA;

                    Vector3 p0 = Vector3.Cross(v1, v2);
                    Vector3 p1 = Vector3.Cross(v1, v0);

                    // verify that the current point lies on the same side of the AC segment as B
                    if (Vector3.Dot(p0, p1) < 0)
                    {
                        other_side = true;
                    }

                    Vector3 p2 = Vector3.Cross(v0, v2);
                    Vector3 p3 = Vector3.Cross(v0, v1);

                    // verify that the current point lies on the same side of the AB segment as C
                    if (Vector3.Dot(p2, p3) < 0)
                    {
                        other_side = true;
                    }

                    // With collinear corners the denominator is 0, so u and v become infinity or
                    // NaN, the comparisons below fail, and such a triangle never matches.
                    float denominator = p3.Length();
                    float u = p0.Length() / denominator;
                    float v = p2.Length() / denominator;

                    // The side tests supply the sign that Length() drops; u and v alone only bound
                    // the magnitudes.
                    if (u <= 1 && v <= 1 && u + v <= 1 && !other_side)
                    {
                        Buttons.Add(tri.Button);
                    }

                }
            }

            return Buttons;
        }

        #region ID AS Rectangle

        public static void AddIDAsRectangle(string _id, Rectangle R)
        {
            if (!PlayerTouchRectangleWithId.Keys.Contains(_id))
            {
                _playerTouchRectangleWithId.Add(_id, new List<IDAsRectangle>());
            }
            _playerTouchRectangleWithId[_id].Add(new IDAsRectangle(_id, R));
        }
        /// <summary>
        /// Removes every key that contains id as a substring, not only an equal key, so "btn" also
        /// removes "btn1". After each removal, i is set to -1 so the loop restarts at 0, because
        /// ElementAt indices shift once a key is gone.
        /// </summary>
        public static void RemoveIDAsRectangle(string id)
        {
            for (int i = 0; i < PlayerTouchRectangleWithId.Keys.Count; i++)
            {
                if (PlayerTouchRectangleWithId.Keys.ElementAt(i).Contains(id))
                {
                    PlayerTouchRectangleWithId.Remove(PlayerTouchRectangleWithId.Keys.ElementAt(i));
                    i = -1;
                }
            }
        }

        public static void AddIDAsTriangle(string _id, Vector3 A, Vector3 B, Vector3 C)
        {
            if (!PlayerTouchTriangleWithId.Keys.Contains(_id))
            {
                PlayerTouchTriangleWithId.Add(_id, new List<IDAsTriangle>());
            }
            PlayerTouchTriangleWithId[_id].Add(new IDAsTriangle(_id, A, B, C));
        }

        /// <summary>
        /// Like SetTouchBox, this stores the caller's list reference itself.
        /// </summary>
        public static void SetTouchBoxWithId(GameSprite gameSprite, List<string> _ids)
        {
            if (!PlayerTouchBoxWithId.Keys.Contains(gameSprite))
            {
                PlayerTouchBoxWithId.Add(gameSprite, _ids);
            }
            else
            {
                PlayerTouchBoxWithId[gameSprite] = _ids;
            }
        }
        /// <summary>
        /// For a new sprite, the caller's list is stored directly, so later AddRange calls for that
        /// sprite also grow the caller's list.
        /// </summary>
        public static void AddToTouchBoxWithId(GameSprite sprite, List<string> _ids)
        {
            if (!PlayerTouchBoxWithId.Keys.Contains(sprite))
            {
                PlayerTouchBoxWithId.Add(sprite, _ids);
            }
            else
            {
                PlayerTouchBoxWithId[sprite].AddRange(_ids);
            }
        }

        /// <summary>
        /// Does nothing for a null sprite, a null or empty registry, or a sprite not present.
        /// </summary>
        public static void RemoveTouchBoxWithId(GameSprite sprite)
        {
            if (sprite != null)
            {
                if (PlayerTouchBoxWithId != null)
                {
                    if (PlayerTouchBoxWithId.Keys.Count > 0)
                    {
                        if (PlayerTouchBoxWithId.Keys.Contains(sprite))
                        {
                            PlayerTouchBoxWithId.Remove(sprite);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops every rectangle registered for the button at once.
        /// </summary>
        public static void RemoveTouchButtonRectangle(GamePadButton button)
        {
            if (PlayerTouchButtonRectangle.Keys.Contains(button))
            {
                PlayerTouchButtonRectangle.Remove(button);
            }
        }

        /// <summary>
        /// Drops every triangle registered for the button at once.
        /// </summary>
        public static void RemoveTouchButtonTriangle(GamePadButton button)
        {
            if (PlayerTouchButtonTriangle.Keys.Contains(button))
            {
                PlayerTouchButtonTriangle.Remove(button);
            }
        }


        /// <summary>
        /// Equal length together with Contains amounts to equal names, so each id-keyed sprite
        /// takes the Position of the same-named sprite graphic. If several graphics share that
        /// name, the last one in ScreenGraphics wins. The cast relies on every Sprite-type graphic
        /// being a GameSprite.
        /// </summary>
        public static void UpdateGameSpriteTouchLocations()
        {
            foreach (GameSprite boxSprite in PlayerTouchBoxWithId.Keys)
            {
                foreach (ScreenGraphic sprite in SpriteBatchActionsBackup.ScreenGraphics)
                {
                    if (sprite.GraphicType == ScreenGraphicType.Sprite)
                    {
                        if ((sprite.GraphicName.Length == boxSprite.GraphicName.Length) &&
                            (sprite.GraphicName.Contains(boxSprite.GraphicName)))
                        {
                            boxSprite.Position = ((GameSprite)sprite).Position;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Works like CheckButtonTouchedLocation, but rectangle ids are gathered before triangle
        /// ids.
        /// </summary>
        public static List<string> CheckIDTouchedLocation(float x, float y)
        {
            List<string> Id = new List<string>();

            foreach (GameSprite sprite in PlayerTouchBoxWithId.Keys)
            {
                float _x = x;
                float _y = y;

                if (useCamera2D)
                {
                    if (!sprite.FixedPosition)
                    {
                        if (SpriteBatchActionsBackup.Camera2D != null)
                        {
                            _x -= SpriteBatchActionsBackup.Camera2D.Value.X;
                            _y -= SpriteBatchActionsBackup.Camera2D.Value.Y;
                        }
                    }
                }

                if (sprite.Position.Contains((int)_x, (int)_y))
                {
                    Id.AddRange(PlayerTouchBoxWithId[sprite]);
                }
            }

            Id.AddRange(CheckIDRectangles(x, y));
            Id.AddRange(CheckIDTriangles(x, y));

            return Id;
        }

        /// <summary>
        /// Uses the unshifted coordinates, truncated to int, for every rectangle.
        /// </summary>
        public static List<string> CheckIDRectangles(float x, float y)
        {
            List<string> Id = new List<string>();

            foreach (string _id in PlayerTouchRectangleWithId.Keys)
            {
                foreach (IDAsRectangle rec in PlayerTouchRectangleWithId[_id])
                {
                    if (rec.Position.Contains((int)x, (int)y))
                    {
                        Id.Add(rec.Id);
                    }
                }
            }
            return Id;
        }

        /// <summary>
        /// Uses the same barycentric test as CheckButtonTriangles, so edges count as inside and
        /// collinear corners never match.
        /// </summary>
        public static List<string> CheckIDTriangles(float x, float y)
        {

            List<string> Id = new List<string>();

            Vector3 point = new Vector3((int)x, (int)y, 0);

            foreach (string _id in PlayerTouchTriangleWithId.Keys)
            {
                foreach (IDAsTriangle tri in PlayerTouchTriangleWithId[_id])
                {
                    bool other_side = false;

                    Vector3 v0 = tri.PointB - tri.PointA;
                    Vector3 v1 = tri.PointC - tri.PointA;
                    Vector3 v2 = point - tri.PointA;

                    Vector3 p0 = Vector3.Cross(v1, v2);
                    Vector3 p1 = Vector3.Cross(v1, v0);

                    // verify that the current point lies on the same side of the AC segment as B
                    if (Vector3.Dot(p0, p1) < 0)
                    {
                        other_side = true;
                    }

                    Vector3 p2 = Vector3.Cross(v0, v2);
                    Vector3 p3 = Vector3.Cross(v0, v1);

                    // verify that the current point lies on the same side of the AB segment as C
                    if (Vector3.Dot(p2, p3) < 0)
                    {
                        other_side = true;
                    }

                    float denominator = p3.Length();
                    float u = p0.Length() / denominator;
                    float v = p2.Length() / denominator;

                    if (u <= 1 && v <= 1 && u + v <= 1 && !other_side)
                    {
                        Id.Add(tri.Id);
                    }
                }
            }
            return Id;
        }
        #endregion
    }

    /// <summary>
    /// Pairs one free rectangle with the button it reports.
    /// </summary>
    public class ButtonAsRectangle
    {
        public Rectangle Position;
        public GamePadButton Button;
        public ButtonAsRectangle(GamePadButton _button,Rectangle rectangle)
        {
            Position = rectangle;
            Button = _button;
        }
    }

    /// <summary>
    /// Pairs one triangle with the button it reports; only x and y take part in a meaningful hit
    /// test, since the touch point has z = 0.
    /// </summary>
    public class ButtonAsTriangle
    {
        public Vector3 PointA;
        public Vector3 PointB;
        public Vector3 PointC;
        public GamePadButton Button;

        public ButtonAsTriangle(GamePadButton _button, Vector3 _pointA, Vector3 _pointB, Vector3 _pointC)
        {
            PointA = _pointA;
            PointB = _pointB;
            PointC = _pointC;
            Button = _button;
        }
    }

    /// <summary>
    /// Pairs one free rectangle with the id it reports.
    /// </summary>
    public class IDAsRectangle
    {
        public Rectangle Position;
        public string Id;
        public IDAsRectangle(string _id, Rectangle rectangle)
        {
            Position = rectangle;
            Id = _id;
        }
    }

    /// <summary>
    /// Pairs one triangle with the id it reports.
    /// </summary>
    public class IDAsTriangle
    {
        public Vector3 PointA;
        public Vector3 PointB;
        public Vector3 PointC;
        public string Id;

        public IDAsTriangle(string _id, Vector3 _pointA, Vector3 _pointB, Vector3 _pointC)
        {
            PointA = _pointA;
            PointB = _pointB;
            PointC = _pointC;
            Id = _id;
        }
    }
}
