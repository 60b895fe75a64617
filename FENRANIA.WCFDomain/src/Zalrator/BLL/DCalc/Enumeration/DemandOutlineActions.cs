using System.Collections.Generic;

namespace Zalrator.BLL.DCalc.Enumeration
{
    public static class DemandOutlineActions
    {
        #region STAŁE

        /// <summary>
        /// Nazwa parametru wartości przesunięcia
        /// </summary>
        private const string ParMoveValue = "VALUE";

        /// <summary>
        /// Rotuje kształ o 90 stopni
        /// </summary>
        private const string AcRotate90 = "ROTATE-90";

        /// <summary>
        /// Odbicie lusterkowe wokół osi X
        /// </summary>
        private const string AcFlipVertical = "FLIP-VERTICAL";

        /// <summary>
        /// Odbicie lusterkowe wokół osi Y
        /// </summary>
        private const string AcFlipHorizontal = "FLIP-HORIZONTAL";

        /// <summary>
        /// Move shape to right
        /// </summary>
        private const string AcMoveRight = "MOVE-RIGHT";

        /// <summary>
        /// Move shape to left
        /// </summary>
        private const string AcMoveLeft = "MOVE-LEFT";

        /// <summary>
        /// Move shape to top
        /// </summary>
        private const string AcMoveTop = "MOVE-TOP";

        /// <summary>
        /// Move shape to bottom
        /// </summary>
        private const string AcMoveBottom = "MOVE-BOTTOM";


        #endregion

        #region METODY GLOBALNE

        /// <summary>
        /// Only the rotate action is handled at outline level; every other name returns an error
        /// result.
        /// </summary>
        public static CommandResult Invoke(List<Model.DmdOutline> items, string actionName, Dictionary<string, string> parameters)
        {
            //Wyszukiwanie akcji
            switch (actionName)
            {
                //Akcje uniwersalne
                case AcRotate90:
                    return Rotate90(items, parameters);
                   
                //Akcja nieznana
                default:
                    // An unknown action gives a CommandResult carrying the message, not an
                    // exception.
                    return new CommandResult("Nierozpoznany kod akcji!");
            }
        }

        private static CommandResult Rotate90(List<Model.DmdOutline> items, Dictionary<string, string> parameters)
        {
            foreach(Model.DmdOutline item in items)
            {
                // Rotation is passed on to each outline's shapes with the same parameters.
                DemandShapeActions.Invoke(item.DmdShapes, AcRotate90, parameters);
            }
            return new CommandResult(); //Sukces
        }

        #endregion
    }
}
