using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace e_led_me
{
    public partial class Page1 : PhoneApplicationPage
    {

        /// <summary>
        /// Paints the preset pattern on the 20-row by 12-column LED grid. Each square gets exactly
        /// one fill: rows 1-5 blue (60), rows 6-15 split into red columns 1-5 (50), white columns
        /// 6-7 (20) and green columns 8-12 (50), then rows 16-20 yellow (60). That is 240 squares,
        /// the full 20 x 12 grid. The regions never overlap, so the order of the assignment blocks
        /// does not change the result.
        /// </summary>
        private void InitMatrixSimon()
        {
            #region square_1

            // Every call appends new stops to the shared MyMatrix gradients and never clears the
            // existing ones. A second call leaves each gradient holding duplicate stops, so any
            // repeat call has to take that into account.
            GradientStop stop1_1_1 = new GradientStop();
            GradientStop stop1_1_2 = new GradientStop();
            GradientStop stop1_2_1 = new GradientStop();
            GradientStop stop1_2_2 = new GradientStop();
            GradientStop stop1_3_1 = new GradientStop();
            GradientStop stop1_3_2 = new GradientStop();
            GradientStop stop1_4_1 = new GradientStop();
            GradientStop stop1_4_2 = new GradientStop();

            // The white fill keeps full white out to offset 0.3 and fades to black by 0.8, with
            // solid black beyond. This gives a wider bright core and an earlier fade than the
            // coloured fills, which stay bright until 0.5 and reach black only at 1.
            stop1_1_1.Color = Colors.White;
            stop1_1_1.Offset = 0.3;
            stop1_1_2.Color = Colors.Black;
            stop1_1_2.Offset = 0.8;

            // Stops are added with the higher offset first here and colour-first below. The
            // gradient places each stop by its Offset, not by where it sits in the collection, so
            // the order of these Add calls does not affect the rendering.
            MyMatrix.gradientWhite.GradientStops.Add(stop1_1_2);
            MyMatrix.gradientWhite.GradientStops.Add(stop1_1_1);

            // The red, blue, green and yellow fills share one shape: the colour at 0.5 fading to
            // black at 1. Changing one offset makes that colour glow differently from the rest.
            stop1_2_1.Color = Colors.Black;
            stop1_2_1.Offset = 1;
            stop1_2_2.Color = Colors.Red;
            stop1_2_2.Offset = 0.5;

            MyMatrix.gradientRed.GradientStops.Add(stop1_2_2);
            MyMatrix.gradientRed.GradientStops.Add(stop1_2_1);

            stop1_3_1.Color = Colors.Black;
            stop1_3_1.Offset = 1;
            stop1_3_2.Color = Colors.Blue;
            stop1_3_2.Offset = 0.5;

            MyMatrix.gradientBlue.GradientStops.Add(stop1_3_2);
            MyMatrix.gradientBlue.GradientStops.Add(stop1_3_1);


            stop1_4_1.Color = Colors.Black;
            stop1_4_1.Offset = 1;
            stop1_4_2.Color = Colors.Green;
            stop1_4_2.Offset = 0.5;

            MyMatrix.gradientGreen.GradientStops.Add(stop1_4_2);
            MyMatrix.gradientGreen.GradientStops.Add(stop1_4_1);

            // These stops are declared apart from the four pairs above, but they follow the same
            // colour-at-0.5, black-at-1 rule as the other coloured fills.
            GradientStop stop1_5_1 = new GradientStop();
            GradientStop stop1_5_2 = new GradientStop();

            stop1_5_1.Color = Colors.Black;
            stop1_5_1.Offset = 1;
            stop1_5_2.Color = Colors.Yellow;
            stop1_5_2.Offset = 0.5;

            MyMatrix.gradientYellow.GradientStops.Add(stop1_5_2);
            MyMatrix.gradientYellow.GradientStops.Add(stop1_5_1);

            #endregion

            // Each square's Fill points to the same MyMatrix gradient object rather than a copy.
            // Editing a gradient's stops later therefore changes every square that uses it at
            // once.
            LED1_1.Fill = MyMatrix.gradientBlue;
            LED1_2.Fill = MyMatrix.gradientBlue;
            LED1_3.Fill = MyMatrix.gradientBlue;
            LED1_4.Fill = MyMatrix.gradientBlue;
            LED1_5.Fill = MyMatrix.gradientBlue;
            LED1_6.Fill = MyMatrix.gradientBlue;
            LED1_7.Fill = MyMatrix.gradientBlue;
            LED1_8.Fill = MyMatrix.gradientBlue;
            LED1_9.Fill = MyMatrix.gradientBlue;
            LED1_10.Fill = MyMatrix.gradientBlue;
            LED1_11.Fill = MyMatrix.gradientBlue;
            LED1_12.Fill = MyMatrix.gradientBlue;

            LED2_1.Fill = MyMatrix.gradientBlue;
            LED2_2.Fill = MyMatrix.gradientBlue;
            LED2_3.Fill = MyMatrix.gradientBlue;
            LED2_4.Fill = MyMatrix.gradientBlue;
            LED2_5.Fill = MyMatrix.gradientBlue;
            LED2_6.Fill = MyMatrix.gradientBlue;
            LED2_7.Fill = MyMatrix.gradientBlue;
            LED2_8.Fill = MyMatrix.gradientBlue;
            LED2_9.Fill = MyMatrix.gradientBlue;
            LED2_10.Fill = MyMatrix.gradientBlue;
            LED2_11.Fill = MyMatrix.gradientBlue;
            LED2_12.Fill = MyMatrix.gradientBlue;

            LED3_1.Fill = MyMatrix.gradientBlue;
            LED3_2.Fill = MyMatrix.gradientBlue;
            LED3_3.Fill = MyMatrix.gradientBlue;
            LED3_4.Fill = MyMatrix.gradientBlue;
            LED3_5.Fill = MyMatrix.gradientBlue;
            LED3_6.Fill = MyMatrix.gradientBlue;
            LED3_7.Fill = MyMatrix.gradientBlue;
            LED3_8.Fill = MyMatrix.gradientBlue;
            LED3_9.Fill = MyMatrix.gradientBlue;
            LED3_10.Fill = MyMatrix.gradientBlue;
            LED3_11.Fill = MyMatrix.gradientBlue;
            LED3_12.Fill = MyMatrix.gradientBlue;

            LED4_1.Fill = MyMatrix.gradientBlue;
            LED4_2.Fill = MyMatrix.gradientBlue;
            LED4_3.Fill = MyMatrix.gradientBlue;
            LED4_4.Fill = MyMatrix.gradientBlue;
            LED4_5.Fill = MyMatrix.gradientBlue;
            LED4_6.Fill = MyMatrix.gradientBlue;
            LED4_7.Fill = MyMatrix.gradientBlue;
            LED4_8.Fill = MyMatrix.gradientBlue;
            LED4_9.Fill = MyMatrix.gradientBlue;
            LED4_10.Fill = MyMatrix.gradientBlue;
            LED4_11.Fill = MyMatrix.gradientBlue;
            LED4_12.Fill = MyMatrix.gradientBlue;

            LED5_1.Fill = MyMatrix.gradientBlue;
            LED5_2.Fill = MyMatrix.gradientBlue;
            LED5_3.Fill = MyMatrix.gradientBlue;
            LED5_4.Fill = MyMatrix.gradientBlue;
            LED5_5.Fill = MyMatrix.gradientBlue;
            LED5_6.Fill = MyMatrix.gradientBlue;
            LED5_7.Fill = MyMatrix.gradientBlue;
            LED5_8.Fill = MyMatrix.gradientBlue;
            LED5_9.Fill = MyMatrix.gradientBlue;
            LED5_10.Fill = MyMatrix.gradientBlue;
            LED5_11.Fill = MyMatrix.gradientBlue;
            LED5_12.Fill = MyMatrix.gradientBlue;

            // The red block covers only columns 1-5 of rows 6-15. Columns 6-7 of those rows are
            // left for the white block and columns 8-12 for the green block.
            LED6_1.Fill = MyMatrix.gradientRed;
            LED6_2.Fill = MyMatrix.gradientRed;
            LED6_3.Fill = MyMatrix.gradientRed;
            LED6_4.Fill = MyMatrix.gradientRed;
            LED6_5.Fill = MyMatrix.gradientRed;

            LED7_1.Fill = MyMatrix.gradientRed;
            LED7_2.Fill = MyMatrix.gradientRed;
            LED7_3.Fill = MyMatrix.gradientRed;
            LED7_4.Fill = MyMatrix.gradientRed;
            LED7_5.Fill = MyMatrix.gradientRed;

            LED8_1.Fill = MyMatrix.gradientRed;
            LED8_2.Fill = MyMatrix.gradientRed;
            LED8_3.Fill = MyMatrix.gradientRed;
            LED8_4.Fill = MyMatrix.gradientRed;
            LED8_5.Fill = MyMatrix.gradientRed;

            LED9_1.Fill = MyMatrix.gradientRed;
            LED9_2.Fill = MyMatrix.gradientRed;
            LED9_3.Fill = MyMatrix.gradientRed;
            LED9_4.Fill = MyMatrix.gradientRed;
            LED9_5.Fill = MyMatrix.gradientRed;

            LED10_1.Fill = MyMatrix.gradientRed;
            LED10_2.Fill = MyMatrix.gradientRed;
            LED10_3.Fill = MyMatrix.gradientRed;
            LED10_4.Fill = MyMatrix.gradientRed;
            LED10_5.Fill = MyMatrix.gradientRed;

            LED11_1.Fill = MyMatrix.gradientRed;
            LED11_2.Fill = MyMatrix.gradientRed;
            LED11_3.Fill = MyMatrix.gradientRed;
            LED11_4.Fill = MyMatrix.gradientRed;
            LED11_5.Fill = MyMatrix.gradientRed;

            LED12_1.Fill = MyMatrix.gradientRed;
            LED12_2.Fill = MyMatrix.gradientRed;
            LED12_3.Fill = MyMatrix.gradientRed;
            LED12_4.Fill = MyMatrix.gradientRed;
            LED12_5.Fill = MyMatrix.gradientRed;

            LED13_1.Fill = MyMatrix.gradientRed;
            LED13_2.Fill = MyMatrix.gradientRed;
            LED13_3.Fill = MyMatrix.gradientRed;
            LED13_4.Fill = MyMatrix.gradientRed;
            LED13_5.Fill = MyMatrix.gradientRed;

            LED14_1.Fill = MyMatrix.gradientRed;
            LED14_2.Fill = MyMatrix.gradientRed;
            LED14_3.Fill = MyMatrix.gradientRed;
            LED14_4.Fill = MyMatrix.gradientRed;
            LED14_5.Fill = MyMatrix.gradientRed;

            LED15_1.Fill = MyMatrix.gradientRed;
            LED15_2.Fill = MyMatrix.gradientRed;
            LED15_3.Fill = MyMatrix.gradientRed;
            LED15_4.Fill = MyMatrix.gradientRed;
            LED15_5.Fill = MyMatrix.gradientRed;

            // Green starts at column 8, leaving columns 6 and 7 between red and green for the
            // white column. Shifting these column ranges without also moving the white block
            // leaves squares unpainted or painted twice.
            LED6_8.Fill = MyMatrix.gradientGreen;
            LED6_9.Fill = MyMatrix.gradientGreen;
            LED6_10.Fill = MyMatrix.gradientGreen;
            LED6_11.Fill = MyMatrix.gradientGreen;
            LED6_12.Fill = MyMatrix.gradientGreen;


            LED7_8.Fill = MyMatrix.gradientGreen;
            LED7_9.Fill = MyMatrix.gradientGreen;
            LED7_10.Fill = MyMatrix.gradientGreen;
            LED7_11.Fill = MyMatrix.gradientGreen;
            LED7_12.Fill = MyMatrix.gradientGreen;

            LED8_8.Fill = MyMatrix.gradientGreen;
            LED8_9.Fill = MyMatrix.gradientGreen;
            LED8_10.Fill = MyMatrix.gradientGreen;
            LED8_11.Fill = MyMatrix.gradientGreen;
            LED8_12.Fill = MyMatrix.gradientGreen;

            LED9_8.Fill = MyMatrix.gradientGreen;
            LED9_9.Fill = MyMatrix.gradientGreen;
            LED9_10.Fill = MyMatrix.gradientGreen;
            LED9_11.Fill = MyMatrix.gradientGreen;
            LED9_12.Fill = MyMatrix.gradientGreen;

            LED10_8.Fill = MyMatrix.gradientGreen;
            LED10_9.Fill = MyMatrix.gradientGreen;
            LED10_10.Fill = MyMatrix.gradientGreen;
            LED10_11.Fill = MyMatrix.gradientGreen;
            LED10_12.Fill = MyMatrix.gradientGreen;

            LED11_8.Fill = MyMatrix.gradientGreen;
            LED11_9.Fill = MyMatrix.gradientGreen;
            LED11_10.Fill = MyMatrix.gradientGreen;
            LED11_11.Fill = MyMatrix.gradientGreen;
            LED11_12.Fill = MyMatrix.gradientGreen;

            LED12_8.Fill = MyMatrix.gradientGreen;
            LED12_9.Fill = MyMatrix.gradientGreen;
            LED12_10.Fill = MyMatrix.gradientGreen;
            LED12_11.Fill = MyMatrix.gradientGreen;
            LED12_12.Fill = MyMatrix.gradientGreen;

            LED13_8.Fill = MyMatrix.gradientGreen;
            LED13_9.Fill = MyMatrix.gradientGreen;
            LED13_10.Fill = MyMatrix.gradientGreen;
            LED13_11.Fill = MyMatrix.gradientGreen;
            LED13_12.Fill = MyMatrix.gradientGreen;

            LED14_8.Fill = MyMatrix.gradientGreen;
            LED14_9.Fill = MyMatrix.gradientGreen;
            LED14_10.Fill = MyMatrix.gradientGreen;
            LED14_11.Fill = MyMatrix.gradientGreen;
            LED14_12.Fill = MyMatrix.gradientGreen;

            LED15_8.Fill = MyMatrix.gradientGreen;
            LED15_9.Fill = MyMatrix.gradientGreen;
            LED15_10.Fill = MyMatrix.gradientGreen;
            LED15_11.Fill = MyMatrix.gradientGreen;
            LED15_12.Fill = MyMatrix.gradientGreen;

            // The yellow rows 16-20 span all 12 columns, matching the full-width blue rows 1-5 at
            // the top.
            LED16_1.Fill = MyMatrix.gradientYellow;
            LED16_2.Fill = MyMatrix.gradientYellow;
            LED16_3.Fill = MyMatrix.gradientYellow;
            LED16_4.Fill = MyMatrix.gradientYellow;
            LED16_5.Fill = MyMatrix.gradientYellow;
            LED16_6.Fill = MyMatrix.gradientYellow;
            LED16_7.Fill = MyMatrix.gradientYellow;
            LED16_8.Fill = MyMatrix.gradientYellow;
            LED16_9.Fill = MyMatrix.gradientYellow;
            LED16_10.Fill = MyMatrix.gradientYellow;
            LED16_11.Fill = MyMatrix.gradientYellow;
            LED16_12.Fill = MyMatrix.gradientYellow;

            LED17_1.Fill = MyMatrix.gradientYellow;
            LED17_2.Fill = MyMatrix.gradientYellow;
            LED17_3.Fill = MyMatrix.gradientYellow;
            LED17_4.Fill = MyMatrix.gradientYellow;
            LED17_5.Fill = MyMatrix.gradientYellow;
            LED17_6.Fill = MyMatrix.gradientYellow;
            LED17_7.Fill = MyMatrix.gradientYellow;
            LED17_8.Fill = MyMatrix.gradientYellow;
            LED17_9.Fill = MyMatrix.gradientYellow;
            LED17_10.Fill = MyMatrix.gradientYellow;
            LED17_11.Fill = MyMatrix.gradientYellow;
            LED17_12.Fill = MyMatrix.gradientYellow;

            LED18_1.Fill = MyMatrix.gradientYellow;
            LED18_2.Fill = MyMatrix.gradientYellow;
            LED18_3.Fill = MyMatrix.gradientYellow;
            LED18_4.Fill = MyMatrix.gradientYellow;
            LED18_5.Fill = MyMatrix.gradientYellow;
            LED18_6.Fill = MyMatrix.gradientYellow;
            LED18_7.Fill = MyMatrix.gradientYellow;
            LED18_8.Fill = MyMatrix.gradientYellow;
            LED18_9.Fill = MyMatrix.gradientYellow;
            LED18_10.Fill = MyMatrix.gradientYellow;
            LED18_11.Fill = MyMatrix.gradientYellow;
            LED18_12.Fill = MyMatrix.gradientYellow;

            LED19_1.Fill = MyMatrix.gradientYellow;
            LED19_2.Fill = MyMatrix.gradientYellow;
            LED19_3.Fill = MyMatrix.gradientYellow;
            LED19_4.Fill = MyMatrix.gradientYellow;
            LED19_5.Fill = MyMatrix.gradientYellow;
            LED19_6.Fill = MyMatrix.gradientYellow;
            LED19_7.Fill = MyMatrix.gradientYellow;
            LED19_8.Fill = MyMatrix.gradientYellow;
            LED19_9.Fill = MyMatrix.gradientYellow;
            LED19_10.Fill = MyMatrix.gradientYellow;
            LED19_11.Fill = MyMatrix.gradientYellow;
            LED19_12.Fill = MyMatrix.gradientYellow;

            LED20_1.Fill = MyMatrix.gradientYellow;
            LED20_2.Fill = MyMatrix.gradientYellow;
            LED20_3.Fill = MyMatrix.gradientYellow;
            LED20_4.Fill = MyMatrix.gradientYellow;
            LED20_5.Fill = MyMatrix.gradientYellow;
            LED20_6.Fill = MyMatrix.gradientYellow;
            LED20_7.Fill = MyMatrix.gradientYellow;
            LED20_8.Fill = MyMatrix.gradientYellow;
            LED20_9.Fill = MyMatrix.gradientYellow;
            LED20_10.Fill = MyMatrix.gradientYellow;
            LED20_11.Fill = MyMatrix.gradientYellow;
            LED20_12.Fill = MyMatrix.gradientYellow;

            //White Squares

            LED8_6.Fill = MyMatrix.gradientWhite;
            // This two-column white strip (columns 6-7, rows 6-15) fills the gap between the red
            // and green blocks. The row order here differs from the blocks above, but each square
            // is set only once, so the order does not matter.
            LED8_7.Fill = MyMatrix.gradientWhite;
            LED6_6.Fill = MyMatrix.gradientWhite;
            LED6_7.Fill = MyMatrix.gradientWhite;
            LED7_6.Fill = MyMatrix.gradientWhite;
            LED7_7.Fill = MyMatrix.gradientWhite;
            LED9_6.Fill = MyMatrix.gradientWhite;
            LED9_7.Fill = MyMatrix.gradientWhite;
            LED10_6.Fill = MyMatrix.gradientWhite;
            LED10_7.Fill = MyMatrix.gradientWhite;
            LED11_6.Fill = MyMatrix.gradientWhite;
            LED11_7.Fill = MyMatrix.gradientWhite;
            LED12_6.Fill = MyMatrix.gradientWhite;
            LED12_7.Fill = MyMatrix.gradientWhite;
            LED13_6.Fill = MyMatrix.gradientWhite;
            LED13_7.Fill = MyMatrix.gradientWhite;
            LED14_6.Fill = MyMatrix.gradientWhite;
            LED14_7.Fill = MyMatrix.gradientWhite;
            LED15_6.Fill = MyMatrix.gradientWhite;
            LED15_7.Fill = MyMatrix.gradientWhite;
        }
    }
}
