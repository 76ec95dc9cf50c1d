/*
 * Draws the page's grid of LED ellipses from the shared MyMatrix state. RefreshScreen reads each
 * code in MyMatrix.MatrixLed and shows or hides the matching ellipse through the helper methods
 * below. A LED is lit by giving it a 40 by 40 size and hidden by shrinking it to zero; when a
 * colour is involved, its Fill is set to one of the MyMatrix gradients. MyMatrix.InvertMode swaps
 * on and off for the plain codes, MyMatrix.AppsMode gates the colour codes, and MyMatrix.ColorLed
 * picks the fill used when a coloured LED is cleared or the colour is initialised. VibrateOn runs
 * the phone's default vibrator for a given number of milliseconds.
 */
using System;
using System.Windows;
using Microsoft.Phone.Controls;
using System.Windows.Controls;
using Microsoft.Devices;
using Microsoft.Phone.Shell;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;



namespace e_led_me
{
    public partial class Page1 : PhoneApplicationPage
    {
        
        /// <summary>
        /// Maps every cell code in MyMatrix.MatrixLed onto its ellipse in one full pass over the
        /// grid and returns true once the pass finishes.
        /// </summary>
        public bool RefreshScreen()
        {
            // The named XAML ellipses are gathered into an array indexed [column, row], where
            // LEDc_r lands at [c-1, r-1]. The assignments reach indices 19 and 11, so WidthMatrix
            // and HeightMatrix must be at least 20 and 12, or the first out-of-range assignment
            // throws.
            System.Windows.Shapes.Ellipse[,] matrixLed = new System.Windows.Shapes.Ellipse[MyMatrix.WidthMatrix, MyMatrix.HeightMatrix];
            matrixLed[0, 0] = LED1_1; matrixLed[0, 1] = LED1_2; matrixLed[0, 2] = LED1_3; matrixLed[0, 3] = LED1_4; matrixLed[0, 4] = LED1_5; matrixLed[0, 5] = LED1_6; matrixLed[0, 6] = LED1_7; matrixLed[0, 7] = LED1_8; matrixLed[0, 8] = LED1_9; matrixLed[0, 9] = LED1_10; matrixLed[0, 10] = LED1_11; matrixLed[0, 11] = LED1_12;
            matrixLed[1, 0] = LED2_1; matrixLed[1, 1] = LED2_2; matrixLed[1, 2] = LED2_3; matrixLed[1, 3] = LED2_4; matrixLed[1, 4] = LED2_5; matrixLed[1, 5] = LED2_6; matrixLed[1, 6] = LED2_7; matrixLed[1, 7] = LED2_8; matrixLed[1, 8] = LED2_9; matrixLed[1, 9] = LED2_10; matrixLed[1, 10] = LED2_11; matrixLed[1, 11] = LED2_12;
            matrixLed[2, 0] = LED3_1; matrixLed[2, 1] = LED3_2; matrixLed[2, 2] = LED3_3; matrixLed[2, 3] = LED3_4; matrixLed[2, 4] = LED3_5; matrixLed[2, 5] = LED3_6; matrixLed[2, 6] = LED3_7; matrixLed[2, 7] = LED3_8; matrixLed[2, 8] = LED3_9; matrixLed[2, 9] = LED3_10; matrixLed[2, 10] = LED3_11; matrixLed[2, 11] = LED3_12;
            matrixLed[3, 0] = LED4_1; matrixLed[3, 1] = LED4_2; matrixLed[3, 2] = LED4_3; matrixLed[3, 3] = LED4_4; matrixLed[3, 4] = LED4_5; matrixLed[3, 5] = LED4_6; matrixLed[3, 6] = LED4_7; matrixLed[3, 7] = LED4_8; matrixLed[3, 8] = LED4_9; matrixLed[3, 9] = LED4_10; matrixLed[3, 10] = LED4_11; matrixLed[3, 11] = LED4_12;
            matrixLed[4, 0] = LED5_1; matrixLed[4, 1] = LED5_2; matrixLed[4, 2] = LED5_3; matrixLed[4, 3] = LED5_4; matrixLed[4, 4] = LED5_5; matrixLed[4, 5] = LED5_6; matrixLed[4, 6] = LED5_7; matrixLed[4, 7] = LED5_8; matrixLed[4, 8] = LED5_9; matrixLed[4, 9] = LED5_10; matrixLed[4, 10] = LED5_11; matrixLed[4, 11] = LED5_12;
            matrixLed[5, 0] = LED6_1; matrixLed[5, 1] = LED6_2; matrixLed[5, 2] = LED6_3; matrixLed[5, 3] = LED6_4; matrixLed[5, 4] = LED6_5; matrixLed[5, 5] = LED6_6; matrixLed[5, 6] = LED6_7; matrixLed[5, 7] = LED6_8; matrixLed[5, 8] = LED6_9; matrixLed[5, 9] = LED6_10; matrixLed[5, 10] = LED6_11; matrixLed[5, 11] = LED6_12;
            matrixLed[6, 0] = LED7_1; matrixLed[6, 1] = LED7_2; matrixLed[6, 2] = LED7_3; matrixLed[6, 3] = LED7_4; matrixLed[6, 4] = LED7_5; matrixLed[6, 5] = LED7_6; matrixLed[6, 6] = LED7_7; matrixLed[6, 7] = LED7_8; matrixLed[6, 8] = LED7_9; matrixLed[6, 9] = LED7_10; matrixLed[6, 10] = LED7_11; matrixLed[6, 11] = LED7_12;
            matrixLed[7, 0] = LED8_1; matrixLed[7, 1] = LED8_2; matrixLed[7, 2] = LED8_3; matrixLed[7, 3] = LED8_4; matrixLed[7, 4] = LED8_5; matrixLed[7, 5] = LED8_6; matrixLed[7, 6] = LED8_7; matrixLed[7, 7] = LED8_8; matrixLed[7, 8] = LED8_9; matrixLed[7, 9] = LED8_10; matrixLed[7, 10] = LED8_11; matrixLed[7, 11] = LED8_12;
            matrixLed[8, 0] = LED9_1; matrixLed[8, 1] = LED9_2; matrixLed[8, 2] = LED9_3; matrixLed[8, 3] = LED9_4; matrixLed[8, 4] = LED9_5; matrixLed[8, 5] = LED9_6; matrixLed[8, 6] = LED9_7; matrixLed[8, 7] = LED9_8; matrixLed[8, 8] = LED9_9; matrixLed[8, 9] = LED9_10; matrixLed[8, 10] = LED9_11; matrixLed[8, 11] = LED9_12;
            matrixLed[9, 0] = LED10_1; matrixLed[9, 1] = LED10_2; matrixLed[9, 2] = LED10_3; matrixLed[9, 3] = LED10_4; matrixLed[9, 4] = LED10_5; matrixLed[9, 5] = LED10_6; matrixLed[9, 6] = LED10_7; matrixLed[9, 7] = LED10_8; matrixLed[9, 8] = LED10_9; matrixLed[9, 9] = LED10_10; matrixLed[9, 10] = LED10_11; matrixLed[9, 11] = LED10_12;
            matrixLed[10, 0] = LED11_1; matrixLed[10, 1] = LED11_2; matrixLed[10, 2] = LED11_3; matrixLed[10, 3] = LED11_4; matrixLed[10, 4] = LED11_5; matrixLed[10, 5] = LED11_6; matrixLed[10, 6] = LED11_7; matrixLed[10, 7] = LED11_8; matrixLed[10, 8] = LED11_9; matrixLed[10, 9] = LED11_10; matrixLed[10, 10] = LED11_11; matrixLed[10, 11] = LED11_12;
            matrixLed[11, 0] = LED12_1; matrixLed[11, 1] = LED12_2; matrixLed[11, 2] = LED12_3; matrixLed[11, 3] = LED12_4; matrixLed[11, 4] = LED12_5; matrixLed[11, 5] = LED12_6; matrixLed[11, 6] = LED12_7; matrixLed[11, 7] = LED12_8; matrixLed[11, 8] = LED12_9; matrixLed[11, 9] = LED12_10; matrixLed[11, 10] = LED12_11; matrixLed[11, 11] = LED12_12;
            matrixLed[12, 0] = LED13_1; matrixLed[12, 1] = LED13_2; matrixLed[12, 2] = LED13_3; matrixLed[12, 3] = LED13_4; matrixLed[12, 4] = LED13_5; matrixLed[12, 5] = LED13_6; matrixLed[12, 6] = LED13_7; matrixLed[12, 7] = LED13_8; matrixLed[12, 8] = LED13_9; matrixLed[12, 9] = LED13_10; matrixLed[12, 10] = LED13_11; matrixLed[12, 11] = LED13_12;
            matrixLed[13, 0] = LED14_1; matrixLed[13, 1] = LED14_2; matrixLed[13, 2] = LED14_3; matrixLed[13, 3] = LED14_4; matrixLed[13, 4] = LED14_5; matrixLed[13, 5] = LED14_6; matrixLed[13, 6] = LED14_7; matrixLed[13, 7] = LED14_8; matrixLed[13, 8] = LED14_9; matrixLed[13, 9] = LED14_10; matrixLed[13, 10] = LED14_11; matrixLed[13, 11] = LED14_12;
            matrixLed[14, 0] = LED15_1; matrixLed[14, 1] = LED15_2; matrixLed[14, 2] = LED15_3; matrixLed[14, 3] = LED15_4; matrixLed[14, 4] = LED15_5; matrixLed[14, 5] = LED15_6; matrixLed[14, 6] = LED15_7; matrixLed[14, 7] = LED15_8; matrixLed[14, 8] = LED15_9; matrixLed[14, 9] = LED15_10; matrixLed[14, 10] = LED15_11; matrixLed[14, 11] = LED15_12;
            matrixLed[15, 0] = LED16_1; matrixLed[15, 1] = LED16_2; matrixLed[15, 2] = LED16_3; matrixLed[15, 3] = LED16_4; matrixLed[15, 4] = LED16_5; matrixLed[15, 5] = LED16_6; matrixLed[15, 6] = LED16_7; matrixLed[15, 7] = LED16_8; matrixLed[15, 8] = LED16_9; matrixLed[15, 9] = LED16_10; matrixLed[15, 10] = LED16_11; matrixLed[15, 11] = LED16_12;
            matrixLed[16, 0] = LED17_1; matrixLed[16, 1] = LED17_2; matrixLed[16, 2] = LED17_3; matrixLed[16, 3] = LED17_4; matrixLed[16, 4] = LED17_5; matrixLed[16, 5] = LED17_6; matrixLed[16, 6] = LED17_7; matrixLed[16, 7] = LED17_8; matrixLed[16, 8] = LED17_9; matrixLed[16, 9] = LED17_10; matrixLed[16, 10] = LED17_11; matrixLed[16, 11] = LED17_12;
            matrixLed[17, 0] = LED18_1; matrixLed[17, 1] = LED18_2; matrixLed[17, 2] = LED18_3; matrixLed[17, 3] = LED18_4; matrixLed[17, 4] = LED18_5; matrixLed[17, 5] = LED18_6; matrixLed[17, 6] = LED18_7; matrixLed[17, 7] = LED18_8; matrixLed[17, 8] = LED18_9; matrixLed[17, 9] = LED18_10; matrixLed[17, 10] = LED18_11; matrixLed[17, 11] = LED18_12;
            matrixLed[18, 0] = LED19_1; matrixLed[18, 1] = LED19_2; matrixLed[18, 2] = LED19_3; matrixLed[18, 3] = LED19_4; matrixLed[18, 4] = LED19_5; matrixLed[18, 5] = LED19_6; matrixLed[18, 6] = LED19_7; matrixLed[18, 7] = LED19_8; matrixLed[18, 8] = LED19_9; matrixLed[18, 9] = LED19_10; matrixLed[18, 10] = LED19_11; matrixLed[18, 11] = LED19_12;
            matrixLed[19, 0] = LED20_1; matrixLed[19, 1] = LED20_2; matrixLed[19, 2] = LED20_3; matrixLed[19, 3] = LED20_4; matrixLed[19, 4] = LED20_5; matrixLed[19, 5] = LED20_6; matrixLed[19, 6] = LED20_7; matrixLed[19, 7] = LED20_8; matrixLed[19, 8] = LED20_9; matrixLed[19, 9] = LED20_10; matrixLed[19, 10] = LED20_11; matrixLed[19, 11] = LED20_12;


            // The outer loop runs over the first index (width) and the inner loop over the second
            // (height), matching the array layout built above.
            for (int i = 0; i < MyMatrix.WidthMatrix; i++)
            {
                for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                {
                    // Codes 0 and 1 are plain off and on, codes 2 and 4 to 10 light a coloured
                    // LED, and code 3 clears a coloured LED. Any other value matches no case and
                    // leaves the ellipse exactly as it was.
                    switch (MyMatrix.MatrixLed[i, j])
                    {
                        // With InvertMode off, code 0 hides the LED and code 1 shows it; with
                        // InvertMode on the two swap, so a grid of all zeros is drawn fully lit.
                        case 0: if (!MyMatrix.InvertMode) LightOFFled(matrixLed[i, j]); if (MyMatrix.InvertMode) LightONled(matrixLed[i, j]); break;
                        case 1: if (MyMatrix.MatrixLed[i, j] == 1) { if (!MyMatrix.InvertMode) LightONled(matrixLed[i, j]); if (MyMatrix.InvertMode) LightOFFled(matrixLed[i, j]); } break;
                        // Colour codes do nothing unless AppsMode is set, so the ellipse keeps its
                        // previous size and fill.
                        case 2: if (MyMatrix.AppsMode) LightONWhiteled(matrixLed[i, j]); break;
                        // Code 3 is a one-shot clear: the cell is reset to 0 whether or not
                        // AppsMode is set, so from the next refresh on it is treated as a plain
                        // off LED (or on, in invert mode). Example: a cell at 3 with AppsMode
                        // false is not redrawn on this pass but becomes 0, and the next pass hides
                        // it.
                        case 3: if (MyMatrix.AppsMode) LightOFFColorled(matrixLed[i, j]); MyMatrix.MatrixLed[i, j] = 0; break; //mise eteinte led couleur
                        case 4: if (MyMatrix.AppsMode) LightONRedled(matrixLed[i, j]); break;
                        case 5: if (MyMatrix.AppsMode) LightONBlueled(matrixLed[i, j]); break;
                        case 6: if (MyMatrix.AppsMode) LightONGreenled(matrixLed[i, j]); break;
                        case 7: if (MyMatrix.AppsMode) LightONYellowled(matrixLed[i, j]); break;
                        case 8: if (MyMatrix.AppsMode) LightONMagentaled(matrixLed[i, j]); break;
                        case 9: if (MyMatrix.AppsMode) LightONCyanled(matrixLed[i, j]); break;
                        case 10: if (MyMatrix.AppsMode) LightONBrownled(matrixLed[i, j]); break;

                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Example: VibrateOn(200) builds a TimeSpan of 0.2 seconds, since the five-argument
        /// constructor takes days, hours, minutes, seconds and milliseconds, and starts the default
        /// vibrator for that long.
        /// </summary>
        private void VibrateOn(int time)
        {
            VibrateController vibrationDefault = VibrateController.Default; // Selectionne le service vibrateur
            TimeSpan duration = new TimeSpan(0, 0, 0, 0, time); // Temps de la vibration en ms
            vibrationDefault.Start(duration); // Démarrer la vibration
        }

        /// <summary>
        /// Lighting only restores the 40 by 40 size and keeps the current Fill, so a LED lit
        /// through code 1 shows whatever gradient it last held.
        /// </summary>
        private void LightONled(Ellipse Led)
        {
            Led.Width = 40;
            Led.Height = 40;
        }

        /// <summary>
        /// Hiding works by setting the size to zero rather than changing Visibility, and it leaves
        /// Fill untouched for the next LightONled.
        /// </summary>
        private void LightOFFled(Ellipse Led)
        {
            Led.Width = 0;
            Led.Height = 0;
        }

        /// <summary>
        /// Each coloured helper sets Fill first and then the 40 by 40 size. White is used for code
        /// 2.
        /// </summary>
        private void LightONWhiteled(Ellipse Led)
        {
            Led.Fill = MyMatrix.gradientWhite;
            Led.Width = 40;
            Led.Height = 40;
        }

        /// <summary>
        /// Before hiding the LED, its Fill is reset to the colour chosen by MyMatrix.ColorLed (0
        /// red through 5 cyan), so a later plain light-up through code 1 shows that colour rather
        /// than the one the cell last carried. A ColorLed value outside 0 to 5 keeps the old Fill.
        /// </summary>
        private void LightOFFColorled(Ellipse Led)
        {
            switch (MyMatrix.ColorLed)
            {
                case 0: Led.Fill = MyMatrix.gradientRed; break;
                case 1: Led.Fill = MyMatrix.gradientBlue; break;
                case 2: Led.Fill = MyMatrix.gradientGreen; break;
                case 3: Led.Fill = MyMatrix.gradientYellow; break;
                case 4: Led.Fill = MyMatrix.gradientMagenta; break;
                case 5: Led.Fill = MyMatrix.gradientCyan; break;
            }
            Led.Width = 0;
            Led.Height = 0;
        }

        /// <summary>
        /// Used for code 4. The blue, green, yellow, magenta, cyan and brown helpers below serve
        /// codes 5 through 10, in that order.
        /// </summary>
        private void LightONRedled(Ellipse Led)
        {
            Led.Fill = MyMatrix.gradientRed;
            Led.Width = 40;
            Led.Height = 40;
        }
        private void LightONBlueled(Ellipse Led)
        {
            Led.Fill = MyMatrix.gradientBlue;
            Led.Width = 40;
            Led.Height = 40;
        }
        private void LightONGreenled(Ellipse Led)
        {
            Led.Fill = MyMatrix.gradientGreen;
            Led.Width = 40;
            Led.Height = 40;
        }
        private void LightONYellowled(Ellipse Led)
        {
            Led.Fill = MyMatrix.gradientYellow;
            Led.Width = 40;
            Led.Height = 40;
        }

        private void LightONMagentaled(Ellipse Led)
        {
            Led.Fill = MyMatrix.gradientMagenta;
            Led.Width = 40;
            Led.Height = 40;
        }

        private void LightONCyanled(Ellipse Led)
        {
            Led.Fill = MyMatrix.gradientCyan;
            Led.Width = 40;
            Led.Height = 40;
        }

        /// <summary>
        /// Brown has no MyMatrix.ColorLed index, so LightOFFColorled and InitColorLed never choose
        /// it; it appears only when a cell holds code 10.
        /// </summary>
        private void LightONBrownled(Ellipse Led)
        {
            Led.Fill = MyMatrix.gradientBrown;
            Led.Width = 40;
            Led.Height = 40;
        }

        /// <summary>
        /// Applies the colour chosen by MyMatrix.ColorLed (0 red, 1 blue, 2 green, 3 yellow, 4
        /// magenta, 5 cyan) through ColorLed. Any other value applies nothing, the same order as in
        /// LightOFFColorled; keep the two in step.
        /// </summary>
        private void InitColorLed()
        {
            switch (MyMatrix.ColorLed)
            {
                case 0: ColorLed(MyMatrix.gradientRed); break;
                case 1: ColorLed(MyMatrix.gradientBlue); break;
                case 2: ColorLed(MyMatrix.gradientGreen); break;
                case 3: ColorLed(MyMatrix.gradientYellow); break;
                case 4: ColorLed(MyMatrix.gradientMagenta); break;
                case 5: ColorLed(MyMatrix.gradientCyan); break;
            }
        }

    }
}
