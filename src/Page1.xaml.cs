/*
 * Drives a 20-row by 12-column grid of named ellipses on a phone page as an LED display. It shows
 * a logo pattern, the leading digit of the current hour, or a pattern built from a date string.
 * Each picture is first built as a matrix of Ellipse references, where a non-null cell means "on".
 * It is then painted green or black onto the grid that getElipses looks up, and every getElipses
 * call also rewrites DateBlock.Text. The constructor draws the logo and starts a 30-second cycle
 * that shows the hour digit and brings the logo back 10 seconds later; two buttons redraw on
 * demand.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Microsoft.Phone.Controls;
using System.Windows.Threading;

namespace e_led_me
{
    public partial class Page1 : PhoneApplicationPage
    {
        // Constructor
        public Page1()
        {
            InitializeComponent();

            // The LED grid has to exist before setLogo can paint into it. This call also fills
            // DateBlock.Text for the first time.
            Ellipse[,] elipses = getElipses();

            // Drawn before the timers start, so the logo shows from page load until the first
            // 30-second tick.
            setLogo(elipses);

            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(500);
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();

            // Each tick shows the digit at once, and timer_Tick_2 restores the logo 10 seconds
            // later. The display alternates about 20 seconds of logo with 10 seconds of digit: the
            // digit appears at 30 s, the logo at 40 s, and the digit again at 60 s.
            DispatcherTimer timer2 = new DispatcherTimer();
            timer2.Interval = TimeSpan.FromMilliseconds(30000);
            timer2.Tick += new EventHandler(timer2_Tick);
            timer2.Start();
        }

        /// <summary>
        /// Maps each named ellipse LED{row}_{col} into a 0-based array, so LED1_1 lands at [0,0]
        /// and LED20_12 at [19,11]. The page must define all 240 names as Ellipse. Another element
        /// type makes the cast throw, and a missing name leaves a null cell that later Fill writes
        /// dereference. Each call repeats the 240 FindName lookups and rewrites DateBlock.Text with
        /// the current date.
        /// </summary>
        private Ellipse[,] getElipses()
        {
            // Columns 12 and 13 have no LED and stay null; the logo's source table names them.
            Ellipse[,] elipses = new Ellipse[20, 14];

            String objName;

            // The outer loop is the column and the inner loop is the row. The names count from 1
            // and the array from 0, hence the - 1 on both indices.
            for (Int16 col = 1; col <= 12; col++)
            {
                for (Int16 row = 1; row <= 20; row++)
                {
                    objName = "LED" + row.ToString() + "_" + col.ToString();

                    Object obj = this.FindName(objName);
                    elipses[row - 1, col - 1] = (Ellipse)obj;
                }
            }

            //Date
            DateTime now = DateTime.Now;
            // The parts go through Int16.ToString with no zero padding, so the text length varies.
            // A day of 1 and a month of 12 give "112" before the year part.
            Int16 day = (Int16)now.Day;
            Int16 month = (Int16)now.Month;
            Int16 year = (Int16)(now.Year - 2000);

            String _dateStr = day.ToString() + month.ToString() + year.ToString();
            // Written on every call rather than once, so DateBlock holds the date as of the latest
            // grid lookup; buttonKeyRight_Click reads it right after such a lookup.
            DateBlock.Text = _dateStr;

            return elipses;
        }

        private void timer_Tick(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the logo as a 20 by 12 on/off mask. It lists lit cells in a wider 20 by 48 source
        /// table, then folds pairs of source columns into the 12 display columns. setLogo only
        /// tests each cell for null, so which ellipse a cell references does not change the
        /// picture. A reference into grid column 12 or 13 is null, though, and so reads as off.
        /// </summary>
        private Ellipse[,] getLogoBitmap()
        {
            // Source table; every row and column not assigned below stays null and so stays off.
            Ellipse[,] _original = new Ellipse [20,48];
            // The 12-column mask handed to setLogo; any cell the fold below never writes stays
            // null.
            Ellipse[,] _result = new Ellipse[20, 12];

            // Used only as a source of non-null references, at the cost of another 240 lookups and
            // a DateBlock.Text rewrite.
            Ellipse[,] elipses = getElipses();

            _original[0, 0] = elipses[5,5];
            _original[0, 1] = elipses[6, 5];
            _original[0, 2] = elipses[6, 6];
            _original[0, 3] = elipses[5, 6];

            _original[0, 4] = elipses[8, 5];
            _original[0, 5] = elipses[9, 5];
            _original[0, 6] = elipses[9, 6];
            _original[0, 7] = elipses[8, 6];

            _original[0, 8] = elipses[11, 5];
            _original[0, 9] = elipses[12, 5];
            _original[0, 10] = elipses[12, 6];
            _original[0, 11] = elipses[11, 6];

            _original[1, 0] = elipses[4, 6];
            _original[1, 1] = elipses[5, 6];
            _original[1, 2] = elipses[5, 7];
            _original[1, 3] = elipses[4, 7];

            _original[1, 4] = elipses[6, 6];
            _original[1, 5] = elipses[7, 6];
            _original[1, 6] = elipses[7, 7];
            _original[1, 7] = elipses[6, 7];

            _original[1, 8] = elipses[9, 6];
            _original[1, 9] = elipses[10, 6];
            _original[1, 10] = elipses[10, 7];
            _original[1, 11] = elipses[9, 7];

            _original[1, 12] = elipses[4, 9];
            _original[1, 13] = elipses[5, 9];
            _original[1, 14] = elipses[5, 11];
            _original[1, 15] = elipses[4, 11];

            _original[1, 16] = elipses[6, 9];
            _original[1, 17] = elipses[7, 9];
            _original[1, 18] = elipses[7, 11];
            _original[1, 19] = elipses[6, 11];

            _original[1, 20] = elipses[9, 9];
            _original[1, 21] = elipses[10, 9];
            _original[1, 22] = elipses[10, 11];
            _original[1, 23] = elipses[9, 11];

            _original[1, 24] = elipses[11, 9];
            _original[1, 25] = elipses[12, 9];
            _original[1, 26] = elipses[12, 11];
            _original[1, 27] = elipses[11, 11];

            _original[1, 28] = elipses[2, 12];
            _original[1, 29] = elipses[3, 12];
            _original[1, 30] = elipses[3, 13];
            _original[1, 31] = elipses[2, 13];

            _original[1, 32] = elipses[4, 12];
            _original[1, 33] = elipses[5, 12];
            _original[1, 34] = elipses[5, 13];
            _original[1, 35] = elipses[4, 13];

            _original[1, 36] = elipses[6, 12];
            _original[1, 37] = elipses[7, 12];
            _original[1, 38] = elipses[7, 13];
            _original[1, 39] = elipses[6, 13];

            _original[1, 40] = elipses[8, 12];
            _original[1, 41] = elipses[9, 12];
            _original[1, 42] = elipses[9, 13];
            _original[1, 43] = elipses[8, 13];

            _original[1, 44] = elipses[10, 12];
            _original[1, 45] = elipses[11, 12];
            _original[1, 46] = elipses[11, 13];
            _original[1, 47] = elipses[10, 13];

            _original[2, 0] = elipses[0, 5];
            _original[2, 1] = elipses[1, 5];
            _original[2, 2] = elipses[1, 6];
            _original[2, 3] = elipses[0, 6];

            _original[2, 4] = elipses[2, 5];
            _original[2, 5] = elipses[3, 5];
            _original[2, 6] = elipses[3, 6];
            _original[2, 7] = elipses[2, 6];

            _original[2, 8] = elipses[4, 5];
            _original[2, 9] = elipses[5, 5];
            _original[2, 10] = elipses[5, 6];
            _original[2, 11] = elipses[4, 6];

            _original[2, 12] = elipses[6, 5];
            _original[2, 13] = elipses[7, 5];
            _original[2, 14] = elipses[7, 6];
            _original[2, 15] = elipses[6, 6];

            _original[2, 16] = elipses[8, 5];
            _original[2, 17] = elipses[9, 5];
            _original[2, 18] = elipses[9, 6];
            _original[2, 19] = elipses[8, 6];

            _original[2, 20] = elipses[10, 5];
            _original[2, 21] = elipses[11, 5];
            _original[2, 22] = elipses[11, 6];
            _original[2, 23] = elipses[10, 6];

            _original[2, 24] = elipses[12, 5];
            _original[2, 25] = elipses[13, 5];
            _original[2, 26] = elipses[13, 6];
            _original[2, 27] = elipses[12, 6];

            // Source rows 3 and 15 are filled with identical entries, so those two rows of the
            // logo match.
            _original[3, 0] = elipses[0, 0];
            _original[3, 1] = elipses[1, 0];
            _original[3, 2] = elipses[1, 1];
            _original[3, 3] = elipses[0, 1];

            _original[3, 4] = elipses[2, 0];
            _original[3, 5] = elipses[3, 0];
            _original[3, 6] = elipses[3, 1];
            _original[3, 7] = elipses[2, 1];

            _original[3, 8] = elipses[4, 0];
            _original[3, 9] = elipses[5, 0];
            _original[3, 10] = elipses[5, 1];
            _original[3, 11] = elipses[4, 1];

            _original[3, 12] = elipses[6, 0];
            _original[3, 13] = elipses[7, 0];
            _original[3, 14] = elipses[7, 1];
            _original[3, 15] = elipses[6, 1];

            _original[3, 16] = elipses[8, 0];
            _original[3, 17] = elipses[9, 0];
            _original[3, 18] = elipses[9, 1];
            _original[3, 19] = elipses[8, 1];

            _original[3, 20] = elipses[10, 0];
            _original[3, 21] = elipses[11, 0];
            _original[3, 22] = elipses[11, 1];
            _original[3, 23] = elipses[10, 1];

            _original[3, 24] = elipses[12, 0];
            _original[3, 25] = elipses[13, 0];
            _original[3, 26] = elipses[13, 1];
            _original[3, 27] = elipses[12, 1];

            // Source cell [4,0] is never assigned, so that position stays off.
            _original[4, 1] = elipses[1, 3];
            _original[4, 2] = elipses[2, 3];
            _original[4, 3] = elipses[3, 3];
            _original[4, 4] = elipses[4, 3];
            _original[4, 5] = elipses[5, 3];
            _original[4, 6] = elipses[6, 3];
            _original[4, 7] = elipses[7, 3];
            _original[4, 8] = elipses[8, 3];
            _original[4, 9] = elipses[9, 3];
            _original[4, 10] = elipses[10, 3];

            _original[7, 0] = elipses[0, 11];
            _original[7, 1] = elipses[1, 11];
            _original[7, 2] = elipses[1, 12];
            _original[7, 3] = elipses[0, 12];

            _original[9, 0] = elipses[2, 2];
            _original[9, 1] = elipses[3, 2];
            _original[9, 2] = elipses[3, 3];
            _original[9, 3] = elipses[2, 3];

            _original[9, 4] = elipses[4, 4];
            _original[9, 5] = elipses[5, 4];
            _original[9, 6] = elipses[5, 5];
            _original[9, 7] = elipses[4, 5];

            _original[9, 8] = elipses[10, 10];
            _original[9, 9] = elipses[11, 10];
            _original[9, 10] = elipses[11, 11];
            _original[9, 11] = elipses[10, 11];

            _original[11, 0] = elipses[4, 2];
            _original[11, 1] = elipses[5, 2];
            _original[11, 2] = elipses[5, 3];
            _original[11, 3] = elipses[4, 3];

            _original[11, 4] = elipses[0, 9];
            _original[11, 5] = elipses[1, 9];
            _original[11, 6] = elipses[1, 10];
            _original[11, 7] = elipses[0, 10];

            _original[11, 8] = elipses[10, 10];
            _original[11, 9] = elipses[11, 10];
            _original[11, 10] = elipses[11, 11];
            _original[11, 11] = elipses[10, 11];

            _original[15, 0] = elipses[0, 0];
            _original[15, 1] = elipses[1, 0];
            _original[15, 2] = elipses[1, 1];
            _original[15, 3] = elipses[0, 1];

            _original[15, 4] = elipses[2, 0];
            _original[15, 5] = elipses[3, 0];
            _original[15, 6] = elipses[3, 1];
            _original[15, 7] = elipses[2, 1];

            _original[15, 8] = elipses[4, 0];
            _original[15, 9] = elipses[5, 0];
            _original[15, 10] = elipses[5, 1];
            _original[15, 11] = elipses[4, 1];

            _original[15, 12] = elipses[6, 0];
            _original[15, 13] = elipses[7, 0];
            _original[15, 14] = elipses[7, 1];
            _original[15, 15] = elipses[6, 1];

            _original[15, 16] = elipses[8, 0];
            _original[15, 17] = elipses[9, 0];
            _original[15, 18] = elipses[9, 1];
            _original[15, 19] = elipses[8, 1];

            _original[15, 20] = elipses[10, 0];
            _original[15, 21] = elipses[11, 0];
            _original[15, 22] = elipses[11, 1];
            _original[15, 23] = elipses[10, 1];

            _original[15, 24] = elipses[12, 0];
            _original[15, 25] = elipses[13, 0];
            _original[15, 26] = elipses[13, 1];
            _original[15, 27] = elipses[12, 1];

            // col advances by two per pass (the loop increment plus the col++ at the end) and
            // takes 0, 2, 4, 6, 8, 10. Each pass copies source columns 2*col and 2*col+1 into
            // display columns col and col+1; for col 4 that is source columns 8 and 9. row
            // likewise takes only 0, 2, ..., 18, so odd display rows get nothing here.
            for (Int16 col = 0; col < 12; col++)
            {
                bool flagInvert = (col % 2 == 1);

                for (Int16 row = 0; row < 20; row++)
                {
                    if (flagInvert)
                    {
                        _result[row, col] = _original[row, col*2 + 1];
                        _result[row, col + 1] = _original[row, col * 2];
                    }
                    else
                    {
                        _result[row, col] = _original[row, col * 2];
                        _result[row, col+1] = _original[row, col * 2 + 1];
                    }

                    // Together with the loop increment this steps row by two, skipping every odd
                    // row.
                    row++;
                }

                // Together with the loop increment this steps col by two, so one pass fills
                // columns col and col+1.
                col++;
            }

            // Runs after the paired copy and on all 20 rows, odd ones included. Columns 10 and 11
            // therefore end up from source columns 21 and 25, replacing what the col 10 pass
            // copied from source columns 20 and 21.
            for (Int16 row = 0; row < 20; row++)
            {
                _result[row, 10] = _original[row, 21];
                _result[row, 11] = _original[row, 25];
            }

            // For row 0, whose source cells 0 through 11 are set, display columns 0 to 5 are lit.
            // Columns 6 to 9 stay off because source columns 12, 13, 16 and 17 are empty, and
            // columns 10 and 11 stay off because source columns 21 and 25 are empty.
            return _result;
        }

        /// <summary>
        /// Clears the grid, then gives each of the 240 cells a new brush: green where the logo mask
        /// holds a reference, black where it is null. After this call every LED has a solid brush,
        /// whatever earlier drawing left behind.
        /// </summary>
        private void setLogo(Ellipse[,] ledsMatrix)
        {
            // turnLEDsOff sets Fill to null; the loop below then gives every cell a brush, so the
            // cleared state never stays visible here.
            turnLEDsOff(ledsMatrix);
            Ellipse[,] matrix = getLogoBitmap();

            for (Int16 col = 0; col < 12; col++)
            {
                bool flagInvert = (col % 2 == 1);

                for (Int16 row = 0; row < 20; row++)
                {
                    // A separate SolidColorBrush object for each ellipse.
                    var brush = new SolidColorBrush ();
                    brush.Color = (matrix[row, col] != null) ? Colors.Green : Colors.Black;

                    ledsMatrix[row, col].Fill = brush;
                }
            }
        }

        /// <summary>
        /// Shows the first character of the number as a 10 by 6 glyph in display rows 7 to 16. Only
        /// that band, columns 0 to 6, is repainted. The rest keeps what turnLEDsOff left: a null
        /// Fill on even rows and in columns 10 and 11, and the previous brush on odd rows in
        /// columns 0 to 9.
        /// </summary>
        private void setDigit(Ellipse[,] ledsMatrix, Int16 digit)
        {
            turnLEDsOff(ledsMatrix);

            Ellipse[,] matrix = getDigit(digit);

            // Each pass paints glyph column col into display columns col and col+1, and the next
            // pass overwrites col+1. Display column c therefore ends with glyph column c for c
            // from 0 to 5, and display column 6 repeats glyph column 5.
            for (Int16 col = 0; col < 6; col++)
            {
                bool flagInvert = (col % 2 == 1);

                // row+7 moves glyph row 0 to display row 7 and glyph row 9 to display row 16.
                // getDigit never sets glyph row 9, so display row 16 is always painted black.
                for (Int16 row = 0; row < 10; row++)
                {
                    var brush = new SolidColorBrush();
                    brush.Color = (matrix[row, col] != null) ? Colors.Green : Colors.Black;

                    if (flagInvert)
                    {
                        ledsMatrix[row+7, col].Fill = brush;
                        ledsMatrix[row+7, col+1].Fill = brush;
                    }
                    else
                    {
                        ledsMatrix[row+7, col].Fill = brush;
                        ledsMatrix[row+7, col+1].Fill = brush;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only the leading character of the decimal text. Hour 23 gives "23" and so the
        /// glyph for '2'; hours 0 to 9 show their single digit.
        /// </summary>
        private Ellipse[,] getDigit(Int16 digit)
        {
            char[] numberC = digit.ToString().ToCharArray();
            return getDigit(numberC[0]);
        }

        /// <summary>
        /// Returns a 10 by 6 mask for one character: assigned cells are on and the rest stay null.
        /// Characters other than '0' to '9' reach the default case and give an all-off mask. Every
        /// reference comes from grid rows 15 to 19 and 0 to 3 and columns 4 to 9, all inside the
        /// filled 20 by 12 area. Each assigned cell is therefore non-null as long as the page
        /// defines every LED name.
        /// </summary>
        private Ellipse[,] getDigit(char letter)
        {
            Ellipse[,] matrix = new Ellipse[10, 6];
            // Needed only for non-null references; it also rewrites DateBlock.Text.
            Ellipse[,] elipses = getElipses();

            // Mask row r reads grid row 15 + r for r from 0 to 4 and grid row r - 5 for r from 5
            // to 8; mask column c reads grid column c + 4. For example, matrix[5,0] reads
            // elipses[0,4]. Callers only test whether a cell is set.
            switch (letter)
            {
                case '0':

                    matrix[0, 2] = elipses[15, 6];
                    matrix[0, 3] = elipses[15, 7];
                    matrix[1, 1] = elipses[16, 5];
                    matrix[1, 2] = elipses[16, 6];
                    matrix[1, 3] = elipses[16, 7];
                    matrix[1, 4] = elipses[16, 8];
                    matrix[2, 0] = elipses[17, 4];
                    matrix[2, 1] = elipses[17, 5];
                    matrix[2, 4] = elipses[17, 8];
                    matrix[2, 5] = elipses[17, 9];
                    matrix[3, 0] = elipses[18, 4];
                    matrix[3, 1] = elipses[18, 5];
                    matrix[3, 4] = elipses[18, 8];
                    matrix[3, 5] = elipses[18, 9];
                    matrix[4, 0] = elipses[19, 4];
                    matrix[4, 1] = elipses[19, 5];
                    matrix[4, 4] = elipses[19, 8];
                    matrix[4, 5] = elipses[19, 9];
                    matrix[5, 0] = elipses[0, 4];
                    matrix[5, 1] = elipses[0, 5];
                    matrix[5, 4] = elipses[0, 8];
                    matrix[5, 5] = elipses[0, 9];
                    matrix[6, 0] = elipses[1, 4];
                    matrix[6, 1] = elipses[1, 5];
                    matrix[6, 4] = elipses[1, 8];
                    matrix[6, 5] = elipses[1, 9];
                    matrix[7, 1] = elipses[2, 5];
                    matrix[7, 2] = elipses[2, 6];
                    matrix[7, 3] = elipses[2, 7];
                    matrix[7, 4] = elipses[2, 8];
                    matrix[8, 2] = elipses[3, 6];
                    matrix[8, 3] = elipses[3, 7];
                    break;
                case '1':

                    matrix[0, 2] = elipses[15, 6];
                    matrix[1, 1] = elipses[16, 5];
                    matrix[1, 2] = elipses[16, 6];
                    matrix[2, 2] = elipses[17, 6];
                    matrix[3, 2] = elipses[18, 6];
                    matrix[4, 2] = elipses[19, 6];
                    matrix[5, 2] = elipses[0, 6];
                    matrix[6, 2] = elipses[1, 6];
                    matrix[7, 2] = elipses[2, 6];
                    matrix[8, 1] = elipses[3, 5];
                    matrix[8, 2] = elipses[3, 6];
                    matrix[8, 3] = elipses[3, 7];
                    matrix[8, 4] = elipses[3, 8];
                    matrix[8, 5] = elipses[3, 9];

                    break;
                case '2':

                    matrix[0, 2] = elipses[15, 6];
                    matrix[0, 3] = elipses[15, 7];
                    matrix[1, 1] = elipses[16, 5];
                    matrix[1, 4] = elipses[16, 8];
                    matrix[1, 5] = elipses[16, 9];
                    matrix[2, 0] = elipses[17, 4];
                    matrix[2, 5] = elipses[17, 9];
                    matrix[3, 4] = elipses[18, 8];
                    matrix[3, 5] = elipses[18, 9];
                    matrix[4, 3] = elipses[19, 7];
                    matrix[4, 4] = elipses[19, 8];
                    matrix[5, 2] = elipses[0, 6];
                    matrix[5, 3] = elipses[0, 7];
                    matrix[6, 1] = elipses[1, 5];
                    matrix[6, 2] = elipses[1, 6];
                    matrix[7, 0] = elipses[2, 4];
                    matrix[7, 1] = elipses[2, 5];
                    matrix[8, 0] = elipses[3, 4];
                    matrix[8, 1] = elipses[3, 5];
                    matrix[8, 2] = elipses[3, 6];
                    matrix[8, 3] = elipses[3, 7];
                    matrix[8, 4] = elipses[3, 8];
                    matrix[8, 5] = elipses[3, 9];

                    break;
                case '3':

                    matrix[0, 2] = elipses[15, 6];
                    matrix[0, 3] = elipses[15, 7];
                    matrix[1, 1] = elipses[16, 5];
                    matrix[1, 4] = elipses[16, 8];
                    matrix[1, 5] = elipses[16, 9];
                    matrix[2, 0] = elipses[17, 4];
                    matrix[2, 5] = elipses[17, 9];
                    matrix[3, 4] = elipses[18, 8];
                    matrix[3, 5] = elipses[18, 9];
                    matrix[4, 0] = elipses[19, 4];
                    matrix[4, 1] = elipses[19, 5];
                    matrix[4, 2] = elipses[19, 6];
                    matrix[4, 3] = elipses[19, 7];
                    matrix[5, 4] = elipses[0, 8];
                    matrix[5, 5] = elipses[0, 9];
                    matrix[6, 0] = elipses[1, 4];
                    matrix[6, 5] = elipses[1, 9];
                    matrix[7, 1] = elipses[2, 5];
                    matrix[7, 4] = elipses[2, 8];
                    matrix[7, 5] = elipses[2, 9];
                    matrix[8, 2] = elipses[3, 6];
                    matrix[8, 3] = elipses[3, 7];

                    break;
                case '4':

                    matrix[0, 4] = elipses[15, 8];
                    matrix[1, 3] = elipses[16, 7];
                    matrix[1, 4] = elipses[16, 8];
                    matrix[2, 2] = elipses[17, 6];
                    matrix[2, 4] = elipses[17, 8];
                    matrix[3, 1] = elipses[18, 5];
                    matrix[3, 4] = elipses[18, 8];
                    matrix[4, 0] = elipses[19, 4];
                    matrix[4, 1] = elipses[19, 5];
                    matrix[4, 2] = elipses[19, 6];
                    matrix[4, 3] = elipses[19, 7];
                    matrix[4, 4] = elipses[19, 8];
                    matrix[4, 5] = elipses[19, 9];
                    matrix[5, 4] = elipses[0, 8];
                    matrix[6, 4] = elipses[1, 8];
                    matrix[7, 4] = elipses[2, 8];
                    matrix[8, 4] = elipses[3, 8];

                    break;
                case '5':

                    matrix[0, 0] = elipses[15, 4];
                    matrix[0, 1] = elipses[15, 5];
                    matrix[0, 2] = elipses[15, 6];
                    matrix[0, 3] = elipses[15, 7];
                    matrix[0, 4] = elipses[15, 8];
                    matrix[0, 5] = elipses[15, 9];
                    matrix[1, 0] = elipses[16, 4];
                    matrix[2, 0] = elipses[17, 4];
                    matrix[3, 0] = elipses[18, 4];
                    matrix[4, 0] = elipses[19, 4];
                    matrix[4, 1] = elipses[19, 5];
                    matrix[4, 2] = elipses[19, 6];
                    matrix[4, 3] = elipses[19, 7];
                    matrix[4, 4] = elipses[19, 8];
                    matrix[4, 5] = elipses[19, 9];
                    matrix[5, 4] = elipses[0, 8];
                    matrix[5, 5] = elipses[0, 9];
                    matrix[6, 0] = elipses[1, 4];
                    matrix[6, 5] = elipses[1, 9];
                    matrix[7, 1] = elipses[2, 5];
                    matrix[7, 4] = elipses[2, 8];
                    matrix[7, 5] = elipses[2, 9];
                    matrix[8, 2] = elipses[3, 6];
                    matrix[8, 3] = elipses[3, 7];

                    break;
                case '6':

                    matrix[0, 2] = elipses[15, 6];
                    matrix[0, 3] = elipses[15, 7];
                    matrix[1, 1] = elipses[16, 5];
                    matrix[1, 4] = elipses[16, 8];
                    matrix[1, 5] = elipses[16, 9];
                    matrix[2, 0] = elipses[17, 4];
                    matrix[3, 0] = elipses[18, 4];
                    matrix[4, 0] = elipses[19, 4];
                    matrix[4, 1] = elipses[19, 5];
                    matrix[4, 2] = elipses[19, 6];
                    matrix[4, 3] = elipses[19, 7];
                    matrix[4, 4] = elipses[19, 8];
                    matrix[4, 5] = elipses[19, 9];
                    matrix[5, 0] = elipses[0, 4];
                    matrix[5, 1] = elipses[0, 5];
                    matrix[5, 4] = elipses[0, 8];
                    matrix[5, 5] = elipses[0, 9];
                    matrix[6, 0] = elipses[1, 4];
                    matrix[6, 1] = elipses[1, 5];
                    matrix[6, 4] = elipses[1, 8];
                    matrix[6, 5] = elipses[1, 9];
                    matrix[7, 1] = elipses[2, 5];
                    matrix[7, 4] = elipses[2, 8];
                    matrix[7, 5] = elipses[2, 9];
                    matrix[8, 2] = elipses[3, 6];
                    matrix[8, 3] = elipses[3, 7];

                    break;
                case '7':

                    matrix[1, 0] = elipses[16, 4];
                    matrix[1, 1] = elipses[16, 5];
                    matrix[1, 2] = elipses[16, 6];
                    matrix[1, 3] = elipses[16, 7];
                    matrix[1, 4] = elipses[16, 8];
                    matrix[1, 5] = elipses[16, 9];
                    matrix[2, 4] = elipses[17, 8];
                    matrix[2, 5] = elipses[17, 9];
                    matrix[3, 4] = elipses[18, 8];
                    matrix[3, 5] = elipses[18, 9];
                    matrix[4, 5] = elipses[19, 9];
                    matrix[5, 4] = elipses[0, 8];
                    matrix[5, 5] = elipses[0, 9];
                    matrix[6, 4] = elipses[1, 8];
                    matrix[6, 5] = elipses[1, 9];
                    matrix[7, 4] = elipses[2, 8];
                    matrix[7, 5] = elipses[2, 9];
                    matrix[8, 4] = elipses[3, 8];
                    matrix[8, 5] = elipses[3, 9];

                    break;

                case '8':

                    matrix[0, 2] = elipses[15, 6];
                    matrix[0, 3] = elipses[15, 7];
                    matrix[1, 1] = elipses[16, 5];
                    matrix[1, 4] = elipses[16, 8];
                    matrix[2, 0] = elipses[17, 4];
                    matrix[2, 5] = elipses[17, 9];
                    matrix[3, 0] = elipses[18, 4];
                    matrix[3, 5] = elipses[18, 9];
                    matrix[4, 1] = elipses[19, 5];
                    matrix[4, 4] = elipses[19, 8];
                    matrix[5, 1] = elipses[0, 5];
                    matrix[5, 4] = elipses[0, 8];
                    matrix[6, 0] = elipses[1, 4];
                    matrix[6, 5] = elipses[1, 9];
                    matrix[7, 0] = elipses[2, 4];
                    matrix[7, 5] = elipses[2, 9];
                    matrix[8, 2] = elipses[3, 6];
                    matrix[8, 3] = elipses[3, 7];

                    break;

                case '9':

                    matrix[0, 2] = elipses[15, 6];
                    matrix[0, 3] = elipses[15, 7];

                    matrix[1, 1] = elipses[16, 5];
                    matrix[1, 4] = elipses[16, 8];
                    matrix[2, 0] = elipses[17, 4];
                    matrix[2, 5] = elipses[17, 9];
                    matrix[3, 0] = elipses[18, 4];
                    matrix[3, 5] = elipses[18, 9];
                    matrix[4, 0] = elipses[19, 4];
                    matrix[4, 1] = elipses[19, 5];
                    matrix[4, 2] = elipses[19, 6];
                    matrix[4, 3] = elipses[19, 7];
                    matrix[4, 4] = elipses[19, 8];
                    matrix[4, 5] = elipses[19, 9];
                    matrix[5, 4] = elipses[0, 8];
                    matrix[5, 5] = elipses[0, 9];
                    matrix[6, 0] = elipses[1, 4];
                    matrix[6, 5] = elipses[1, 9];
                    matrix[7, 0] = elipses[2, 4];
                    matrix[7, 5] = elipses[2, 9];
                    matrix[8, 2] = elipses[3, 6];
                    matrix[8, 3] = elipses[3, 7];

                    break;

                // Any other character, such as a minus sign or a space, returns the empty mask.
                default:

                    break;
            }

            return matrix;
        }

        /// <summary>
        /// Sets Fill to null, which leaves an ellipse with no brush rather than a black one. The
        /// paired loop steps col through 0, 2, ..., 10 and row through 0, 2, ..., 18, clearing
        /// columns col and col+1 on even rows. The second loop then clears columns 10 and 11 on all
        /// 20 rows, so odd rows in columns 0 to 9 are left as they were.
        /// </summary>
        private void turnLEDsOff(Ellipse[,] ledsMatrix)
        {
            for (Int16 col = 0; col < 12; col++)
            {
                bool flagInvert = (col % 2 == 1);

                for (Int16 row = 0; row < 20; row++)
                {
                    ledsMatrix[row, col].Fill = null;
                    ledsMatrix[row, col + 1].Fill = null;

                    row++;
                }

                col++;
            }

            for (Int16 row = 0; row < 20; row++)
            {
                ledsMatrix[row, 10].Fill = null;
                ledsMatrix[row, 11].Fill = null;
            }
        }

        /// <summary>
        /// Runs every 30 seconds from the constructor's timer. It shows the hour's leading digit at
        /// once. It then creates a new 10-second timer whose first tick stops it and redraws the
        /// logo, so each digit display gets its own one-shot restore.
        /// </summary>
        private void timer2_Tick(Object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            Int16 hour = (Int16)now.Hour;
            Int16 min = (Int16)now.Minute;

            Ellipse[,] elipses = getElipses();

            setDigit(elipses, hour);

            // timer_Tick_2 stops this timer on its first tick. Without that Stop it would keep
            // redrawing the logo every 10 seconds, and each 30-second tick would add another such
            // timer.
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(10000);
            timer.Tick += new EventHandler(timer_Tick_2);
            timer.Start();
        }

        private void timer_Tick_2(Object sender, EventArgs e)
        {
            // sender is the DispatcherTimer that raised the tick; stopping it makes the timer fire
            // once. as yields null for a sender of another type, and the check skips the Stop in
            // that case.
            DispatcherTimer timer = sender as DispatcherTimer;
            if (timer != null)
                timer.Stop();

            DateTime now = DateTime.Now;
            Int16 hour = (Int16)now.Hour;
            Int16 min = (Int16)now.Minute;

            Ellipse[,] elipses = getElipses();
            // setLogo clears and repaints all 240 cells, so nothing from the digit drawing
            // remains.
            setLogo(elipses);
        }

        /// <summary>
        /// Draws the same hour digit as timer2_Tick but schedules no restore. The logo returns only
        /// when a later timer2_Tick cycle's restore timer fires.
        /// </summary>
        private void buttonKeyLeft_Click(object sender, RoutedEventArgs e)
        {
            DateTime now = DateTime.Now;
            Int16 hour = (Int16)now.Hour;
            Int16 min = (Int16)now.Minute;

            Ellipse[,] elipses = getElipses();
            setDigit(elipses, hour);
        }

        /// <summary>
        /// Draws a pattern from DateBlock.Text. Each character's glyph goes into a 20 by 48 work
        /// table through addInColler. The table is folded to 12 columns with the same pairing as
        /// getLogoBitmap, and all 240 cells are painted green or black.
        /// </summary>
        private void buttonKeyRight_Click(object sender, RoutedEventArgs e)
        {
            DateTime now = DateTime.Now;
            Int16 hour = (Int16)now.Hour;
            Int16 min = (Int16)now.Minute;

            Ellipse[,] elipses = getElipses();

            turnLEDsOff(elipses);

            // Read right after getElipses rewrote it, so it holds the current date string.
            String _text = DateBlock.Text;

            char[] chars = _text.ToCharArray();

            Ellipse[,] _original = new Ellipse[20, 48];
            Ellipse[,] _result = new Ellipse[20, 12];

            // Each getDigit call here calls getElipses again and rewrites DateBlock.Text. That
            // does not change chars, which was copied out above.
            for (Int16 index = 0; index < chars.Length; index++)
            {
                // addInColler starts index 0 at column 8, since 8 * (0 + 1) = 8. For index 1 and
                // up the start is 16 or more, which fails its below-12 check, so only the first
                // character's glyph is stored: its columns 0 to 2 at table columns 8 to 10, rows 0
                // to 9.
                _original = addInColler(_original, getDigit(chars[index]), index, 1);
            }

            // This copies the reference, not the array. _result and _original are the same 20 by
            // 48 array, so the writes below are seen by later reads in the same loops.
            _result = _original;

            // Works in place, so order matters. The col 2 pass reads columns 4 and 5 while they
            // are still empty. The col 4 pass moves columns 8 and 9 (glyph columns 0 and 1) into 4
            // and 5 on even rows. The col 8 pass then overwrites 8 and 9 on even rows from the
            // empty columns 16 and 17.
            for (Int16 col = 0; col < 12; col++)
            {
                bool flagInvert = (col % 2 == 1);

                for (Int16 row = 0; row < 20; row++)
                {
                    if (flagInvert)
                    {
                        _result[row, col] = _original[row, col * 2 + 1];
                        _result[row, col + 1] = _original[row, col * 2];
                    }
                    else
                    {
                        _result[row, col] = _original[row, col * 2];
                        _result[row, col + 1] = _original[row, col * 2 + 1];
                    }

                    row++;
                }

                col++;
            }

            // The col 10 pass already replaced column 10 (glyph column 2) from the empty column
            // 20. This loop then sets columns 10 and 11 on every row from columns 21 and 25, which
            // are empty here, so both end off.
            for (Int16 row = 0; row < 20; row++)
            {
                _result[row, 10] = _original[row, 21];
                _result[row, 11] = _original[row, 25];
            }

            // After the steps above, lit cells can only be in two places. On even rows 0 to 8 they
            // are in display columns 4 and 5; on odd rows 1 to 9 they are in columns 8 and 9. Both
            // come from glyph columns 0 and 1 of the date's first character.
            for (Int16 col = 0; col < 12; col++)
            {
                bool flagInvert = (col % 2 == 1);

                for (Int16 row = 0; row < 20; row++)
                {
                    var brush = new SolidColorBrush();
                    brush.Color = (_result[row, col] != null) ? Colors.Green : Colors.Black;

                    elipses[row, col].Fill = brush;
                }
            }
        }

        /// <summary>
        /// Copies a glyph mask into the wide work table, starting at column 8 * (position +
        /// newWidth), and returns the same table it was given. The copy happens only when that
        /// start is below 12 and below the table's width of 960 / 20 = 48. With newWidth 1 only
        /// position 0, with start 8, writes anything. All rows of the glyph are copied: 10 for a
        /// digit mask.
        /// </summary>
        private Ellipse[,] addInColler(Ellipse[,] originalMatrix, Ellipse[,] newMatrix, Int16 position, Int16 newWidth)
        {
            int totalWidth = 8 * (position + newWidth);

            // Length / 20 gives the column count only for a 20-row array. For a 10 by 6 digit mask
            // it is 60 / 20 = 3, and for the 20 by 48 source it is 48.
            for (int col = 0; col < newMatrix.Length / 20; col++)
            {
                // The test does not depend on col, so it either admits or skips the whole glyph.
                if (totalWidth < 12 && totalWidth < originalMatrix.Length / 20)
                {
                    for (int row = 0; row < newMatrix.GetLength(0); row++)
                    {
                        // For a digit mask, glyph columns 0 to 2 land at columns 8 to 10; glyph
                        // columns 3 to 5 are not copied.
                        originalMatrix[row, totalWidth + col] = newMatrix[row, col];
                    }
                }
            }

            // The same array object that came in; the caller's assignment only keeps that
            // reference.
            return originalMatrix;
        }
    }
}
