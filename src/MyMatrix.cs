using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Microsoft.Phone.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.IO.IsolatedStorage;

namespace e_led_me
{
    /// <summary>
    /// Class qui représente la Matrice de Led avec ses propriétés et ses caractères
    /// </summary>
    public partial class MyMatrix
    {
        //==============================\\
        //===TAILLE DE LA MATRICE LED====\\ 
        //==============================\\ 

        //taille d'affichage de la matrice de Led en largeur
        public const int WidthMatrix = 20;

        //taille d'affichage de la matrice de Led en hauteur
        public const int HeightMatrix = 12;

        //taille de l'affichage qui contient les panels simulant les Leds
        public const int SimonDimension = 500;


        //========================================\\
        //===GERER LA SAUVEGARDE DES DONNEES USER====\\ 
        //========================================\\ 

        //Class qui gère isolement les réglages dans la mémoire du telephone
        private static IsolatedStorageSettings UserConfig = IsolatedStorageSettings.ApplicationSettings;

        //Compteur de caractères affiché pour effectuer le défilement
        public static int TrailerCount = 29;

        //position en X d'un clic sur la matrice --> utilisé pour colorer ou non une led
        public static double TapX;

        //position en Y d'un clic sur la matrice --> utilisé pour colorer ou non une led
        public static double TapY;

        //ligne de la Led sélectionnée par l'utilisateur
        public static int SelectedLEDX;

        //colonne de la Led sélectionnée par l'utilisateur
        public static int SelectedLEDY;

        //Version du Programme affichée dans l'onglet Apropos
        public static string ProgrammVersion;

        //Version du programme --> true si version gratuite, false si version Pro
        public static bool IsEvaluationProgramm;

        //Compteur du temps utilisée pour la version d'évaluation du programme
        public static int EvaluationTimerClock;

        //Version de la langue du programme : US ou FR
        public static int LanguageVersion;

        //texte affiché sur la matrice
        public static string UserText;

        //texte affiché sur la matrice formaté en Ascii
        public static string UserTextFormating;

        //Vitesse d'affichage du texte
        public static double SpeedText;

        //cycle du message à l'infini
        public static bool LoopMode;

        //Index du caractère Ascii actuellement choisi par rapport à la liste sélectionnée
        public static int UserTextIndex;

        //Mode Horloge affiche l'heure actuelle du programme de la matrice
        public static bool ClockMode;

        //Mode Ascii code les messages en texte que l'on peut décoder plus tard
        public static bool AsciiMode;

        //Mode wallpaper affiche un motif de Leds en fond du texte
        public static bool WallpaperOn;

        //Mode Sleep, affiche un texte qui défile en permanence
        public static bool SleepModeOn;

        //Mode Applications , affiche les jeux et autres fonctionnalités
        public static bool AppsMode;

        //numéro de la fonctionnalité choisie par l'user, utilisée pour le lancement depuis une autre context
        public static int AppItem;

        //Action souhaité par un user sur une led via le clic
        public static string MovingLed;

        //vitesse du serpent
        public static int SpeedSnake;

        //taille du serpent
        public static int SnakeLength;

        //position en x du serpent
        public static int PositionSnakeX;
        //position en y du serpent
        public static int PositionSnakeY;

        //coordonnées en x tirées au sort pour la nourriture du serpent
        public static Random RandomX = new Random();
        //coordonnées en y tirées au sort pour la nourriture du serpent
        public static Random RandomY = new Random(~Environment.TickCount);

        //position en x de la nourriture du serpent
        public static int BonusPositionSnakeX;
        //position en y de la nourriture du serpent
        public static int BonusPositionSnakeY = (int)DateTime.Now.ToOADate();

        //Score du joueur
        public static int SnakePoint;

        //Score maximum du joueur
        public static int SnakePointRecord;

        //vitesse de mouvement des X vers la gauche
        public static int SpeedSpace;

        //position en x du vaisseau
        public static int PositionSpaceX;

        //position en y
        public static int PositionSpaceY;

        //score en nombre de lasers touchés
        public static int SpacePoint = 0;

        //Score maximum
        public static int SpacePointRecord;

        //vitesse en Ms des séquences / différents par niveau (-100, -50, -30, -20, -10)
        public static int SpeedSimon;

        //Liste de 1000 couleurs tirées au sort
        public static int[] SimonMemory;

        //Score du joueur (1 point = 1 couleurs différentes trouvée par le joueur)
        public static int SimonPoint;

        //compteur des séquences passées
        public static int SimonPointCount;

