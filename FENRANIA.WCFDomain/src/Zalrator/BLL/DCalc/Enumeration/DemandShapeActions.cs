using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public static class DemandShapeActions
    {
        #region STAŁE

        /// <summary>
        /// Nazwa parametru wartości przesunięcia
        /// </summary>
        public const string ParMoveValue = "VALUE";

        /// <summary>
        /// Rotuje kształ o 90 stopni
        /// </summary>
        public const string AcRotate90 = "ROTATE-90";

        /// <summary>
        /// Odbicie lusterkowe wokół osi X
        /// </summary>
        public const string AcFlipVertical = "FLIP-VERTICAL";

        /// <summary>
        /// Odbicie lusterkowe wokół osi Y
        /// </summary>
        public const string AcFlipHorizontal = "FLIP-HORIZONTAL";

        /// <summary>
        /// Move shape to right
        /// </summary>
        public const string AcMoveRight = "MOVE-RIGHT";

        /// <summary>
        /// Move shape to left
        /// </summary>
        public const string AcMoveLeft = "MOVE-LEFT";

        /// <summary>
        /// Move shape to top
        /// </summary>
        public const string AcMoveTop = "MOVE-TOP";

        /// <summary>
        /// Move shape to bottom
        /// </summary>
        public const string AcMoveBottom = "MOVE-BOTTOM";

        #endregion

        #region METODY GLOBALNE

        /// <summary>
        /// The four move actions share one handler, which reads the action name again to pick a
        /// direction.
        /// </summary>
        public static CommandResult Invoke(ObservableCollection<Model.DmdShape> items, string actionName, Dictionary<string, string> parameters)
        {
            //Wyszukiwanie akcji
            switch (actionName)
            {
                //Akcje uniwersalne
                case AcMoveLeft:
                case AcMoveRight:
                case AcMoveBottom:
                case AcMoveTop:
                    return Move(items, actionName, parameters);

                case AcRotate90:
                    return Rotate90(items, parameters);

                //Akcja nieznana
                default:
                    return new CommandResult("Nierozpoznany kod akcji!"); 
            }
        }

        /// <summary>
        /// Przsuwanie kształtu w określonym kierunku
        /// </summary>
        private static CommandResult Move(ObservableCollection<Model.DmdShape> items, string actionName, Dictionary<string, string> parameters)
        {
            try
            {
                // A missing VALUE key gives a null value, which Convert.ToInt32 turns into 0, so
                // the shapes do not move.
                int val = Convert.ToInt32(parameters.Where(k => k.Key == ParMoveValue).FirstOrDefault().Value);

                // Points are changed in place; if parsing fails, no point has been moved yet,
                // since the value is read first.
                foreach (Model.DmdShape shape in items)
                {
                    foreach(Model.DmdPoint p in shape.DmdPoints)
                    {
                        switch (actionName)
                        {
                            //Na góre
                            case AcMoveTop:
                                // Top adds to Y, so larger Y means up in this coordinate system.
                                p.Y += val;
                                break;
                            //Na dół
                            case AcMoveBottom:
                                p.Y -= val;
                                break;
                            //Lewo
                            case AcMoveLeft:
                                p.X -= val;
                                break;
                            //Prawo
                            case AcMoveRight:
                                p.X += val;
                                break;
                        }
                    }
                }

                // An empty CommandResult marks success; any exception becomes a result carrying
                // its message.
                return new CommandResult(); //Sukces
            }
            catch(Exception e)
            {
                //Porażka
                return new CommandResult(e.Message);
            }
        }

        /// <summary>
        /// Obrót o 90 stopni przeciwnie do ruchu wskazówek zegara wokół początku układu, jak
        /// DmdPoint.Rotate(90), bez błędu zaokrągleń: (x, y) daje (-y, x).
        /// </summary>
        private static CommandResult Rotate90(ObservableCollection<Model.DmdShape> items, Dictionary<string, string> parameters)
        {
            foreach (Model.DmdShape shape in items)
            {
                foreach (Model.DmdPoint p in shape.DmdPoints)
                {
                    double x = p.X;
                    p.X = -p.Y;
                    p.Y = x;
                }
            }

            return new CommandResult(); //Sukces
        }

        #endregion
    }
}
