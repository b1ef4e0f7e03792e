/*
 * Tracks keyboard and mouse state across frames so callers can tell held, newly pressed and
 * released keys and buttons, and turns a left-button drag into a selection rectangle in world
 * coordinates. Update must run once per frame before any query: it moves the current keyboard and
 * mouse snapshots into the old slots, reads fresh ones, and orders the drag corners X,Y and X2,Y2
 * into selection. LeftMouseDown records those corners as a side effect. MouseWorldPosition is only
 * read here, so it has to be assigned from outside. WriteString builds typed text with the same
 * edge detection and leaves it in name.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;


namespace deadbuild
{
    class Input
    {
        /// <summary>
        /// Previous and current keyboard snapshots; every key query compares the two.
        /// </summary>
        KeyboardState oldKey = new KeyboardState();
        KeyboardState newKey = new KeyboardState();
        /// <summary>
        /// Current mouse snapshot, with oldmouse holding the one from the Update before.
        /// </summary>
        MouseState mouse = new MouseState();
        MouseState oldmouse = new MouseState();
        public Vector2 MousePosition; // position on screen
        public Vector2 MouseWorldPosition; // position in world
        /// <summary>
        /// Zoom-like factor from the cumulative wheel value, computed in Update.
        /// </summary>
        public float mousescroll;
        /// <summary>
        /// Starts at 1.0, which is what mousescroll reads when the wheel value is 0.
        /// </summary>
        public float oldmousescroll = 1.0f;
        public Rectangle selection; // selection box
        public Rectangle MouseRect; // mouse in world coords
        public Rectangle MouseRectScreen; // mouse in screen coords
        /// <summary>
        /// First drag corner (X,Y) and latest corner (X2,Y2) in world coordinates, in no particular
        /// order; Update sorts them into selection.
        /// </summary>
        public int X, Y, X2, Y2;
        /// <summary>
        /// True once the first corner of a drag is captured; while it stays true, only X2,Y2 move.
        /// </summary>
        public bool select = false;
        /// <summary>
        /// Holds the text produced by the last WriteString call.
        /// </summary>
        public string name;


        public void Update()
        {
            // The shift must come before the read; otherwise old and new would be the same state
            // and JustPressed and IsReleased could never be true.
            oldKey = newKey;
            newKey = Keyboard.GetState(); // get the newest state

            oldmouse = mouse;
            mouse = Mouse.GetState();

            MousePosition.X = mouse.X; // use mouse position
            MousePosition.Y = mouse.Y;

            // For example, a wheel value of 240 gives 0.24 + 1 = 1.24, and -120 gives 0.88.
            mousescroll = mouse.ScrollWheelValue * 0.001f + 1;

            // if first point X lesser than second X
            if (X < X2)
            {
                // Uses the smaller coordinate as origin so Width is never negative: X = 50, X2 =
                // 20 gives selection.X = 20, Width = 30. The corners are whatever LeftMouseDown
                // last stored when Update runs.
                selection.X = X;
                selection.Width = X2 - X;
            }
            else
            {
                selection.X = X2;
                selection.Width = X - X2;
            }

            // if first point Y is lesser than second Y
            if (Y < Y2)
            {
                // Same ordering for the vertical axis, so Height is never negative.
                selection.Y = Y;
                selection.Height = Y2 - Y;
            }
            else
            {
                selection.Y = Y2;
                selection.Height = Y - Y2;
            }

            // A 1x1 rectangle so the cursor can be tested with rectangle intersection; the int
            // cast truncates toward zero, so 12.9 becomes 12.
            MouseRect = new Rectangle((int)MouseWorldPosition.X, 
                (int)MouseWorldPosition.Y,
                1, 1); // mouse position in world coords

            MouseRectScreen = new Rectangle((int)MousePosition.X, 
                (int)MousePosition.Y,
                1, 1); // mouse position in screen coords
        }

        /// <summary>
        /// determine, if the key is held down
        /// </summary>
        public bool IsHeld(Keys keys)
        {
            // Needs the key down in both snapshots, so it is false on the first frame of a press,
            // when JustPressed is true.
            if (oldKey.IsKeyDown(keys) && newKey.IsKeyDown(keys))
                return true;
            else return false;
        }

        /// <summary>
        /// determine, if the key is pressed
        /// </summary>
        public bool JustPressed(Keys keys)
        {
            // True for exactly one Update after the key goes down.
            if (oldKey.IsKeyUp(keys) && newKey.IsKeyDown(keys))
                return true;
            else return false;
        }

        /// <summary>
        /// determine, if the key is released
        /// </summary>
        public bool IsReleased(Keys keys)
        {
            // True for exactly one Update after the key comes up.
            if (oldKey.IsKeyDown(keys) && newKey.IsKeyUp(keys))
                return true;
            else return false;
        }

        /// <summary>
        /// determines, if the right button is down
        /// </summary>
        public bool RightMouseDown()
        {
            // Level check: true on every frame the button stays down.
            if (mouse.RightButton == ButtonState.Pressed)
                return true;
            else return false;
        }

        /// <summary>
        /// determines, if the right button was pressed
        /// </summary>
        public bool RightMousePressed()
        {
            // Edge check: true only on the frame the button goes from up to down.
            if (mouse.RightButton == ButtonState.Pressed &&
                oldmouse.RightButton == ButtonState.Released)
            { return true; }
            else return false;
        }

        /// <summary>
        /// determines, if the right button was released
        /// </summary>
        public bool RightMouseReleased()
        {
            // Level check, not an edge: true on every frame the button is up, not just the frame
            // it was let go.
            if (mouse.RightButton == ButtonState.Released)
            { return true; }
            else return false;
        }

        /// <summary>
        /// determines, if the left button is down
        /// </summary>
        public bool LeftMouseDown()
        {
            if (mouse.LeftButton == ButtonState.Pressed)
            {
                // On the first call of a drag, anchor the start corner at the current world
                // position.
                if (select == false)
                {
                    X = (int)MouseWorldPosition.X;
                    Y = (int)MouseWorldPosition.Y;
                    select = true;
                }
                // The moving corner follows the cursor on each call while the button is down.
                X2 = (int)MouseWorldPosition.X;
                Y2 = (int)MouseWorldPosition.Y;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// determines, if the left button was pressed
        /// </summary>
        public bool LeftMousePressed()
        {
            if (mouse.LeftButton == ButtonState.Pressed &&
                oldmouse.LeftButton == ButtonState.Released)
            { return true; }
            else return false;
        }

        /// <summary>
        /// determines, if the left button was released
        /// </summary>
        public bool LeftMouseReleased()
        {
            // Level check like RightMouseReleased: true whenever the left button is up.
            if (mouse.LeftButton == ButtonState.Released)
            { return true; }
            else return false;
        }

        /// <summary>
        /// The string comes in by value and strings are immutable, so the caller's variable is
        /// untouched; the edited text is only available in name afterwards. Keys pressed in the
        /// same frame are appended in the order of these checks, not the order they were struck.
        /// </summary>
        public void WriteString(string jono)
        {
            // Only LeftShift selects upper case; right shift alone gives lower case.
            if (JustPressed(Keys.A) && IsHeld(Keys.LeftShift) == false) jono += "a";
            if (JustPressed(Keys.A) && IsHeld(Keys.LeftShift)) jono += "A";
            if (JustPressed(Keys.B) && IsHeld(Keys.LeftShift) == false) jono += "b";
            if (JustPressed(Keys.B) && IsHeld(Keys.LeftShift)) jono += "B";
            if (JustPressed(Keys.C) && IsHeld(Keys.LeftShift) == false) jono += "c";
            if (JustPressed(Keys.C) && IsHeld(Keys.LeftShift)) jono += "C";
            if (JustPressed(Keys.D) && IsHeld(Keys.LeftShift) == false) jono += "d";
            if (JustPressed(Keys.D) && IsHeld(Keys.LeftShift)) jono += "D";
            if (JustPressed(Keys.E) && IsHeld(Keys.LeftShift) == false) jono += "e";
            if (JustPressed(Keys.E) && IsHeld(Keys.LeftShift)) jono += "E";
            if (JustPressed(Keys.F) && IsHeld(Keys.LeftShift) == false) jono += "f";
            if (JustPressed(Keys.F) && IsHeld(Keys.LeftShift)) jono += "F";
            if (JustPressed(Keys.G) && IsHeld(Keys.LeftShift) == false) jono += "g";
            if (JustPressed(Keys.G) && IsHeld(Keys.LeftShift)) jono += "G";
            if (JustPressed(Keys.H) && IsHeld(Keys.LeftShift) == false) jono += "h";
            if (JustPressed(Keys.H) && IsHeld(Keys.LeftShift)) jono += "H";
            if (JustPressed(Keys.I) && IsHeld(Keys.LeftShift) == false) jono += "i";
            if (JustPressed(Keys.I) && IsHeld(Keys.LeftShift)) jono += "I";
            if (JustPressed(Keys.J) && IsHeld(Keys.LeftShift) == false) jono += "j";
            if (JustPressed(Keys.J) && IsHeld(Keys.LeftShift)) jono += "J";
            if (JustPressed(Keys.K) && IsHeld(Keys.LeftShift) == false) jono += "k";
            if (JustPressed(Keys.K) && IsHeld(Keys.LeftShift)) jono += "K";
            if (JustPressed(Keys.L) && IsHeld(Keys.LeftShift) == false) jono += "l";
            if (JustPressed(Keys.L) && IsHeld(Keys.LeftShift)) jono += "L";
            if (JustPressed(Keys.M) && IsHeld(Keys.LeftShift) == false) jono += "m";
            if (JustPressed(Keys.M) && IsHeld(Keys.LeftShift)) jono += "M";
            if (JustPressed(Keys.N) && IsHeld(Keys.LeftShift) == false) jono += "n";
            if (JustPressed(Keys.N) && IsHeld(Keys.LeftShift)) jono += "N";
            if (JustPressed(Keys.O) && IsHeld(Keys.LeftShift) == false) jono += "o";
            if (JustPressed(Keys.O) && IsHeld(Keys.LeftShift)) jono += "O";
            if (JustPressed(Keys.P) && IsHeld(Keys.LeftShift) == false) jono += "p";
            if (JustPressed(Keys.P) && IsHeld(Keys.LeftShift)) jono += "P";
            if (JustPressed(Keys.Q) && IsHeld(Keys.LeftShift) == false) jono += "q";
            if (JustPressed(Keys.Q) && IsHeld(Keys.LeftShift)) jono += "Q";
            if (JustPressed(Keys.R) && IsHeld(Keys.LeftShift) == false) jono += "r";
            if (JustPressed(Keys.R) && IsHeld(Keys.LeftShift)) jono += "R";
            if (JustPressed(Keys.S) && IsHeld(Keys.LeftShift) == false) jono += "s";
            if (JustPressed(Keys.S) && IsHeld(Keys.LeftShift)) jono += "S";
            if (JustPressed(Keys.T) && IsHeld(Keys.LeftShift) == false) jono += "t";
            if (JustPressed(Keys.T) && IsHeld(Keys.LeftShift)) jono += "T";
            if (JustPressed(Keys.U) && IsHeld(Keys.LeftShift) == false) jono += "u";
            if (JustPressed(Keys.U) && IsHeld(Keys.LeftShift)) jono += "U";
            if (JustPressed(Keys.V) && IsHeld(Keys.LeftShift) == false) jono += "v";
            if (JustPressed(Keys.V) && IsHeld(Keys.LeftShift)) jono += "V";
            if (JustPressed(Keys.W) && IsHeld(Keys.LeftShift) == false) jono += "w";
            if (JustPressed(Keys.W) && IsHeld(Keys.LeftShift)) jono += "W";
            if (JustPressed(Keys.X) && IsHeld(Keys.LeftShift) == false) jono += "x";
            if (JustPressed(Keys.X) && IsHeld(Keys.LeftShift)) jono += "X";
            if (JustPressed(Keys.Y) && IsHeld(Keys.LeftShift) == false) jono += "y";
            if (JustPressed(Keys.Y) && IsHeld(Keys.LeftShift)) jono += "Y";
            if (JustPressed(Keys.Z) && IsHeld(Keys.LeftShift) == false) jono += "z";
            if (JustPressed(Keys.Z) && IsHeld(Keys.LeftShift)) jono += "Z";
            // Digits ignore shift, so shift+1 still appends "1".
            if (JustPressed(Keys.D1)) jono += "1";
            if (JustPressed(Keys.D2)) jono += "2";
            if (JustPressed(Keys.D3)) jono += "3";
            if (JustPressed(Keys.D4)) jono += "4";
            if (JustPressed(Keys.D5)) jono += "5";
            if (JustPressed(Keys.D6)) jono += "6";
            if (JustPressed(Keys.D7)) jono += "7";
            if (JustPressed(Keys.D8)) jono += "8";
            if (JustPressed(Keys.D9)) jono += "9";
            if (JustPressed(Keys.D0)) jono += "0";
            if (JustPressed(Keys.Decimal)) jono += ".";
            if (JustPressed(Keys.Space)) jono += " ";
            // The length guard keeps Remove from being called with index -1 on an empty string,
            // which would throw. Backspace runs after the appends, so in one frame "ab" plus a new
            // "c" and Back gives "ab".
            if (jono.Length > 0)
                if (JustPressed(Keys.Back)) jono = jono.Remove(jono.Length - 1, 1);
            // Checked last, so Delete clears the text even if characters were added in the same
            // frame.
            if (JustPressed(Keys.Delete)) jono = "";

            // Stores the result where callers can read it and pass it back in on the next frame.
            name = jono;
        }

    }
}
