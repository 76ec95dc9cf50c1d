/*
 * Runs a falling-block game on the shared MyMatrix LED grid, plus simpler display modes: a
 * two-sided score panel, an all-lit grid, a random two-way pick and a timer-driven party show. A
 * piece is four cells kept in TetrisBlock1x (rows) and TetrisBlock1y (columns). ChooseBlockTetris
 * writes those cells only when a shape fits, NewTetrisPieceChoose draws a random shape at row 0,
 * column 5, and RotationBlockTetris steps CurrentTetrisBlock around its shape's cycle.
 * NewTetrisPiece copies the cells into MatrixLed, then VerificationLigneTetris removes full rows
 * through DeleteLigneTetris and adjusts TetrisPoint and TetrisSpeed before the next piece is
 * drawn.
 */
using Microsoft.Phone.Controls;

using System;


using System.IO.IsolatedStorage;




using System.Windows;

using System.Windows.Media;

using System.Windows.Media.Animation;


using System.Windows.Threading;



namespace e_led_me

{
    public partial class Page1 : PhoneApplicationPage

    {



        /// <summary>
        /// Tries to place a shape. BlockSelected holds four row/column pairs, with rows at even
        /// indices and columns at odd ones, and a colour at index 8. offsety is added to every row
        /// and offsetx to every column. Only when all four moved cells lie inside the grid and hold
        /// 0 in MatrixLed are they written out and the colour taken; otherwise nothing changes, and
        /// callers rely on that to detect a refused move. For example, pairs
        /// (0,0),(0,1),(1,0),(1,1) with offsets 0 and 5 give cells (0,5),(0,6),(1,5),(1,6).
        /// </summary>
        private void ChooseBlockTetris(int[] BlockSelected, int offsety, int offsetx) 

        {// Verification Bord Ecran

            // Rows are the first MatrixLed index and are bounded by WidthMatrix; columns are the
            // second and are bounded by HeightMatrix. All bounds tests come before the lookups,
            // and && stops at the first false term, so MatrixLed is never read out of range.
            if (

                   (BlockSelected[0] + offsety >= 0) &&

                     (BlockSelected[2] + offsety >= 0) && 

                    (BlockSelected[4] + offsety >= 0) &&

                    (BlockSelected[6] + offsety >= 0) &&

                    (BlockSelected[1] + offsetx >= 0) &&

                    (BlockSelected[3] + offsetx >= 0) &&

                    (BlockSelected[5] + offsetx >= 0) &&

                    (BlockSelected[7] + offsetx >= 0) &&

                    (BlockSelected[0] + offsety < MyMatrix.WidthMatrix) &&

                    (BlockSelected[2] + offsety < MyMatrix.WidthMatrix) &&

                    (BlockSelected[4] + offsety < MyMatrix.WidthMatrix) &&

                    (BlockSelected[6] + offsety < MyMatrix.WidthMatrix) &&

                    (BlockSelected[1] + offsetx < MyMatrix.HeightMatrix) &&

                    (BlockSelected[3] + offsetx < MyMatrix.HeightMatrix) &&

                    (BlockSelected[5] + offsetx < MyMatrix.HeightMatrix) &&

                    (BlockSelected[7] + offsetx < MyMatrix.HeightMatrix) &&

                    (MyMatrix.MatrixLed[BlockSelected[0] + offsety, BlockSelected[1] + offsetx] == 0) &&

                    (MyMatrix.MatrixLed[BlockSelected[2] + offsety, BlockSelected[3] + offsetx] == 0) &&

                    (MyMatrix.MatrixLed[BlockSelected[4] + offsety, BlockSelected[5] + offsetx] == 0) &&

                    (MyMatrix.MatrixLed[BlockSelected[6] + offsety, BlockSelected[7] + offsetx] == 0)

                   ) 

            {

                //Pas de collision

                MyMatrix.TetrisBlock1x[0] = BlockSelected[0] + offsety;

                // Offsets added to the even entries are stored as rows in TetrisBlock1x, and those
                // added to the odd entries as columns in TetrisBlock1y. NewTetrisPiece later
                // indexes MatrixLed with the x value first and the y value second.
                MyMatrix.TetrisBlock1y[0] = BlockSelected[1] + offsetx;

                MyMatrix.TetrisBlock1x[1] = BlockSelected[2] + offsety;

                MyMatrix.TetrisBlock1y[1] = BlockSelected[3] + offsetx;

                MyMatrix.TetrisBlock1x[2] = BlockSelected[4] + offsety;

                MyMatrix.TetrisBlock1y[2] = BlockSelected[5] + offsetx;

                MyMatrix.TetrisBlock1x[3] = BlockSelected[6] + offsety;

                MyMatrix.TetrisBlock1y[3] = BlockSelected[7] + offsetx;

                //verification border droite

                while (!((MyMatrix.TetrisBlock1y[0] < MyMatrix.HeightMatrix) && 

                       (MyMatrix.TetrisBlock1y[1] < MyMatrix.HeightMatrix) &&

                       (MyMatrix.TetrisBlock1y[2] < MyMatrix.HeightMatrix) &&

                       (MyMatrix.TetrisBlock1y[3] < MyMatrix.HeightMatrix)) )

                {
 
                    MyMatrix.TetrisBlock1y[0]--;

                    MyMatrix.TetrisBlock1y[1]--;

                    MyMatrix.TetrisBlock1y[2]--;

                    MyMatrix.TetrisBlock1y[3]--;                    

                }

                //verification border gauche

                while (!((MyMatrix.TetrisBlock1y[0] >= 0) &&

                        (MyMatrix.TetrisBlock1y[1] >= 0) &&

                        (MyMatrix.TetrisBlock1y[2] >= 0) &&

                        (MyMatrix.TetrisBlock1y[3] >= 0)))

                {

                    MyMatrix.TetrisBlock1y[0]++;

                    MyMatrix.TetrisBlock1y[1]++;

                    MyMatrix.TetrisBlock1y[2]++;

                    MyMatrix.TetrisBlock1y[3]++;

                }
                
                // The colour comes from the same table as the cells, so CurrentTetrisBlockColor
                // changes only together with a successful placement.
                MyMatrix.CurrentTetrisBlockColor = BlockSelected[8];

            }

                

        }



