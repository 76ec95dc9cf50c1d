/*
 * Drives an LED matrix held in MyMatrix in two ways, both writing the shared MatrixLed array. A
 * clock tick rebuilds the whole matrix as a blinking "HH:MM" readout and shows the long date. A
 * scrolling routine pushes a message into the matrix one glyph column per call. Scrolling works as
 * a pair: UpdateMatrix shifts every column left, then UpdateMatrixLetter fills the rightmost
 * column from the current glyph, advancing MyMatrix.LetterIndex inside the glyph and
 * MyMatrix.UserTextIndex through the message. The clock tick also counts ticks to show a trial
 * message while IsEvaluationProgramm is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Marketplace;
using Microsoft.Devices;
using System.Windows.Threading;

namespace e_led_me
{
    public partial class Page1 : PhoneApplicationPage
    {
        /// <summary>
        /// This function is called every seconds. It makes the following operations.
        /// 
        /// Update the matrix time
        /// Update the matrix day date
        /// </summary>
        private void timerClock_Tick(object sender, EventArgs e)
        {
            /* Get current time */
            TimeZoneInfo localZone = TimeZoneInfo.Local;
            // The time is read once per tick, so the hour, the minute and the date strings below
            // all come from the same instant.
            DateTime now = DateTime.Now;
            // DateTime.Now is already local time, so converting it to TimeZoneInfo.Local leaves
            // the value as it was.
            DateTime destinationTime = TimeZoneInfo.ConvertTime(now, localZone);
            // Hour runs from 0 to 23, so the clock is a 24-hour readout: 14:07 gives uHour 14 and
            // uMin 7, which UpdateMatrixClock turns into "14:07".
            int uHour = destinationTime.Hour;
            int uMin = destinationTime.Minute;

            RefreshScreen();
            // Rewrites every clock column of MatrixLed, using the separator state left by the
            // previous tick.
            UpdateMatrixClock(uHour, uMin);

            // The flag is flipped after drawing, so the colon alternates. A tick that starts with
            // ClockSeparator true draws the colon and leaves false, and the next tick blanks it
            // and sets true again.
            if (MyMatrix.ClockSeparator) MyMatrix.ClockSeparator = false; else MyMatrix.ClockSeparator = true;
            // ToLongDateString formats with the thread's current culture, so the wording and order
            // of the date follow the phone's settings.
            MultifunctionDisplay(destinationTime.Date.ToLongDateString(), "", 0);

            // The same date text is also shown in DateBlock.
            DateBlock.Text = destinationTime.Date.ToLongDateString();

            // The counter is tested before the increment at the end. After a reset to 0 the
            // increment makes it 1, the following ticks enter with 2, 3 and so on, and the tick
            // that enters with 60 shows the message again, so it comes every 60th tick.
            if ((MyMatrix.IsEvaluationProgramm) && (MyMatrix.EvaluationTimerClock > 59))
            {
                // LanguageVersion 0 selects the ...US string, and any other value selects the
                // ...FR string.
                if (MyMatrix.LanguageVersion == 0)
                {
                    MyMatrix.TrialAd(MyMatrix.EvaluationVersionLongUS);
                    MyMatrix.EvaluationTimerClock = 0;
                }
                else
                {
                    MyMatrix.TrialAd(MyMatrix.EvaluationVersionLongFR);
                    MyMatrix.EvaluationTimerClock = 0;
                }
            }
            // Counts every tick, whether or not IsEvaluationProgramm is set.
            MyMatrix.EvaluationTimerClock++;
        }

        /// <summary>
        /// This function permits to update matrix in scrolling mode.
        /// </summary>
        public bool UpdateMatrix(string text)
        {
            /* Move the input part of array in one position for scrolling mode */
            for (int i = 1; i < MyMatrix.WidthMatrix; i++)
            {
                // Shifts the matrix one column left by copying column i into i-1 for i from 1 to
                // WidthMatrix-1. Column 0 is dropped, and the last column keeps its old contents
                // until UpdateMatrixLetter overwrites it below. Going upward in i matters: each
                // column is read before its right neighbour overwrites it, while going downward
                // would smear one column across the whole width.
                for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                {
                    MyMatrix.MatrixLed[i - 1, j] = MyMatrix.MatrixLed[i, j];
                }
            }

            // Only the character at MyMatrix.UserTextIndex is used. That index must be below
            // text.Length, or the lookup throws IndexOutOfRangeException, and an empty text fails
            // at index 0.
            char[] array = text.ToCharArray();  // Store message in array of char

            /* Select character to update array for the last column */
            switch (array[MyMatrix.UserTextIndex])
            {
                /* Numbers */
                case '1': { UpdateMatrixLetter(MyMatrix.Letter1); break; };
                case '2': { UpdateMatrixLetter(MyMatrix.Letter2); break; };
                case '3': { UpdateMatrixLetter(MyMatrix.Letter3); break; };
                case '4': { UpdateMatrixLetter(MyMatrix.Letter4); break; };
                case '5': { UpdateMatrixLetter(MyMatrix.Letter5); break; };
                case '6': { UpdateMatrixLetter(MyMatrix.Letter6); break; };
                case '7': { UpdateMatrixLetter(MyMatrix.Letter7); break; };
                case '8': { UpdateMatrixLetter(MyMatrix.Letter8); break; };
                case '9': { UpdateMatrixLetter(MyMatrix.Letter9); break; };
                // The digits use the same glyph arrays that UpdateMatrixClock copies in fixed
                // 4-column blocks, but here they scroll by the width stored in each glyph.
                case '0': { UpdateMatrixLetter(MyMatrix.Letter0); break; };
                /* Space */
                case ' ': { UpdateMatrixLetter(MyMatrix.LetterSpace); break; };
                /* Dash */
                case '-': { UpdateMatrixLetter(MyMatrix.LetterTiret); break; };
                /* Underscore */
                case '_': { UpdateMatrixLetter(MyMatrix.LetterUnder); break; };
                /* Dot */
                case '.': { UpdateMatrixLetter(MyMatrix.LetterDot); break; };
                /* Colon */
                case ':': { UpdateMatrixLetter(MyMatrix.LetterDou); break; };
                /* Quote */
                case '\'': { UpdateMatrixLetter(MyMatrix.LetterApp); break; };
                // The straight double quote and the similar 'ʺ' mark share one glyph.
                case '\"': { UpdateMatrixLetter(MyMatrix.LetterApp2); break; };
                case 'ʺ': { UpdateMatrixLetter(MyMatrix.LetterApp2); break; };
                /* Comma */
                case ',': { UpdateMatrixLetter(MyMatrix.LetterVir); break; };
                /* Exclamation */
                case '!': { UpdateMatrixLetter(MyMatrix.LetterExc); break; };
                /* At sign */
                case '@': { UpdateMatrixLetter(MyMatrix.LetterAro); break; };
                case '?': { UpdateMatrixLetter(MyMatrix.LetterInt); break; };
                case '#': { UpdateMatrixLetter(MyMatrix.LetterSharp); break; };
                case '%': { UpdateMatrixLetter(MyMatrix.LetterPercent); break; };
                case '$': { UpdateMatrixLetter(MyMatrix.LetterDollar); break; };
                case '&': { UpdateMatrixLetter(MyMatrix.LetterAnd); break; };
                case ')': { UpdateMatrixLetter(MyMatrix.LetterPar1); break; };
                case '(': { UpdateMatrixLetter(MyMatrix.LetterPar2); break; };
                case ']': { UpdateMatrixLetter(MyMatrix.LetterBrack1); break; };
                case '[': { UpdateMatrixLetter(MyMatrix.LetterBrack2); break; };
                /* Arrays sign */
                case '<': { UpdateMatrixLetter(MyMatrix.LetterArrow2); break; };
                case '>': { UpdateMatrixLetter(MyMatrix.LetterArrow1); break; };
                case '»': { UpdateMatrixLetter(MyMatrix.LetterDoubleArrow1); break; };
                case '«': { UpdateMatrixLetter(MyMatrix.LetterDoubleArrow2); break; };
                /* Brackets */
                case '}': { UpdateMatrixLetter(MyMatrix.LetterBrac1); break; };
                case '{': { UpdateMatrixLetter(MyMatrix.LetterBrac2); break; };
                /* Slashes */
                case '\\': { UpdateMatrixLetter(MyMatrix.LetterAntiSlash); break; };
                case '/': { UpdateMatrixLetter(MyMatrix.LetterSlash); break; };
                /* If the character is not in the array, we replace him by a space */
                default:
                    // Any character not listed, such as a tab, a line break or 'ñ', scrolls as a
                    // space. It still uses the space glyph's columns and advances UserTextIndex.
                    // The position of the default label among the cases has no effect in C#: it is
                    // taken only when no case matches.
                    UpdateMatrixLetter(MyMatrix.LetterSpace);
                    break;
                /* Uppercase letters */
                case 'A':
                // Accented capitals fold into the plain capital glyph, and 'Æ' also shows as A.
                case 'À':
                case 'Á':
                case 'Â':
                case 'Ä':
                case 'Å':
                case 'Æ':
                    UpdateMatrixLetter(MyMatrix.LetterUpA);
                    break;
                case 'B': UpdateMatrixLetter(MyMatrix.LetterUpB); break;
                case 'C':
                case 'Ç':
                // '©' is drawn with the C glyph.
                case '©':
                    UpdateMatrixLetter(MyMatrix.LetterUpC);
                    break;
                case 'D': UpdateMatrixLetter(MyMatrix.LetterUpD); break;
                case 'È':
                case 'E':
                case 'É':
                case 'Ê':
                case 'Ë':
                    UpdateMatrixLetter(MyMatrix.LetterUpE);
                    break;
                case 'F': UpdateMatrixLetter(MyMatrix.LetterUpF); break;
                case 'G': UpdateMatrixLetter(MyMatrix.LetterUpG); break;
                case 'H': UpdateMatrixLetter(MyMatrix.LetterUpH); break;
                case 'Í':
                case 'Ì':
                case 'I':
                case 'Î':
                case 'Ï':
                    UpdateMatrixLetter(MyMatrix.LetterUpI);
                    break;
                case 'J': UpdateMatrixLetter(MyMatrix.LetterUpJ); break;
                case 'K': UpdateMatrixLetter(MyMatrix.LetterUpK); break;
                case 'L': UpdateMatrixLetter(MyMatrix.LetterUpL); break;
                case 'M':
                // 'µ' is drawn with the capital M glyph.
                case 'µ':
                    UpdateMatrixLetter(MyMatrix.LetterUpM);
                    break;
                case 'Ń':
                case 'N':
                case 'Ñ':
                    UpdateMatrixLetter(MyMatrix.LetterUpN);
                    break;
                // 'Œ' and 'Ø' are drawn with the capital O glyph.
                case 'Œ':
                case 'Ò':
                case 'Ó':
                case 'Ô':
                case 'Ö':
                case 'O':
                case 'Ø':
                    UpdateMatrixLetter(MyMatrix.LetterUpO);
                    break;
                case 'P': UpdateMatrixLetter(MyMatrix.LetterUpP); break;
                case 'Q':
                    UpdateMatrixLetter(MyMatrix.LetterUpQ);
                    break;
                case 'R': UpdateMatrixLetter(MyMatrix.LetterUpR); break;
                case 'S':
                // 'ß' and '§' are drawn with the capital S glyph.
                case 'ß':
                case '§':
                    UpdateMatrixLetter(MyMatrix.LetterUpS);
                    break;
                case 'T': UpdateMatrixLetter(MyMatrix.LetterUpT); break;
                case 'U':
                case 'Ù':
                case 'Ú':
                case 'Û':
                case 'Ü':
                    UpdateMatrixLetter(MyMatrix.LetterUpU);
                    break;
                case 'V': UpdateMatrixLetter(MyMatrix.LetterUpV); break;
                case 'W': UpdateMatrixLetter(MyMatrix.LetterUpW); break;
                case 'X':
                    UpdateMatrixLetter(MyMatrix.LetterUpX);
                    break;
                case 'Y':
                case 'Ý':
                case 'Ÿ':
                case 'Ŷ':
                    UpdateMatrixLetter(MyMatrix.LetterUpY);
                    break;
                case 'Z': UpdateMatrixLetter(MyMatrix.LetterUpZ); break;
                /* Lowercase letters */
                case 'a':
                    UpdateMatrixLetter(MyMatrix.LetterDwA);
                    break;
                // Lowercase accents are handled differently from capitals. 'à', 'â', 'ä', 'á',
                // 'å', 'æ', 'é', 'è', 'ê', 'ë' and 'û' have their own glyphs, while 'ç', 'ï', 'ò',
                // 'ü' and 'ý' fold into the base letter.
                case 'à': UpdateMatrixLetter(MyMatrix.LetterDwA2); break;
                case 'â': UpdateMatrixLetter(MyMatrix.LetterDwA3); break;
                case 'ä': UpdateMatrixLetter(MyMatrix.LetterDwA4); break;
                case 'á': UpdateMatrixLetter(MyMatrix.LetterDwA5); break;
                case 'å': UpdateMatrixLetter(MyMatrix.LetterDwA6); break;
                case 'æ': UpdateMatrixLetter(MyMatrix.LetterDwA7); break;
                case 'b': UpdateMatrixLetter(MyMatrix.LetterDwB); break;
                case 'ç':
                case 'c':
                    UpdateMatrixLetter(MyMatrix.LetterDwC);
                    break;
                case 'd': UpdateMatrixLetter(MyMatrix.LetterDwD); break;
                case 'e':
                    UpdateMatrixLetter(MyMatrix.LetterDwE);
                    break;
                case 'é': UpdateMatrixLetter(MyMatrix.LetterDwE2); break;
                case 'è': UpdateMatrixLetter(MyMatrix.LetterDwE3); break;
                case 'ê': UpdateMatrixLetter(MyMatrix.LetterDwE4); break;
                case 'ë': UpdateMatrixLetter(MyMatrix.LetterDwE5); break;
                case 'f': UpdateMatrixLetter(MyMatrix.LetterDwF); break;
                case 'g': UpdateMatrixLetter(MyMatrix.LetterDwG); break;
                case 'h': UpdateMatrixLetter(MyMatrix.LetterDwH); break;
                case 'ï':
                case 'ì':
                case 'î':
                case 'i':
                case 'í':
                    UpdateMatrixLetter(MyMatrix.LetterDwI);
                    break;
                case 'j': UpdateMatrixLetter(MyMatrix.LetterDwJ); break;
                case 'k': UpdateMatrixLetter(MyMatrix.LetterDwK); break;
                case 'l': UpdateMatrixLetter(MyMatrix.LetterDwL); break;
                case 'm':
                    UpdateMatrixLetter(MyMatrix.LetterDwM);
                    break;
                case 'n':
                    UpdateMatrixLetter(MyMatrix.LetterDwN);
                    break;
                case 'œ':
                case 'ø':
                case 'ò':
                case 'ó':
                case 'ô':
                case 'o':
                case 'ö':
                    UpdateMatrixLetter(MyMatrix.LetterDwO);
                    break;
                case 'p': UpdateMatrixLetter(MyMatrix.LetterDwP); break;
                case 'q': UpdateMatrixLetter(MyMatrix.LetterDwQ); break;
                case 'r': UpdateMatrixLetter(MyMatrix.LetterDwR); break;
                case 's':
                    UpdateMatrixLetter(MyMatrix.LetterDwS);
                    break;
                case 't': UpdateMatrixLetter(MyMatrix.LetterDwT); break;
                case 'ü':
                case 'ú':
                case 'ù':
                case 'u':
                    UpdateMatrixLetter(MyMatrix.LetterDwU);
                    break;
                case 'û':
                    UpdateMatrixLetter(MyMatrix.LetterDwU2);
                    break;
                case 'v': UpdateMatrixLetter(MyMatrix.LetterDwV); break;
                case 'w': UpdateMatrixLetter(MyMatrix.LetterDwW); break;
                case 'x':
                    UpdateMatrixLetter(MyMatrix.LetterDwX);
                    break;
                case 'y':
                case 'ý':
                case 'ÿ':
                    UpdateMatrixLetter(MyMatrix.LetterDwY);
                    break;
                case 'z': UpdateMatrixLetter(MyMatrix.LetterDwZ); break;
                /* Special Characters */
                case '°':
                    // Each of the remaining symbols has a dedicated glyph.
                    UpdateMatrixLetter(MyMatrix.LetterCircle);
                    break;
                case '½':
                    UpdateMatrixLetter(MyMatrix.LetterOneOnTwo);
                    break;
                case '¾':
                    UpdateMatrixLetter(MyMatrix.LetterThreeOnFour);
                    break;
                case '¼':
                    UpdateMatrixLetter(MyMatrix.LetterOneOnFour);
                    break;
                case '²':
                    UpdateMatrixLetter(MyMatrix.LetterExposantTwo);
                    break;
                case '³':
                    UpdateMatrixLetter(MyMatrix.LetterExposantThree);
                    break;
                case '¢':
                    UpdateMatrixLetter(MyMatrix.LetterCSlash);
                    break;
                case '£':
                    UpdateMatrixLetter(MyMatrix.LetterLivres);
                    break;
                case '€':
                    UpdateMatrixLetter(MyMatrix.LetterEuro);
                    break;
                case '¥':
                    UpdateMatrixLetter(MyMatrix.LetterYen);
                    break;
                case '¤':
                    UpdateMatrixLetter(MyMatrix.LetterRound1);
                    break;
                case '•':
                    UpdateMatrixLetter(MyMatrix.LetterRound2);
                    break;
                case '¬':
                    UpdateMatrixLetter(MyMatrix.LetterCorner1);
                    break;
                case '~':
                    UpdateMatrixLetter(MyMatrix.LetterTilde);
                    break;
                case '´':
                    UpdateMatrixLetter(MyMatrix.LetterAcute);
                    break;
                case '`':
                    UpdateMatrixLetter(MyMatrix.LetterGrave);
                    break;
            }

            /* If we are at the end of the message */
            if (MyMatrix.UserTextIndex == MyMatrix.UserTextFormating.Length)
            {
                /* If we are in loop mode, we could restart the message, else we stop */
                if (MyMatrix.LoopMode)
                    MyMatrix.UserTextIndex = 0;
                else
                {
                    // When loop mode is off, reaching the end stops the scrolling timer and gives
                    // a 50 vibration as the end signal. The matrix keeps its last frame, and a key
                    // that starts the timer again plays the message from its start.
                    MyMatrix.UserTextIndex = 0;
                    TimerLed.Stop();
                    VibrateOn(50);
                }
            }
            // The end test compares UserTextIndex with UserTextFormating.Length, not with text,
            // and only for equality. It fires in the call where UpdateMatrixLetter finishes the
            // last column of the final character. The result is true on every path, including when
            // the timer is stopped.
            return true;
        }

        /// <summary>
        /// This function is called to update the array with a choosed character.
        /// </summary>
        public void UpdateMatrixLetter(int[,] LetterArray)
        {
            /* Update The last array column with the choosed character */
            for (Int16 j = 0; j < MyMatrix.HeightMatrix; j++)
            {
                // Column 19 is written as the rightmost column; with a width of 20 it is the
                // column the shift in UpdateMatrix left stale. Glyphs are indexed [column, row]
                // like MatrixLed, so row j of glyph column LetterIndex goes to row j.
                MyMatrix.MatrixLed[19, j] = LetterArray[MyMatrix.LetterIndex, j];
            }
            // Cell [0,0] of each glyph holds the glyph's last column index, which is read below as
            // the bound. When column 0 is shown, its top row is forced to 0 so that number never
            // lights an LED.
            if (MyMatrix.LetterIndex == 0)
            {
                MyMatrix.MatrixLed[19, 0] = 0;
            }

            /* We increment the letter index */
            if (MyMatrix.LetterIndex < LetterArray[0, 0])
            {
                // LetterIndex runs from 0 through LetterArray[0,0] inclusive, so a glyph takes
                // LetterArray[0,0]+1 calls. With LetterArray[0,0] = 3, calls one to four show
                // columns 0, 1, 2 and 3, and the fourth call resets LetterIndex and moves on to
                // the next character.
                MyMatrix.LetterIndex++;
            }
            else
            {
                // The reset makes the next character start at its column 0, where the cell holding
                // the width is blanked above.
                MyMatrix.LetterIndex = 0;

                /* Finally we increment the message text index */
                MyMatrix.UserTextIndex++;
            }
        }

        /// <summary>
        /// This function permits to update matrix in clock mode.
        /// </summary>
        public bool UpdateMatrixClock(int Hour, int Minute)
        {
            // Paints "HH:MM" as five blocks of exactly 4 columns at columns 0, 4, 8, 12 and 16,
            // with i/4 picking the character: i = 8 gives HHMM[2], the colon. Unlike scrolling, it
            // ignores each glyph's stored width and copies the whole 4-column block, cell [0,0]
            // included. The loop runs while i < WidthMatrix, so a width above 20 would reach
            // HHMM[5], which does not exist.
            string SHour;
            string SMinute;
            string HHMM;

            /* Convert time to strings */
            SHour = Hour.ToString();
            // ToString gives no leading zero, so 7 becomes "7" and needs the padding below.
            SMinute = Minute.ToString();

            /* We add to prefixe to complete on two characters if needed */
            if (SHour.Length < 2) SHour = "0" + SHour;
            // With Hour 7 and Minute 5 the padding gives "07" and "05".
            if (SMinute.Length < 2) SMinute = "0" + SMinute;

            // For the values timerClock_Tick passes (0 to 23 and 0 to 59), HHMM is always five
            // characters, for example "07:05".
            HHMM = SHour + ":" + SMinute;

            /* And we build time string */

            /* For each 4 columns */
            for (Int16 i = 0; i < MyMatrix.WidthMatrix; i = (Int16)(i + 4))
            {
                /* Check the character to add */
                switch (HHMM[i / 4])
                {
                    /* For each column */
                    case '1':
                        // Copies glyph columns 0 to 3 (j - i) into MatrixLed columns i to i+3, one
                        // row k at a time. Each digit case below repeats this copy with its own
                        // glyph.
                        for (Int16 j = i; j < i + 4; j++)
                            /* For each Raws */
                            for (Int16 k = 0; k < MyMatrix.HeightMatrix; k++)
                            {
                                MyMatrix.MatrixLed[j, k] = MyMatrix.Letter1[j - i, k];
                            }
                        break;
                    case '2':
                        for (Int16 j = i; j < i + 4; j++)
                            for (Int16 k = 0; k < MyMatrix.HeightMatrix; k++)
                            {
                                MyMatrix.MatrixLed[j, k] = MyMatrix.Letter2[j - i, k];
                            }
                        break;
                    case '3':
                        for (Int16 j = i; j < i + 4; j++)
                            for (Int16 k = 0; k < MyMatrix.HeightMatrix; k++)
                            {
                                MyMatrix.MatrixLed[j, k] = MyMatrix.Letter3[j - i, k];
                            }
                        break;
                    case '4':
                        for (Int16 j = i; j < i + 4; j++)
                            for (Int16 k = 0; k < MyMatrix.HeightMatrix; k++)
                            {
                                MyMatrix.MatrixLed[j, k] = MyMatrix.Letter4[j - i, k];
                            }
                        break;
                    case '5':
                        for (Int16 j = i; j < i + 4; j++)
                            for (Int16 k = 0; k < MyMatrix.HeightMatrix; k++)
                            {
                                MyMatrix.MatrixLed[j, k] = MyMatrix.Letter5[j - i, k];
                            }
                        break;
                    case '6':
                        for (Int16 j = i; j < i + 4; j++)
                            for (Int16 k = 0; k < MyMatrix.HeightMatrix; k++)
                            {
                                MyMatrix.MatrixLed[j, k] = MyMatrix.Letter6[j - i, k];
                            }
                        break;
                    case '7':
                        for (Int16 j = i; j < i + 4; j++)
                            for (Int16 k = 0; k < MyMatrix.HeightMatrix; k++)
                            {
                                MyMatrix.MatrixLed[j, k] = MyMatrix.Letter7[j - i, k];
                            }
                        break;
                    case '8':
                        for (Int16 j = i; j < i + 4; j++)
                            for (Int16 k = 0; k < MyMatrix.HeightMatrix; k++)
                            {
                                MyMatrix.MatrixLed[j, k] = MyMatrix.Letter8[j - i, k];
                            }
                        break;
                    case '9':
                        for (Int16 j = i; j < i + 4; j++)
                            for (Int16 k = 0; k < MyMatrix.HeightMatrix; k++)
                            {
                                MyMatrix.MatrixLed[j, k] = MyMatrix.Letter9[j - i, k];
                            }
                        break;
                    case '0':
                        for (Int16 j = i; j < i + 4; j++)
                            for (Int16 k = 0; k < MyMatrix.HeightMatrix; k++)
                            {
                                MyMatrix.MatrixLed[j, k] = MyMatrix.Letter0[j - i, k];
                            }
                        break;

                    // The colon block blinks: with ClockSeparator true it copies LetterDou, and
                    // otherwise it zeroes all four columns. timerClock_Tick flips the flag after
                    // each call.
                    case ':':
                        for (Int16 j = i; j < i + 4; j++)
                        {
                            if (MyMatrix.ClockSeparator)
                                for (Int16 k = 0; k < MyMatrix.HeightMatrix; k++)
                                    MyMatrix.MatrixLed[j, k] = MyMatrix.LetterDou[j - i, k];
                            else
                                for (Int16 k = 0; k < MyMatrix.HeightMatrix; k++)
                                    MyMatrix.MatrixLed[j, k] = 0;
                        }
                        // There is no default case; HHMM holds only digits and ':' for the values
                        // timerClock_Tick passes.
                        break;
                }
                // InvertMode sets row 11 to 1 in columns 0 to 19, so MatrixLed must have a row
                // index 11. The step sits inside the column loop, so it runs after every block,
                // and the last pass leaves the whole row at 1 whatever the glyphs wrote there.
                if (MyMatrix.InvertMode)
                {
                    MyMatrix.MatrixLed[0, 11] = 1;
                    MyMatrix.MatrixLed[1, 11] = 1;
                    MyMatrix.MatrixLed[2, 11] = 1;
                    MyMatrix.MatrixLed[3, 11] = 1;
                    MyMatrix.MatrixLed[4, 11] = 1;
                    MyMatrix.MatrixLed[5, 11] = 1;
                    MyMatrix.MatrixLed[6, 11] = 1;
                    MyMatrix.MatrixLed[7, 11] = 1;
                    MyMatrix.MatrixLed[8, 11] = 1;
                    MyMatrix.MatrixLed[9, 11] = 1;
                    MyMatrix.MatrixLed[10, 11] = 1;
                    MyMatrix.MatrixLed[11, 11] = 1;
                    MyMatrix.MatrixLed[12, 11] = 1;
                    MyMatrix.MatrixLed[13, 11] = 1;
                    MyMatrix.MatrixLed[14, 11] = 1;
                    MyMatrix.MatrixLed[15, 11] = 1;
                    MyMatrix.MatrixLed[16, 11] = 1;
                    MyMatrix.MatrixLed[17, 11] = 1;
                    MyMatrix.MatrixLed[18, 11] = 1;
                    MyMatrix.MatrixLed[19, 11] = 1;
                }
            }
            // The result is true on every path.
            return true;
        }
    }
}
