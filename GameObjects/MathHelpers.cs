using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace GameObjects
{
    /// <summary>
    /// This is class kinda breaks the object pattern....but it's handy!
    /// </summary>
    public static class MathHelpers
    {

        /// <summary>
        /// Get the cell number on a 2d grid beginning with 0
        /// will return the cell number based on the width of a grid
        /// 
        /// </summary>
        /// <param name="width"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static int GetCellNumberFromPoint(int width, int x, int y)
        {
            return MathHelpers.GetCellNumberFromPoint(width, new Point(x, y));
        }



        /// <summary>
        /// Get the cell number on a 2d grid beginning with 0
        /// will return the cell number based on the width of a grid
        /// 
        /// </summary>
        public static int GetCellNumberFromPoint(int width, Point pointPos)
        {
            // Row-major with no bounds check. Width 5 and point (2,3) give 17.
            return (pointPos.Y * width) + pointPos.X;
        }


        /// <summary>
        /// Get x,y from cell number
        /// </summary>
        /// <param name="width"></param>
        /// <param name="cellNumber"></param>
        /// <returns></returns>
        public static Point GetPointFromCellNumber(int width, int cellNumber)
        {
            // Repeated subtraction acts as division and remainder. Width 5 and cell 17 give (2,3).
            // Width must be positive, or a cell at or above it loops forever. A negative cell
            // comes back as x with y 0.
            int numToTakeFromCellNumber = cellNumber;
            int y = 0;
            while (numToTakeFromCellNumber >= width)
            {
                numToTakeFromCellNumber -= width;
                y += 1;
            }
            return new Point(numToTakeFromCellNumber, y);
        }

        /// <summary>
        /// Cone up with the cellnumber for a given point
        /// </summary>
        /// <param name="squareWidth"></param>
        /// <param name="squareHeight"></param>
        /// <param name="squaresAcross"></param>
        /// <param name="myX"></param>
        /// <param name="myY"></param>
        /// <returns></returns>
        public static int GetCellNumberFromPoint(int squareWidth, int squareHeight, int squaresAcross, int myX, int myY)
        {
            // Only x has an upper bound. A large y just makes the scan below walk more rows.
            if (myX >= (squareWidth * squaresAcross))
            {
                throw new IndexOutOfRangeException(
                    "REQUESTED: " + myX
                    + ", MAX WIDTH IS: " + (squareWidth * squaresAcross)
                    );
            }
            
            // The message reports x even when y is the negative value.
            if( (myY < 0) || (myX < 0) )
            {
                throw new IndexOutOfRangeException(
                   "REQUESTED: " + myX
                   + ", MAX WIDTH IS: " + (squareWidth * squaresAcross)
                   );
            }

            long cellNumber = 0;
            Rectangle square = new Rectangle(0, 0, squareWidth, squareHeight);
            // Scans squares left to right, row by row, counting cells until the point falls inside
            // one. With 10x10 squares, 3 across, point (25,12) is cell 5. Sizes must be positive
            // or the loop never ends.
            while (true)
            {
                if (square.Left >= (squareWidth * squaresAcross))
                {
                    square.X = 0;
                    square.Y += squareHeight;
                }
                if ((myX >= square.Left && myX < (square.Right))
                    && (myY >= square.Top && myY < (square.Bottom)))
                {
                    //THIS IS IT!!!
                    return (int)cellNumber;
                }
                square.X += squareWidth;
                cellNumber++;
            }
        } 
        
        /// <summary>
        /// This is basically the same as GetCellNumberFromPoint but in reverse.  Get the top left hand
        ///  corner of the square we're in.
        /// </summary>
        /// <param name="squareWidth"></param>
        /// <param name="squareHeight"></param>
        /// <param name="squaresAcross"></param>
        /// <param name="myX"></param>
        /// <param name="myY"></param>
        /// <returns></returns>
        public static Rectangle GetSquareFromPoint(int squareWidth, int squareHeight, int squaresAcross, int myX, int myY)
        {
            // Uses > rather than >=, so x equal to the full width is accepted and yields a square
            // one column past the grid. A negative x yields X = -squareWidth.
            if (myX > (squareWidth * squaresAcross))
            {
                throw new IndexOutOfRangeException(
                    "REQUESTED: " + myX
                    + ", MAX WIDTH IS: " + (squareWidth * squaresAcross)
                    );
            }
            
            Rectangle square = new Rectangle(0, 0, squareWidth, squareHeight);
            // Steps past the point, then backs off one square. Width 10 and x 25 give X 20.
            while (square.X <= myX) { square.X += squareWidth; }
            square.X -= squareWidth;
            while (square.Y <= myY) { square.Y += squareHeight; }
            square.Y -= squareHeight;
            return square;
        }



        /// <summary>
        /// Get the square in which a cell number resides
        /// </summary>
        /// <param name="squareWidth"></param>
        /// <param name="squareHeight"></param>
        /// <param name="squaresAcross"></param>
        /// <param name="cellNumber"></param>
        /// <returns></returns>
        public static Rectangle GetSquareFromCellNumber(int squareWidth, int squareHeight
            , int squaresAcross, int cellNumber)
        {
            // Walks cell by cell and wraps when the right edge passes the grid width. 10x10
            // squares, 3 across, cell 4 give (10,10). A cell of 0 or less gives the origin.
            long cn = 0;
            Rectangle square = new Rectangle(0, 0, squareWidth, squareHeight);
            while (cn < cellNumber)
            {
                cn += 1;
                square.X += squareWidth;
                if (square.Right > (squaresAcross * squareWidth))
                {
                    square.X = 0;
                    square.Y += squareHeight;
                }
            }
            return square;
        }

    }
}