        /// <summary>
        /// Turns the falling piece by switching CurrentTetrisBlock to the next state of its shape
        /// and re-placing it around its second cell (index 1), which acts as the pivot. The cycles
        /// are 1↔2, 3↔4, 5↔6, 7→8→9→10→7, 11→12→13→14→11 and 15→16→17→18→15. State 0 and any other
        /// value match no branch and leave the piece as it is.
        /// </summary>
        private void RotationBlockTetris() { //rotation 

            // A turn that ChooseBlockTetris refuses leaves the cells as they were; the state goes
            // back with them at the end, so CurrentTetrisBlock always matches the cells.
            int previousTetrisBlock = MyMatrix.CurrentTetrisBlock;
            // Copies are needed here rather than references: ChooseBlockTetris writes into these
            // same arrays, and the comparison at the end must see the cells as they were before
            // the turn.
            int[] previousBlock1x = (int[])MyMatrix.TetrisBlock1x.Clone();
            int[] previousBlock1y = (int[])MyMatrix.TetrisBlock1y.Clone();

            //verification si lon ne depasse pas le bord de l'écran

            if (MyMatrix.CurrentTetrisBlock == 1)

            {

                MyMatrix.CurrentTetrisBlock = 2;

                // The pivot column is pulled one to the left only when that keeps it at 0 or more.
                // For example, a pivot at row 4, column 0 gives offsets 3 and 0 rather than 3 and
                // -1, so the turn is not refused just for a negative column.
                if (MyMatrix.TetrisBlock1y[1] > 0) //pour pas depasser sur la droite

                    ChooseBlockTetris(MyMatrix.Block2, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1] - 1);

                else

                    ChooseBlockTetris(MyMatrix.Block2, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1]);

            }

            else if (MyMatrix.CurrentTetrisBlock == 2)

