using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class RoutingActionParameter
    {
        /// <summary>
        /// Writes where Value reads: DiscardData and SkipQuestion switch the action between its two
        /// codes (1 and 13, 5 and 18), the flags take "true" and "Gui", the second text parameters
        /// go to the second slot and every other text to the first. The iteration is always the
        /// current one.
        /// </summary>
        unsafe string IRoutingActionParameter.Value
        {
            get { return Value; }
            set
            {
                FiltreModel model = NativeModel.Of<FiltreModel>(filtre);
                switch (name) {
                case "DiscardData":
                    model.ActionType = value == "true" ? 1 : 13;

                    break;
                case "SkipQuestion":
                    model.ActionType = value == "true" ? 18 : 5;

                    break;
                case "IsBlocking":
                    model.IsBlocking = value == "true";

                    break;
                case "Mode":
                    model.IsGuiMode = value == "Gui";

                    break;
                case "Iteration":
                    break;
                case "SubResultCode":
                case "ElseValue":
                case "Query":
                case "Parameters":
                    AtlString.Set(model.Parameter2, value);

                    break;
                default:
                    AtlString.Set(model.Parameter1, value);

                    break;
                }
            }
        }
    }
}