        //Score maximum à battre
        public static int SimonPointRecord;

        //Led allumée si true, sinon, Led éteinte
        public static bool SimonIsLight;

        //couleur tapée par l'user sur l'écran
        public static int SimonUserPress;

        //Indique si une séquence est terminée pour changer de mode (true = sortie du jeu)
        public static bool SimonIsEndSequence;

        //vitesse de déplacement du pacman
        public static int SpeedPacman;

        //position en x
        public static int PositionPacmanX;

        //position en y
        public static int PositionPacmanY;

        //action de l'user sur le joystick
        public static int PacmanUserPress;

        //Score
        public static int PacmanPoint;

        //score maximal
        public static int PacmanPointRecord;

        //position en x des différents monstres
        public static int PositionPacmanMonster1X;
        /// <summary>
        /// Monster N uses the pair PositionPacmanMonsterNX / PositionPacmanMonsterNY. Both members
        /// of a pair must be updated together, or a monster is drawn at a mixed position.
        /// </summary>
        public static int PositionPacmanMonster2X;
        public static int PositionPacmanMonster3X;
        public static int PositionPacmanMonster4X;

        //position en y des différents monstres
        public static int PositionPacmanMonster1Y;
        /// <summary>
        /// Y coordinates follow the same numbering as the X fields above, 1 to 4.
        /// </summary>
        public static int PositionPacmanMonster2Y;
        public static int PositionPacmanMonster3Y;
        public static int PositionPacmanMonster4Y;

        //sens du déplacement des monstres (true = à droite, false = à gauche)
        public static bool PacmanMonsterMove;

        //position aléatoire des différents monstres (chaque 1 tour)
        public static int PacmanMonsterRandomPositionX;
        /// <summary>
        /// Redrawn once per turn, together with PacmanMonsterRandomPositionX.
        /// </summary>
        public static int PacmanMonsterRandomPositionY;

        //vitesse de déroulement du mastermind (indispensable de passer par un DispatcherTimer pour gérer le temps entre chaque point)
        public static int MastermindSpeed;

        //Score du jouer. Commence à 15 points, et -1 point à chaque essai manqué pour obtenir le résultat final
        public static int MastermindPoint;

        //score record
        public static int MastermindPointRecord = 20;

        //Liste des propositions choisies par le joueur (4 au total)
        public static int[] MastermindUserProposition;

        //Liste des solutions choisies par l'API
        public static int[] MastermindSolution;

        //Led en cours d'affichage
        public static int MastermindCurrentLED;

        //Led est allumé si true
        public static bool MastermindCurrentLEDIsLightning;

        //Bien Placés dans la solution du joueur par rapport à celle de l'API
        public static int MastermindGoodPosition;

        //mal placée par le joueur
        public static bool MastermindIsWrongPosition;

        //compteur du nombre de mal placés par le joueur (il y en a 4 au total max)
        public static int MastermindWrongPosition;

        //Fin de partie si true, fin de séquence de flashy, il faut quitter
        public static bool MastermindIsGameFinish;

        //couleur de la bulle sélectionnée
        public static int SelectedColorBubble;

        //Compteur des bulles descendues en bas du panneau
        public static int BubbleCount;

        //Score du joueur
        public static int BubblePoint;

        //score maxi
        public static int BubblePointRecord;

        //Jeu Stoppé si true, sinon continuer
        public static bool IsGameEnd;

        //Position en X du tetris Block pour chaque block
        public static int[] TetrisBlock1x;

        //position en Y du tetris Block pour chaque block
        public static int[] TetrisBlock1y;

        //vitesse de défilement du Tetris Block tout au long du jeu
        public static int TetrisSpeed = 10;