            {

                MyMatrix.CurrentTetrisBlock = 1;

                // Going back from state 2 places Block1 directly on the pivot with no shift,
                // undoing the row and column step used when entering state 2.
                ChooseBlockTetris(MyMatrix.Block1, MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1]);

            }

            else if (MyMatrix.CurrentTetrisBlock == 3)

            {

                // The turns out of states 3, 5 and 11 also place the new shape directly on the
                // pivot, with no row or column shift.
                MyMatrix.CurrentTetrisBlock = 4;

                ChooseBlockTetris(MyMatrix.Block4, MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1]); 

            }

            else if (MyMatrix.CurrentTetrisBlock == 4)

            {

                MyMatrix.CurrentTetrisBlock = 3;

                // This turn steps two columns left, so the guard needs a pivot column above 1.
                // With column 1 the shift would give -1, so the unshifted column is used instead.
                if (MyMatrix.TetrisBlock1y[1] > 1) //pour pas depasser sur la droite

                    ChooseBlockTetris(MyMatrix.Block3, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1] - 2); 

                else

                    ChooseBlockTetris(MyMatrix.Block3, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1]);      

            }

            else if (MyMatrix.CurrentTetrisBlock == 5) 

            {

                MyMatrix.CurrentTetrisBlock = 6;

                ChooseBlockTetris(MyMatrix.Block6, MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1]); 

            }

            else if (MyMatrix.CurrentTetrisBlock == 6)

            {

                MyMatrix.CurrentTetrisBlock = 5;

                if (MyMatrix.TetrisBlock1y[1] > 0) //pour pas depasser sur la droite

                    ChooseBlockTetris(MyMatrix.Block5, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1] - 1); 

                else

                    ChooseBlockTetris(MyMatrix.Block5, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1]); 

            }          

            else if (MyMatrix.CurrentTetrisBlock == 7)

            {

                MyMatrix.CurrentTetrisBlock = 8;

                if (MyMatrix.TetrisBlock1y[1] > 0) //pour pas depasser sur la droite

                    ChooseBlockTetris(MyMatrix.Block8, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1] - 1); 

                else

                    ChooseBlockTetris(MyMatrix.Block8, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1]); 

            }

            else if (MyMatrix.CurrentTetrisBlock == 8)

            {

                // From state 8 only the column may move; the row offset is the pivot row itself.
                MyMatrix.CurrentTetrisBlock = 9;

                if (MyMatrix.TetrisBlock1y[1] > 0) //pour pas depasser sur la droite

                    ChooseBlockTetris(MyMatrix.Block9, MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] - 1); 

                else

                    ChooseBlockTetris(MyMatrix.Block9, MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1]); 

            }

            else if (MyMatrix.CurrentTetrisBlock == 9)

            {

                MyMatrix.CurrentTetrisBlock = 10;

                // The turns out of states 9 and 17 shift only the row, never the column, so they
                // need no column guard.
                ChooseBlockTetris(MyMatrix.Block10, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1]); 

            }

            else if (MyMatrix.CurrentTetrisBlock == 10)

            {

                MyMatrix.CurrentTetrisBlock = 7;                                

                if (MyMatrix.TetrisBlock1y[1] > 0) //pour pas depasser sur la droite

                    ChooseBlockTetris(MyMatrix.Block7, MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] - 1); 

                else

                    ChooseBlockTetris(MyMatrix.Block7, MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1]); 

            }

            else if (MyMatrix.CurrentTetrisBlock == 11)

            {

                MyMatrix.CurrentTetrisBlock = 12;

                ChooseBlockTetris(MyMatrix.Block12, MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1]); 

            }

            else if (MyMatrix.CurrentTetrisBlock == 12)

            {

                MyMatrix.CurrentTetrisBlock = 13;

                if (MyMatrix.TetrisBlock1y[1] > 0) //pour pas depasser sur la droite

                    ChooseBlockTetris(MyMatrix.Block13, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1] - 1); 

                else

                    ChooseBlockTetris(MyMatrix.Block13, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1]); 
             
            }

            else if (MyMatrix.CurrentTetrisBlock == 13)

            {

                MyMatrix.CurrentTetrisBlock = 14;

                if (MyMatrix.TetrisBlock1y[1] > 0) //pour pas depasser sur la droite

                    ChooseBlockTetris(MyMatrix.Block14, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1] - 1); 

                else

                    ChooseBlockTetris(MyMatrix.Block14, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1]); 
           
            }

            else if (MyMatrix.CurrentTetrisBlock == 14)

            {

                MyMatrix.CurrentTetrisBlock = 11;

                if (MyMatrix.TetrisBlock1y[1] > 0) //pour pas depasser sur la droite

                    ChooseBlockTetris(MyMatrix.Block11, MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] - 1); 
       
                else

                    ChooseBlockTetris(MyMatrix.Block11, MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1]); 

            }

            else if (MyMatrix.CurrentTetrisBlock == 15)

            {

                MyMatrix.CurrentTetrisBlock = 16;

                if (MyMatrix.TetrisBlock1y[1] > 0) //pour pas depasser sur la droite

                    ChooseBlockTetris(MyMatrix.Block16, MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] - 1); 

                else

                    ChooseBlockTetris(MyMatrix.Block16, MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1]); 
   
            }

            else if (MyMatrix.CurrentTetrisBlock == 16)

            {

                MyMatrix.CurrentTetrisBlock = 17;

                if (MyMatrix.TetrisBlock1y[1] > 0) //pour pas depasser sur la droite

                    ChooseBlockTetris(MyMatrix.Block17, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1] - 1); 

                else

                    ChooseBlockTetris(MyMatrix.Block17, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1]); 
      
            }

            else if (MyMatrix.CurrentTetrisBlock == 17)

            {

                MyMatrix.CurrentTetrisBlock = 18;

                ChooseBlockTetris(MyMatrix.Block18, MyMatrix.TetrisBlock1x[1] - 1, MyMatrix.TetrisBlock1y[1]); 
  
            }

            else if (MyMatrix.CurrentTetrisBlock == 18)

            {

                MyMatrix.CurrentTetrisBlock = 15;

                if (MyMatrix.TetrisBlock1y[1] > 0) //pour pas depasser sur la droite

                    ChooseBlockTetris(MyMatrix.Block15, MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1] - 1); 

                else

                    ChooseBlockTetris(MyMatrix.Block15, MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1]); 
  
            }

            // If no branch ran or the placement was refused, the cells still equal the snapshot
            // and the state number is put back. A turn that happens to land on exactly the same
            // cells is handled the same way.
            if (System.Linq.Enumerable.SequenceEqual(previousBlock1x, MyMatrix.TetrisBlock1x) && System.Linq.Enumerable.SequenceEqual(previousBlock1y, MyMatrix.TetrisBlock1y))
                MyMatrix.CurrentTetrisBlock = previousTetrisBlock;

        }


        private void NewTetrisPiece() {

            // NewTetrisPieceChoose sets CurrentTetrisBlockLine to 0 when it draws a piece. If a
            // piece is locked while the value is still 0, EndTetrisGame runs first, and the piece
            // is still written to the grid afterwards.
            if (MyMatrix.CurrentTetrisBlockLine == 0) 

            {

                EndTetrisGame();

            }

            //dessin de la piece ok

            int CurrentColorPiece=0;

            

            // The lock colour is the index-8 entry of the first block in the shape's family, so
            // every rotation state of one shape locks in the same colour. A state outside 0 to 18
            // keeps the colour at 0.
            switch ( MyMatrix.CurrentTetrisBlock )
	        {		 

            case 0: //qu'une seule rotation (Normale à gauche)

                CurrentColorPiece = MyMatrix.Block0[8];

                break;

            case 1: //une seule rotation

            case 2:

                CurrentColorPiece = MyMatrix.Block1[8];

                break;

            case 3: //une seule rotation

            case 4:

                CurrentColorPiece = MyMatrix.Block3[8];

                break;

            case 5:

            case 6:

                CurrentColorPiece = MyMatrix.Block5[8];                    

                break;

            case 7:

            case 8:

            case 9:

            case 10:

                CurrentColorPiece = MyMatrix.Block7[8];

                break;

            case 11:

            case 12:

            case 13:

            case 14:

                CurrentColorPiece = MyMatrix.Block11[8];

                break;

            case 15:

            case 16:

            case 17:

            case 18:

                CurrentColorPiece = MyMatrix.Block15[8];

                break;

        	}

            // Writing the four cells into MatrixLed turns the moving piece into fixed blocks,
            // which later ChooseBlockTetris checks treat as occupied.
            MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[0], MyMatrix.TetrisBlock1y[0]] = CurrentColorPiece;

            MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[1], MyMatrix.TetrisBlock1y[1]] = CurrentColorPiece;

            MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[2], MyMatrix.TetrisBlock1y[2]] = CurrentColorPiece;

            MyMatrix.MatrixLed[MyMatrix.TetrisBlock1x[3], MyMatrix.TetrisBlock1y[3]] = CurrentColorPiece;

            // Row clearing has to follow the write so the piece's own cells count toward full
            // rows. The next piece is drawn only afterwards, so its placement test sees the board
            // after rows have dropped.
            VerificationLigneTetris();

            NewTetrisPieceChoose();
        }



        private void NewTetrisPieceChoose() {

            MyMatrix.CurrentTetrisBlockLine = 0;

            // Next(100) gives 0 to 99, and the ranges below cover that span with no gaps or
            // overlaps, so exactly one assignment runs. The odds are 7% state 1, 9% state 0, 14%
            // state 7, 20% state 3, 20% state 5, 15% state 11 and 15% state 15. A draw of 42, for
            // instance, falls in 30 to 49 and yields state 3.
            int RandomPiece = MyMatrix.RandomX.Next(100);

            if (RandomPiece < 7)

                MyMatrix.CurrentTetrisBlock = 1;

            if (RandomPiece >= 7 && RandomPiece < 16)

                MyMatrix.CurrentTetrisBlock = 0;

            if (RandomPiece >= 16 && RandomPiece < 30)

                MyMatrix.CurrentTetrisBlock = 7;

            if (RandomPiece >= 30 && RandomPiece < 50)

                MyMatrix.CurrentTetrisBlock = 3;

            if (RandomPiece >= 50 && RandomPiece < 70)

                MyMatrix.CurrentTetrisBlock = 5;

            if (RandomPiece >= 70 && RandomPiece < 85)

                MyMatrix.CurrentTetrisBlock = 11;

            if (RandomPiece >= 85 && RandomPiece < 100)

                MyMatrix.CurrentTetrisBlock = 15;

            

            // Each family is set to one starting state, and its first block table is placed with
            // rows shifted by 0 and columns by 5.
            switch ( MyMatrix.CurrentTetrisBlock )
	        {		 

            case 0: //qu'une seule rotation (Normale à gauche)

                ChooseBlockTetris(MyMatrix.Block0, 0, 5);

                break;
               
            case 1: //une seule rotation

            case 2: 

                // A draw of state 1 becomes state 2 and uses Block2, so that piece always first
                // appears in its second orientation.
                MyMatrix.CurrentTetrisBlock = 2;

                ChooseBlockTetris(MyMatrix.Block2, 0, 5); 

                break;

            case 3: //une seule rotation

            case 4:

                MyMatrix.CurrentTetrisBlock = 3;

                ChooseBlockTetris(MyMatrix.Block3, 0, 5); 
 
                break;

            case 5:

            case 6:

                MyMatrix.CurrentTetrisBlock = 5;

                ChooseBlockTetris(MyMatrix.Block5, 0, 5);                

                break;

            case 7:

            case 8:

            case 9:

            case 10:

                MyMatrix.CurrentTetrisBlock = 7;

                ChooseBlockTetris(MyMatrix.Block7, 0, 5); 

                break;

            case 11:

            case 12:

            case 13:

            case 14:

                MyMatrix.CurrentTetrisBlock = 11;

                ChooseBlockTetris(MyMatrix.Block11, 0, 5); 

                break;

            case 15:

            case 16:

            case 17:

            case 18:

                MyMatrix.CurrentTetrisBlock = 15; 

                ChooseBlockTetris(MyMatrix.Block15, 0, 5); 

                break;

        	}

        }







        /// <summary>
        /// Scans rows from index 0 upward, removes each row whose cells are all nonzero, and scores
        /// by how many rows went in this one pass.
        /// </summary>
        private void VerificationLigneTetris() {

            bool LigneOK = true;

            int NbLignTetrisOK=0;

            // Scanning upward works with the shift in DeleteLigneTetris. After row L is removed,
            // row L holds the old row L-1, which was already checked and found not full, so the
            // scan can continue at L+1 without missing a row.
            for (int ligne = 0; ligne < MyMatrix.WidthMatrix; ligne++)

            {

                for (int col = 0; col < MyMatrix.HeightMatrix; col++)

                {

                    // A single 0 anywhere marks the row as not full; the inner loop still runs
                    // over the rest of the row.
                    if (MyMatrix.MatrixLed[ligne, col] == 0){

                        LigneOK = false;

                    }

                }
                if (LigneOK)
                {

                    DeleteLigneTetris(ligne);

                    NbLignTetrisOK++;

                }

                // The flag is reset for the next row whether or not this row was removed.
                LigneOK = true;

            }

            
            //gestion des points et vitesse de déplacement

            switch (NbLignTetrisOK)
            {

                // One to four rows pay 100, 250, 500 or 1000 points. Any other count adds nothing,
                // since there is no default case.
                case 0:

                    break;
                   
                case 1:

                    MyMatrix.TetrisPoint += 100;

                    break;

                case 2:

                    MyMatrix.TetrisPoint += 250;

                    break;

                case 3:

                    MyMatrix.TetrisPoint += 500;

                    break;

                case 4:

                    MyMatrix.TetrisPoint += 1000;

                    break;
            }

            // TetrisSpeed changes only once TetrisPoint passes 1000, then drops by 100 per band.
            // For example, 4800 points gives 700, 5000 still gives 700, 5001 gives 600, and
            // anything over 250000 gives 100. At 1000 points or fewer the value is left as it was.
            if (MyMatrix.TetrisPoint > 1000 && MyMatrix.TetrisPoint <= 5000) MyMatrix.TetrisSpeed = 700;

            if (MyMatrix.TetrisPoint > 5000 && MyMatrix.TetrisPoint <= 15000) MyMatrix.TetrisSpeed = 600;

            if (MyMatrix.TetrisPoint > 15000 && MyMatrix.TetrisPoint <= 30000) MyMatrix.TetrisSpeed = 500;

            if (MyMatrix.TetrisPoint > 30000 && MyMatrix.TetrisPoint <= 50000) MyMatrix.TetrisSpeed = 400;

            if (MyMatrix.TetrisPoint > 50000 && MyMatrix.TetrisPoint <= 100000) MyMatrix.TetrisSpeed = 300;

            if (MyMatrix.TetrisPoint > 100000 && MyMatrix.TetrisPoint <= 250000) MyMatrix.TetrisSpeed = 200;

            if (MyMatrix.TetrisPoint > 250000) MyMatrix.TetrisSpeed = 100;

            NbLignTetrisOK = 0;
        }



        private void DeleteLigneTetris(int Ligne) {

            // This runs once per full row, so clearing several rows in one pass vibrates, plays
            // the sound and refreshes the screen that many times.
            VibrateOn(15);

            PlaySound("TetrisLine.wav");

            // Shifts every row above the cleared one down by one, working from the bottom up so
            // each row is read before it is overwritten. Row 0 then comes in empty.
            for (int i = Ligne; i > 0; i--)

            {

                for (int j = 0; j < MyMatrix.HeightMatrix; j++)

                {

                    MyMatrix.MatrixLed[i, j] = MyMatrix.MatrixLed[i - 1, j];

                }

            }

            // Row 0 has no row above it to copy from, so it is cleared here; without this the old
            // top row would stay and appear twice.
            for (int j = 0; j < MyMatrix.HeightMatrix; j++) MyMatrix.MatrixLed[0, j] = 0;

            RefreshScreen();

        }



        private void EndTetrisGame() {

            // Only a strictly higher score replaces the record, so an equal score leaves it
            // unchanged.
            if (MyMatrix.TetrisPoint > MyMatrix.TetrisPointRecord) MyMatrix.TetrisPointRecord = MyMatrix.TetrisPoint;

            GameOver();
            
        }



        private void ScorePanelConstructor()
        {
            // Both running scores and both match-win counts are reset, and the panel is then
            // drawn, so the grid starts at 00|00.
            MyMatrix.ScorePanelLeft = 0;

            MyMatrix.ScorePanelRight = 0;

            MyMatrix.ScorePanelLeftMatchWin = 0;

            MyMatrix.ScorePanelRightMatchWin = 0;
            ScorePanelUpdate();
        }

        private void ScorePanelUpdate()
        {
            string CurrentPanel;
            string CompleteRight = "";
            // Scores above 99 wrap to 0 so each side fits two characters; for example, 100 becomes
            // 0 and shows as 00.
            if (MyMatrix.ScorePanelRight > 99)
            {
                MyMatrix.ScorePanelRight = 0;
                CompleteRight = "00";
            }

            if (MyMatrix.ScorePanelLeft > 99)
            {
                MyMatrix.ScorePanelLeft = 0;
                CompleteRight = "00";
            }
            // Numbers under 10 get a leading 0, so a left score of 7 and a right score of 12 build
            // the string 07|12.
            if (MyMatrix.ScorePanelRight < 10)
                CompleteRight = "0" + MyMatrix.ScorePanelRight.ToString();
            else
                CompleteRight = MyMatrix.ScorePanelRight.ToString();

            string CompleteLeft = "";
            if (MyMatrix.ScorePanelLeft < 10)
                CompleteLeft = "0" + MyMatrix.ScorePanelLeft.ToString();
            else
                CompleteLeft = MyMatrix.ScorePanelLeft.ToString();

            CurrentPanel = CompleteLeft + "|" + CompleteRight;
            // Each character of the panel string takes a band of four rows: character k fills rows
            // 4k to 4k+3. Each band copies glyph row a-i across all HeightMatrix columns of the
            // matching glyph array.
            for (int i = 0; i < MyMatrix.WidthMatrix; i += 4)
            {                
                // i/4 picks the character for the band that starts at row i; for i = 8 that is the
                // separator.
                switch (CurrentPanel[i / 4])
                {

                    case '1':

                        for (int a = i; a < (i + 4); a++)
                        {
                            for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                            {
                                MyMatrix.MatrixLed[a, j] = MyMatrix.Letter1[a - i, j];
                            }
                        }

                        
                        break;

                    case '2':
                        for (int a = i; a < (i + 4); a++)
                        {
                            for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                            {
                                MyMatrix.MatrixLed[a, j] = MyMatrix.Letter2[a - i, j];
                            }
                        }
                        break;

                    case '3':
                        for (int a = i; a < (i + 4); a++)
                        {
                            for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                            {
                                MyMatrix.MatrixLed[a, j] = MyMatrix.Letter3[a - i, j];
                            }
                        }
                        break;

                    case '4':
                        for (int a = i; a < (i + 4); a++)
                        {
                            for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                            {
                                MyMatrix.MatrixLed[a, j] = MyMatrix.Letter4[a - i, j];
                            }
                        }
                        break;

                    case '5':
                        for (int a = i; a < (i + 4); a++)
                        {
                            for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                            {
                                MyMatrix.MatrixLed[a, j] = MyMatrix.Letter5[a - i, j];
                            }
                        }
                        break;

                    case '6':
                        for (int a = i; a < (i + 4); a++)
                        {
                            for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                            {
                                MyMatrix.MatrixLed[a, j] = MyMatrix.Letter6[a - i, j];
                            }
                        }
                        break;

                    case '7':
                        for (int a = i; a < (i + 4); a++)
                        {
                            for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                            {
                                MyMatrix.MatrixLed[a, j] = MyMatrix.Letter7[a - i, j];
                            }
                        }
                        break;

                    case '8':
                        for (int a = i; a < (i + 4); a++)
                        {
                            for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                            {
                                MyMatrix.MatrixLed[a, j] = MyMatrix.Letter8[a - i, j];
                            }
                        }
                        break;

                    case '9':
                        for (int a = i; a < (i + 4); a++)
                        {
                            for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                            {
                                MyMatrix.MatrixLed[a, j] = MyMatrix.Letter9[a - i, j];
                            }
                        }
                        break;

                    case '0':
                        for (int a = i; a < (i + 4); a++)
                        {
                            for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                            {
                                MyMatrix.MatrixLed[a, j] = MyMatrix.Letter0[a - i, j];
                            }
                        }
                        break;
                    // The separator is drawn from its own glyph array in the same way as the
                    // digits.
                    case '|':
                        for (int a = i; a < (i + 4); a++)
                        {
                            for (int j = 0; j < MyMatrix.HeightMatrix; j++)
                            {
                                MyMatrix.MatrixLed[a, j] = MyMatrix.LetterPipe[a - i, j];
                            }
                        }
                        break;
                }

                // The text, colour and RefreshScreen steps sit inside the band loop, so they run
                // once for each band with the same values. The two match-win counts go at the two
                // ends of the text, with a fixed run of spaces between them.
                DateBlock.Text = MyMatrix.ScorePanelLeftMatchWin + "                                                                                              " + MyMatrix.ScorePanelRightMatchWin;
                // ColorLed values 0 to 5 pick red, blue, green, yellow, magenta or cyan for the
                // text; any other value leaves its colour unchanged.
                switch (MyMatrix.ColorLed)
                {
                    case 0:
                         DateBlock.Foreground = new System.Windows.Media.SolidColorBrush(Colors.Red);
                        break;
                    case 1:
                        DateBlock.Foreground = new System.Windows.Media.SolidColorBrush(Colors.Blue);
                        break;
                    case 2:
                        DateBlock.Foreground = new System.Windows.Media.SolidColorBrush(Colors.Green);
                        break;
                    case 3:
                        DateBlock.Foreground = new System.Windows.Media.SolidColorBrush(Colors.Yellow);
                        break;
                    case 4:
                        DateBlock.Foreground = new System.Windows.Media.SolidColorBrush(Colors.Magenta);
                        break;
                    case 5:
                        DateBlock.Foreground = new System.Windows.Media.SolidColorBrush(Colors.Cyan);
                        break;
                }
                RefreshScreen();
            }
        }

        private void ScorePanelNextMatch()
        {
            // A tied match adds to neither win count. Both scores are then zeroed and the panel is
            // redrawn with the new counts.
            if (MyMatrix.ScorePanelLeft > MyMatrix.ScorePanelRight)
                MyMatrix.ScorePanelLeftMatchWin++;
            if (MyMatrix.ScorePanelLeft < MyMatrix.ScorePanelRight)
                MyMatrix.ScorePanelRightMatchWin++;
            MyMatrix.ScorePanelLeft = 0;
            MyMatrix.ScorePanelRight = 0;
            VibrateOn(10);
            ScorePanelUpdate();
        }

        private void FlashlightConstructor()
        {
            // InitMatrix runs first, then every cell is set to 1, so the whole grid holds one
            // uniform value before the single refresh.
            InitMatrix();
            for (int i = 0; i < MyMatrix.WidthMatrix; i++)
            {
                for (int j = 0; j < MyMatrix.HeightMatrix; j++)

                    MyMatrix.MatrixLed[i, j] = 1;
            }
            RefreshScreen();
        }

        private void HeadsortailsConstructor()
        {
            // RandomX is reseeded from the clock. The cast to int keeps only the low 32 bits of
            // Ticks, so calls made at different moments get different seeds.
            MyMatrix.RandomX = new System.Random((int)System.DateTime.Now.Ticks);
            // Next(2) returns 0 or 1, so exactly one of the two branches runs. The branches differ
            // only in which glyph array is drawn.
            int JeuPileOuFace = MyMatrix.RandomX.Next(2);
            if (JeuPileOuFace == 0)
            {
                // The grid is cleared and refreshed before the colour is reset and the chosen
                // image is drawn, then refreshed once more.
                InitMatrix();
                RefreshScreen();
                InitColorLed();
                UpdateMatrixAscii(MyMatrix.HeadsortailsHead, MyMatrix.HeadsortailsHead[0, 1]);
                RefreshScreen();
            }
            if (JeuPileOuFace == 1)
            {
                InitMatrix();
                RefreshScreen();
                InitColorLed();
                UpdateMatrixAscii(MyMatrix.HeadsortailsTails, MyMatrix.HeadsortailsTails[0, 1]);
                RefreshScreen();
            }

        }

        private void PartyConstructor()
        {
            // Sauvegarde is called before anything else changes, ahead of the random values party
            // mode writes into MyMatrix.
            MyMatrix.Sauvegarde();
            MyMatrix.RandomX=new System.Random((int)System.DateTime.Now.Ticks);
            // Two timers run side by side: TimerLed drives timerAscii_Tick, and TimerParty changes
            // shared settings in MyMatrix. No Interval is set here, so both start with the
            // DispatcherTimer default and get random intervals at the first Party_Tick.
            TimerLed = new DispatcherTimer();
            TimerLed.Tick += new EventHandler(timerAscii_Tick);
            TimerLed.Start();
            TimerParty = new DispatcherTimer();
            TimerParty.Tick += new EventHandler(Party_Tick);
            TimerParty.Start();
        }

        private void Party_Tick(object sender, EventArgs e)
        {
            // Both intervals are redrawn on every party tick: TimerLed gets 0 to 199 ms and
            // TimerParty gets 0 to 299 ms.
            TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.RandomX.Next(200));
            TimerParty.Interval = TimeSpan.FromMilliseconds(MyMatrix.RandomX.Next(300));
            // Next(2) gives 0 or 1, which turns InvertMode off or on with even odds.
            int InvI = MyMatrix.RandomX.Next(2);
            if (InvI == 1)
                MyMatrix.InvertMode = false;
            else
                MyMatrix.InvertMode = true;
            // ColorLed gets a value from 0 to 5, the same six values the score panel maps to
            // colours, before InitColorLed is called.
            MyMatrix.ColorLed = MyMatrix.RandomX.Next(6);
            // AsciiItem is drawn from 0 to AsciiTotalNumber - 1, and AsciiIndex goes back to 0
            // along with it. AsciiTotalNumber must not be negative, since Random.Next throws on a
            // negative bound; a bound of 0 returns 0.
            MyMatrix.AsciiItem = MyMatrix.RandomX.Next(MyMatrix.AsciiTotalNumber);
            InitColorLed();
            MyMatrix.AsciiIndex = 0;
        }
            



    }
}