        //différents block en fonction du niveau du joueur
        public static int[] Block0 = { 0, 0, 0, 1, 1, 0, 1, 1, 7 };
        /// <summary>
        /// BlockN is rotation state N (CurrentTetrisBlock): four cells as (row, column) pairs at
        /// 0 to 7, copied into TetrisBlock1x/TetrisBlock1y with an offset, and the colour at 8.
        /// The cell order is the one the state's tests in UpdateTetris and UserPushTetris read.
        /// </summary>
        public static int[] Block1 = { 0, 0, 1, 0, 2, 0, 3, 0, 9 };
        public static int[] Block2 = { 0, 0, 0, 1, 0, 2, 0, 3, 9 };
        public static int[] Block3 = { 0, 0, 0, 1, 1, 1, 1, 2, 4 };
        public static int[] Block4 = { 0, 1, 1, 1, 1, 0, 2, 0, 4 };
        public static int[] Block5 = { 0, 2, 0, 1, 1, 1, 1, 0, 6 };
        public static int[] Block6 = { 0, 0, 1, 0, 1, 1, 2, 1, 6 };
        public static int[] Block7 = { 1, 0, 1, 1, 0, 1, 1, 2, 8 };
        public static int[] Block8 = { 0, 1, 1, 1, 1, 0, 2, 1, 8 };
        public static int[] Block9 = { 0, 0, 0, 1, 0, 2, 1, 1, 8 };
        public static int[] Block10 = { 0, 0, 1, 0, 1, 1, 2, 0, 8 };
        public static int[] Block11 = { 0, 0, 1, 0, 1, 1, 1, 2, 5 };
        public static int[] Block12 = { 2, 0, 2, 1, 0, 1, 1, 1, 5 };
        public static int[] Block13 = { 0, 0, 0, 1, 0, 2, 1, 2, 5 };
        public static int[] Block14 = { 0, 0, 0, 1, 1, 0, 2, 0, 5 };
        public static int[] Block15 = { 1, 0, 1, 1, 1, 2, 0, 2, 10 };
        public static int[] Block16 = { 0, 0, 0, 1, 1, 1, 2, 1, 10 };
        /// <summary>
        /// Families: 0 square, 1-2 line, 3-4 and 5-6 the two zigzags, 7-10 T, 11-14 J, 15-18 L.
        /// Every state of a family has the same colour, which NewTetrisPiece reads from the first.
        /// </summary>
        public static int[] Block17 = { 0, 0, 0, 1, 0, 2, 1, 0, 10 };
        public static int[] Block18 = { 0, 0, 1, 0, 2, 0, 2, 1, 10 };

        //block actuellement en train de descendre
        public static int CurrentTetrisBlock;

        //couleur du block actuel
        public static int CurrentTetrisBlockColor;

        //sert à calculer la ligne que l'user a réussi à compléter
        public static int CurrentTetrisBlockLine;

        //score du headup en fonction d'une ligne complété
        public static int TetrisPoint;

        //score maximal
        public static int TetrisPointRecord;

        //score du panel de droite dans les jeux à 2 ou 4 joueurs
        public static int ScorePanelRight;

        //score du panel de gauche dans les jeux à 2 ou 4 joueurs
        public static int ScorePanelLeft;

        //score du gagnant à Pong
        public static int ScorePanelRightMatchWin;
        /// <summary>
        /// Match wins are counted apart from ScorePanelRight and ScorePanelLeft, which hold the
        /// points inside the current match.
        /// </summary>
        public static int ScorePanelLeftMatchWin;

        //Option inversante si true
        public static bool InvertMode;

        //numéro et caractérsitiques de l'ascii choisi en cours
        public static int AsciiIndex;

        //couleur de l'Ascii choisi
        public static int AsciiItem;

        //combien d'Ascii différents en mode continu
        public static int AsciiTotalNumber;

        //séparateur ":" allumé si true (pour l'affichage de l'heure)
        public static bool ClockSeparator;

        //couleurs choisie des leds affichées (8 au total + 3 couleurs de secours)
        public static int ColorLed;

        //options des jeux / effets sonores activés ou désactivés
        public static bool SoundEffects;

        /// <summary>
        /// Caractéristiques pour afficher les Leds sur un fond blanc
        /// </summary>
        public static RadialGradientBrush gradientRed;
        /// <summary>
        /// One brush per LED colour, eight in all, matching the eight main colours counted in
        /// ColorLed.
        /// </summary>
        public static RadialGradientBrush gradientBlue;
        public static RadialGradientBrush gradientGreen;
        public static RadialGradientBrush gradientYellow;
        public static RadialGradientBrush gradientMagenta;
        public static RadialGradientBrush gradientCyan;
        public static RadialGradientBrush gradientWhite;
        public static RadialGradientBrush gradientBrown;

        /// <summary>
        /// Différentes infos de la version d' evaluation 
        /// </summary>
        public static string EvaluationVersionUS;
        /// <summary>
        /// Each text comes as a US and an FR pair, one for each language LanguageVersion can
        /// select.
        /// </summary>
        public static string EvaluationVersionLongUS;
        public static string EvaluationVersionLimitationUS;
        public static string EvaluationVersionFR;
        public static string EvaluationVersionLongFR;
        public static string EvaluationVersionLimitationFR;

        /// <summary>
        /// Textes par défaut affiché sur la matrice quand le téléphone n'a pas rentré de texte 
        /// </summary>
        public static string DefaultLedTextUS;
        /// <summary>
        /// Same text as DefaultLedTextUS, in French.
        /// </summary>
        public static string DefaultLedTextFR;

        /// <summary>
        /// Version Gratuite (1) ou Version Pro (0)
        /// </summary>
        public static int FreeModeVersion;

        /// <summary>
        /// Les 10 mémoires pour stocker vos textes pour restauration par la suite
        /// </summary>
        public static string MemoryText1;
        /// <summary>
        /// These ten slots are saved and restored under the keys MemoryText1 to MemoryText10.
        /// Adding a slot means adding it to both Sauvegarde and Restauration.
        /// </summary>
        public static string MemoryText2;
        public static string MemoryText3;
        public static string MemoryText4;
        public static string MemoryText5;
        public static string MemoryText6;
        public static string MemoryText7;
        public static string MemoryText8;
        public static string MemoryText9;
        public static string MemoryText10;

        //==============================\\
        //=====MATRICE QUI AFFICHE======\\
        //=====LES LEDS ET SES EFFETS===\\
        //==============================\\

        //grille qui contient les Leds qui forment le caractère désiré (Valeur = 0)
        public static int[,] MatrixLed;

        /// <summary>
        /// Lettre finale affichée sur la matrice
        /// </summary>
        public static int LetterIndex;

        //==============================\\
        //==========AFFICHAGE===========\\
        //=========DES CARACTERES=======\\
        //==============================\\

        #region "Ascii Char"

        public static int[,] LetterUpA;
        /// <summary>
        /// Each glyph is a grid of LED values copied into MatrixLed to draw that character; 0 marks
        /// an unlit LED, as in MatrixLed itself.
        /// </summary>
        public static int[,] LetterUpB;
        public static int[,] LetterUpC;
        public static int[,] LetterUpD;
        public static int[,] LetterUpE;
        public static int[,] LetterUpF;
        public static int[,] LetterUpG;
        public static int[,] LetterUpH;
        public static int[,] LetterUpI;
        public static int[,] LetterUpJ;
        public static int[,] LetterUpK;
        public static int[,] LetterUpL;
        public static int[,] LetterUpM;
        public static int[,] LetterUpN;
        public static int[,] LetterUpO;
        public static int[,] LetterUpP;
        public static int[,] LetterUpQ;
        public static int[,] LetterUpR;
        public static int[,] LetterUpS;
        public static int[,] LetterUpT;
        public static int[,] LetterUpU;
        public static int[,] LetterUpV;
        public static int[,] LetterUpW;
        public static int[,] LetterUpX;
        public static int[,] LetterUpY;
        public static int[,] LetterUpZ;
        public static int[,] LetterDwA;
        /// <summary>
        /// The numbered variants of a letter (A2 to A7, E2 to E5, U2) are separate glyphs for the
        /// same base letter.
        /// </summary>
        public static int[,] LetterDwA2;
        public static int[,] LetterDwA3;
        public static int[,] LetterDwA4;
        public static int[,] LetterDwA5;
        public static int[,] LetterDwA6;
        public static int[,] LetterDwA7;
        public static int[,] LetterDwB;
        public static int[,] LetterDwC;
        public static int[,] LetterDwD;
        public static int[,] LetterDwE;
        public static int[,] LetterDwE2;
        public static int[,] LetterDwE3;
        public static int[,] LetterDwE4;
        public static int[,] LetterDwE5;
        public static int[,] LetterDwF;
        public static int[,] LetterDwG;
        public static int[,] LetterDwH;
        public static int[,] LetterDwI;
        public static int[,] LetterDwJ;
        public static int[,] LetterDwK;
        public static int[,] LetterDwL;
        public static int[,] LetterDwM;
        public static int[,] LetterDwN;
        public static int[,] LetterDwO;
        public static int[,] LetterDwP;
        public static int[,] LetterDwQ;
        public static int[,] LetterDwR;
        public static int[,] LetterDwS;
        public static int[,] LetterDwT;
        public static int[,] LetterDwU;
        public static int[,] LetterDwU2;
        public static int[,] LetterDwV;
        public static int[,] LetterDwW;
        public static int[,] LetterDwX;
        public static int[,] LetterDwY;
        public static int[,] LetterDwZ;
        /// <summary>
        /// Digit glyphs are also used by the clock display, together with the ":" separator driven
        /// by ClockSeparator.
        /// </summary>
        public static int[,] Letter1;
        public static int[,] Letter2;
        public static int[,] Letter3;
        public static int[,] Letter4;
        public static int[,] Letter5;
        public static int[,] Letter6;
        public static int[,] Letter7;
        public static int[,] Letter8;
        public static int[,] Letter9;
        public static int[,] Letter0;
        public static int[,] LetterSpace;
        public static int[,] LetterTiret;
        public static int[,] LetterUnder;
        public static int[,] LetterDot;
        public static int[,] LetterVir;
        public static int[,] LetterDou;
        public static int[,] LetterPipe;
        public static int[,] LetterApp;
        public static int[,] LetterApp2;
        public static int[,] LetterExc;
        public static int[,] LetterInt;
        public static int[,] LetterAro;
        public static int[,] LetterSharp;
        public static int[,] LetterPercent;
        public static int[,] LetterDollar;
        public static int[,] LetterAnd;
        public static int[,] LetterEuro;
        public static int[,] LetterPar1;
        public static int[,] LetterPar2;
        public static int[,] LetterBrack1;
        public static int[,] LetterBrack2;
        public static int[,] LetterBrac1;
        public static int[,] LetterBrac2;
        public static int[,] LetterArrow1;
        public static int[,] LetterArrow2;
        public static int[,] LetterDoubleArrow1;
        public static int[,] LetterDoubleArrow2;
        public static int[,] LetterSlash;
        public static int[,] LetterAntiSlash;
        public static int[,] LetterCircle;
        public static int[,] LetterOneOnTwo;
        public static int[,] LetterThreeOnFour;
        public static int[,] LetterOneOnFour;
        public static int[,] LetterExposantTwo;
        public static int[,] LetterExposantThree;
        public static int[,] LetterCSlash;
        public static int[,] LetterLivres;
        public static int[,] LetterYen;
        public static int[,] LetterRound1;
        public static int[,] LetterRound2;
        public static int[,] LetterCorner1;
        public static int[,] LetterTilde;
        public static int[,] LetterAcute;
        public static int[,] LetterGrave;
        #endregion

        #region "Leds Drawing Char"

        /// <summary>
        /// Drawings use the same LED grid format as the character glyphs, so they can go into
        /// MatrixLed the same way.
        /// </summary>
        public static int[,] ILoveYou;
        public static int[,] Smiley;
        public static int[,] ArrowR;
        public static int[,] ArrowL;
        public static int[,] Disco;
        public static int[,] Sexy;
        public static int[,] Snow;
        public static int[,] Yes;
        public static int[,] No;
        public static int[,] NiceShot;
        public static int[,] Open;
        public static int[,] Close;
        public static int[,] Happy;
        public static int[,] Sad;
        public static int[,] Tongue;
        public static int[,] MouthSlash;
        public static int[,] Exclamation;
        public static int[,] Interrogation;
        public static int[,] Male;
        public static int[,] Female;
        public static int[,] Pong;
        public static int[,] Countdown;
        public static int[,] Warning;
        public static int[,] Around;
        public static int[,] Stroboscope;
        public static int[,] Snake;
        public static int[,] Waveform;
        public static int[,] Ball;
        public static int[,] Laser;
        public static int[,] GameOver;
        public static int[,] Bones;
        public static int[,] FrenchKiss;
        public static int[,] MyHeart;
        public static int[,] Pharmacy;
        public static int[,] Microphone;
        public static int[,] Space;
        /// <summary>
        /// PacmanMap holds the maze drawn as the background of the Pacman game.
        /// </summary>
        public static int[,] PacmanMap;
        public static int[,] HeadsortailsHead;
        public static int[,] HeadsortailsTails;

        #endregion

        /// <summary>
        /// Fonction pour initialiser la matrice à O lorsque on démarquer un mode
        /// </summary>
        /// <returns></returns>
        public Boolean InitMatrix()
        {
            // The first index runs over WidthMatrix (20) and the second over HeightMatrix (12), so
            // MatrixLed must already be allocated with at least [20, 12] bounds before this is
            // called. A null grid throws NullReferenceException, and a smaller one throws
            // IndexOutOfRangeException partway through, leaving the grid half cleared.
            for (int line = 0; line < MyMatrix.WidthMatrix; line++)
            {
                for (int column = 0; column < MyMatrix.HeightMatrix; column++)
                {
                    // Zero is the "off" value for a LED, so after this loop the whole 20 × 12
                    // display is dark, whatever mode drew on it before.
                    MyMatrix.MatrixLed[line, column] = 0;
                }
            }
            // The result is always true; callers cannot use it to tell whether the clear took
            // place.
            return true;
        }

        /// <summary>
        /// lire les paramètres souhaité par l'user et les mets dans leurs propre variable
        /// </summary>
        public static void Restauration()
        {
            // Every key is optional: a missing key leaves the field at its current value. On a
            // first run that is the field's default (null, 0 or false), or its initializer, such
            // as TetrisSpeed = 10. The key names must stay identical to the ones written in
            // Sauvegarde, or saved values are silently ignored on the next start.
            if (IsolatedStorageSettings.ApplicationSettings.Contains("UserText"))
            {
                // Each read is an unboxing cast, so the stored value must have exactly the field's
                // type. Here a string is expected; any other stored type throws
                // InvalidCastException and stops the restore, leaving later keys unread.
                UserText = (string)IsolatedStorageSettings.ApplicationSettings["UserText"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("SpeedText"))
            {
                // SpeedText is stored as a double. A boxed int saved under this key (for example 5
                // rather than 5.0) would make this cast throw, so Sauvegarde must keep writing the
                // double field.
                SpeedText = (double)IsolatedStorageSettings.ApplicationSettings["SpeedText"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("LoopMode"))
            {
                LoopMode = (bool)IsolatedStorageSettings.ApplicationSettings["LoopMode"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("ColorLed"))
            {
                // ColorLed and the other int settings must be stored as boxed int; a long or short
                // under the same key fails the cast.
                ColorLed = (int)IsolatedStorageSettings.ApplicationSettings["ColorLed"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("AsciiMode"))
            {
                AsciiMode = (bool)IsolatedStorageSettings.ApplicationSettings["AsciiMode"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("AppsMode"))
            {
                AppsMode = (bool)IsolatedStorageSettings.ApplicationSettings["AppsMode"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("ClockMode"))
            {
                ClockMode = (bool)IsolatedStorageSettings.ApplicationSettings["ClockMode"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("AsciiItem"))
            {
                AsciiItem = (int)IsolatedStorageSettings.ApplicationSettings["AsciiItem"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("AppItem"))
            {
                AppItem = (int)IsolatedStorageSettings.ApplicationSettings["AppItem"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("InvertMode"))
            {
                InvertMode = (bool)IsolatedStorageSettings.ApplicationSettings["InvertMode"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("SoundEffects"))
            {
                SoundEffects = (bool)IsolatedStorageSettings.ApplicationSettings["SoundEffects"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("WallpaperOn"))
            {
                WallpaperOn = (bool)IsolatedStorageSettings.ApplicationSettings["WallpaperOn"];
            }
            // The ten memory slots are restored one key per slot, MemoryText1 to MemoryText10. A
            // slot never saved keeps its current value, null on a first run.
            if (IsolatedStorageSettings.ApplicationSettings.Contains("MemoryText1"))
            {
                MemoryText1 = (string)IsolatedStorageSettings.ApplicationSettings["MemoryText1"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("MemoryText2"))
            {
                MemoryText2 = (string)IsolatedStorageSettings.ApplicationSettings["MemoryText2"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("MemoryText3"))
            {
                MemoryText3 = (string)IsolatedStorageSettings.ApplicationSettings["MemoryText3"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("MemoryText4"))
            {
                MemoryText4 = (string)IsolatedStorageSettings.ApplicationSettings["MemoryText4"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("MemoryText5"))
            {
                MemoryText5 = (string)IsolatedStorageSettings.ApplicationSettings["MemoryText5"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("MemoryText6"))
            {
                MemoryText6 = (string)IsolatedStorageSettings.ApplicationSettings["MemoryText6"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("MemoryText7"))
            {
                MemoryText7 = (string)IsolatedStorageSettings.ApplicationSettings["MemoryText7"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("MemoryText8"))
            {
                MemoryText8 = (string)IsolatedStorageSettings.ApplicationSettings["MemoryText8"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("MemoryText9"))
            {
                MemoryText9 = (string)IsolatedStorageSettings.ApplicationSettings["MemoryText9"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("MemoryText10"))
            {
                MemoryText10 = (string)IsolatedStorageSettings.ApplicationSettings["MemoryText10"];
            }
            // High scores are restored here. A record absent from storage stays at its field
            // value on a first run: 0, or 20 for MastermindPointRecord, as ResetRecords sets them.
            if (IsolatedStorageSettings.ApplicationSettings.Contains("SnakePointRecord"))
            {
                SnakePointRecord = (int)IsolatedStorageSettings.ApplicationSettings["SnakePointRecord"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("SpacePointRecord"))
            {
                SpacePointRecord = (int)IsolatedStorageSettings.ApplicationSettings["SpacePointRecord"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("SimonPointRecord"))
            {
                SimonPointRecord = (int)IsolatedStorageSettings.ApplicationSettings["SimonPointRecord"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("PacmanPointRecord"))
            {
                PacmanPointRecord = (int)IsolatedStorageSettings.ApplicationSettings["PacmanPointRecord"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("MastermindPointRecord"))
            {
                MastermindPointRecord = (int)IsolatedStorageSettings.ApplicationSettings["MastermindPointRecord"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("BubblePointRecord"))
            {
                BubblePointRecord = (int)IsolatedStorageSettings.ApplicationSettings["BubblePointRecord"];
            }
            if (IsolatedStorageSettings.ApplicationSettings.Contains("TetrisPointRecord"))
            {
                TetrisPointRecord = (int)IsolatedStorageSettings.ApplicationSettings["TetrisPointRecord"];
            }
        }

        /// <summary>
        /// fonction qui enregistre les paramètres choisi par l'utilisateur
        /// </summary>
        public static void Sauvegarde()
        {
            // Add throws ArgumentException when the key already exists, so each entry is written
            // with Add the first time and through the indexer afterwards. The value is boxed with
            // the field's own type, which is what the casts in Restauration rely on. UserConfig is
            // IsolatedStorageSettings.ApplicationSettings, the store Restauration reads.
            if (!UserConfig.Contains("UserText"))
                UserConfig.Add("UserText", UserText);
            else
                UserConfig["UserText"] = UserText;

            // Stored as the double field, so Restauration's (double) cast matches.
            if (!UserConfig.Contains("SpeedText"))
                UserConfig.Add("SpeedText", SpeedText);
            else
                UserConfig["SpeedText"] = SpeedText;

            if (!UserConfig.Contains("LoopMode"))
                UserConfig.Add("LoopMode", LoopMode);
            else
                UserConfig["LoopMode"] = LoopMode;

            if (!UserConfig.Contains("ColorLed"))
                UserConfig.Add("ColorLed", ColorLed);
            else
                UserConfig["ColorLed"] = ColorLed;

            if (!UserConfig.Contains("AsciiMode"))
                UserConfig.Add("AsciiMode", AsciiMode);
            else
                UserConfig["AsciiMode"] = AsciiMode;

            if (!UserConfig.Contains("AppsMode"))
                UserConfig.Add("AppsMode", AppsMode);
            else
                UserConfig["AppsMode"] = AppsMode;

            if (!UserConfig.Contains("ClockMode"))
                UserConfig.Add("ClockMode", ClockMode);
            else
                UserConfig["ClockMode"] = ClockMode;

            if (!UserConfig.Contains("AsciiItem"))
                UserConfig.Add("AsciiItem", AsciiItem);
            else
                UserConfig["AsciiItem"] = AsciiItem;

            if (!UserConfig.Contains("AppItem"))
                UserConfig.Add("AppItem", AppItem);
            else
                UserConfig["AppItem"] = AppItem;

            if (!UserConfig.Contains("InvertMode"))
                UserConfig.Add("InvertMode", InvertMode);
            else
                UserConfig["InvertMode"] = InvertMode;

            if (!UserConfig.Contains("SoundEffects"))
                UserConfig.Add("SoundEffects", SoundEffects);
            else
                UserConfig["SoundEffects"] = SoundEffects;

            if (!UserConfig.Contains("WallpaperOn"))
                UserConfig.Add("WallpaperOn", WallpaperOn);
            else
                UserConfig["WallpaperOn"] = WallpaperOn;

            // A null MemoryText is stored as null and comes back as null on restore; the cast in
            // Restauration accepts it for a string.
            if (!UserConfig.Contains("MemoryText1"))
                UserConfig.Add("MemoryText1", MemoryText1);
            else
                UserConfig["MemoryText1"] = MemoryText1;

            if (!UserConfig.Contains("MemoryText2"))
                UserConfig.Add("MemoryText2", MemoryText2);
            else
                UserConfig["MemoryText2"] = MemoryText2;

            if (!UserConfig.Contains("MemoryText3"))
                UserConfig.Add("MemoryText3", MemoryText3);
            else
                UserConfig["MemoryText3"] = MemoryText3;

            if (!UserConfig.Contains("MemoryText4"))
                UserConfig.Add("MemoryText4", MemoryText4);
            else
                UserConfig["MemoryText4"] = MemoryText4;

            if (!UserConfig.Contains("MemoryText5"))
                UserConfig.Add("MemoryText5", MemoryText5);
            else
                UserConfig["MemoryText5"] = MemoryText5;

            if (!UserConfig.Contains("MemoryText6"))
                UserConfig.Add("MemoryText6", MemoryText6);
            else
                UserConfig["MemoryText6"] = MemoryText6;

            if (!UserConfig.Contains("MemoryText7"))
                UserConfig.Add("MemoryText7", MemoryText7);
            else
                UserConfig["MemoryText7"] = MemoryText7;

            if (!UserConfig.Contains("MemoryText8"))
                UserConfig.Add("MemoryText8", MemoryText8);
            else
                UserConfig["MemoryText8"] = MemoryText8;

            if (!UserConfig.Contains("MemoryText9"))
                UserConfig.Add("MemoryText9", MemoryText9);
            else
                UserConfig["MemoryText9"] = MemoryText9;

            if (!UserConfig.Contains("MemoryText10"))
                UserConfig.Add("MemoryText10", MemoryText10);
            else
                UserConfig["MemoryText10"] = MemoryText10;

            // Records are stored as they currently are in memory. Calling ResetRecords and then
            // this method persists the reset values.
            if (!UserConfig.Contains("SnakePointRecord"))
                UserConfig.Add("SnakePointRecord", SnakePointRecord);
            else
                UserConfig["SnakePointRecord"] = SnakePointRecord;

            if (!UserConfig.Contains("SpacePointRecord"))
                UserConfig.Add("SpacePointRecord", SpacePointRecord);
            else
                UserConfig["SpacePointRecord"] = SpacePointRecord;

            if (!UserConfig.Contains("SimonPointRecord"))
                UserConfig.Add("SimonPointRecord", SimonPointRecord);
            else
                UserConfig["SimonPointRecord"] = SimonPointRecord;

            if (!UserConfig.Contains("PacmanPointRecord"))
                UserConfig.Add("PacmanPointRecord", PacmanPointRecord);
            else
                UserConfig["PacmanPointRecord"] = PacmanPointRecord;

            if (!UserConfig.Contains("MastermindPointRecord"))
                UserConfig.Add("MastermindPointRecord", MastermindPointRecord);
            else
                UserConfig["MastermindPointRecord"] = MastermindPointRecord;

            if (!UserConfig.Contains("BubblePointRecord"))
                UserConfig.Add("BubblePointRecord", BubblePointRecord);
            else
                UserConfig["BubblePointRecord"] = BubblePointRecord;

            if (!UserConfig.Contains("TetrisPointRecord"))
                UserConfig.Add("TetrisPointRecord", TetrisPointRecord);
            else
                UserConfig["TetrisPointRecord"] = TetrisPointRecord;

            // The Add and indexer calls above only change the in-memory dictionary; Save writes
            // the whole set to isolated storage in one step. Removing it leaves the stored copy
            // out of step with the fields.
            UserConfig.Save();
        }

        /// <summary>
        /// reset tous les records des scores souhaités par l'user
        /// </summary>
        public static void ResetRecords()
        {
            // Only the in-memory records change here; nothing is written until Sauvegarde runs.
            MyMatrix.SnakePointRecord = 0;
            MyMatrix.SpacePointRecord = 0;
            MyMatrix.SimonPointRecord = 0;
            MyMatrix.PacmanPointRecord = 0;
            // Unlike the other games, the Mastermind record resets to 20 instead of 0. Any code
            // that compares a Mastermind score with this record has to keep working from that
            // starting value.
            MyMatrix.MastermindPointRecord = 20;
            MyMatrix.BubblePointRecord = 0;
            MyMatrix.TetrisPointRecord = 0;
        }

        /// <summary>
        /// Message d'alerte en mode gratuit qui ne peut pas proposer certaines fonctionnalités (qui sont en mode payant)
        /// </summary>
        /// <param name="message"></param>
        public static void TrialAd(string message)
        {
            // The box shows only an OK button, so the result carries no choice and is not read.
            // MessageBox.Show blocks until the user dismisses it, so it must be called on the UI
            // thread.
            MessageBox.Show(message, "-=e-LeD Me=-", MessageBoxButton.OK);
        }
    }
}
