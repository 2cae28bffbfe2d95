/*
 * Exposes one named parameter of a routing action, held by a native CFiltre object, as a string.
 * The constructor only stores the pointer and the name, and nothing is read until Value is
 * requested. Each read of Value asks the native object for its action type through Module1. It
 * then returns a constant, a boolean flag as text, or one of two stored native strings, depending
 * on that type and the parameter name. Any type or name the switch does not match yields null.
 */
namespace WelviTix
{
    #region RoutingActionParameter

    internal unsafe partial class RoutingActionParameter : IRoutingActionParameter
    {
        /// <summary>
        /// Unmanaged pointer that is dereferenced on every Value read, so the native object must
        /// stay valid for as long as this instance is used.
        /// </summary>
        CFiltre* filtre;
        string name;

        /// <summary>
        /// Neither argument is checked here, so a bad pointer or an unknown name only shows up when
        /// Value is read.
        /// </summary>
        public RoutingActionParameter(CFiltre* filtre, string name)
        {
            this.filtre = filtre;
            this.name = name;
        }

        public virtual string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Not cached: each get calls into native code again, so the result follows later changes
        /// to the filtre.
        /// </summary>
        public virtual string Value
        {
            get
            {
                string returnValue = null;

                // The constant cases (1, 13, 15) ignore the name, so every parameter of such an
                // action reports the same text.
                switch (Module1.CFiltre__GetActionType(filtre)) {
                case 1:
                    returnValue = "true";

                    break;
                // The flag becomes lowercase "true" or "false", the same spelling the constant
                // cases use.
                case 2:
                    returnValue = Module1.CFiltre__IsBlocking(filtre) ? "true" : "false";

                    break;
                // For example, with type 3, "ResultCode" returns a managed copy of the first
                // action parameter and "SubResultCode" a copy of the second; any other name gives
                // null.
                case 3:
                    if (this.name == "ResultCode") {
                        returnValue = new string(Module1.AtlString__GetString(Module1.CFiltre__GetActionParameter1(filtre)));
                    } else if (this.name == "SubResultCode") {
                        returnValue = new string(Module1.AtlString__GetString(Module1.CFiltre__GetActionParameter2(filtre)));
                    }

                    break;
                case 4:
                    bool modeGui = Module1.CFiltre__IsGuiMode(filtre);
                    // In GUI mode only "Mode" gets a value, and "Script" returns null because the
                    // first parameter is read only in script mode.
                    if (this.name == "Mode") {
                        returnValue = modeGui ? "Gui" : "Script";
                    } else if (!modeGui && this.name == "Script") {
                        returnValue = new string(Module1.AtlString__GetString(Module1.CFiltre__GetActionParameter1(filtre)));
                    }

                    break;
                // Type 18 reads the same names; the two differ only in SkipQuestion, "false" here
                // and "true" there.
                case 5:
                    if (this.name == "SkipQuestion") {
                        returnValue = "false";
                    } else if (this.name == "Value") {
                        returnValue = new string(Module1.AtlString__GetString(Module1.CFiltre__GetActionParameter1(filtre)));
                    } else if (this.name == "ElseValue") {
                        returnValue = new string(Module1.AtlString__GetString(Module1.CFiltre__GetActionParameter2(filtre)));
                    }

                    break;
                case 6:
                    if (this.name == "Database") {
                        returnValue = new string(Module1.AtlString__GetString(Module1.CFiltre__GetActionParameter1(filtre)));
                    } else if (this.name == "Query") {
                        returnValue = new string(Module1.AtlString__GetString(Module1.CFiltre__GetActionParameter2(filtre)));
                    }

                    break;
                case 7:
                    if (this.name == "Path") {
                        returnValue = new string(Module1.AtlString__GetString(Module1.CFiltre__GetActionParameter1(filtre)));
                    } else if (this.name == "Parameters") {
                        returnValue = new string(Module1.AtlString__GetString(Module1.CFiltre__GetActionParameter2(filtre)));
                    }

                    break;
                // Types with an empty case return null for every name.
                case 8:
                    break;
                case 9:
                    break;
                case 10:
                    break;
                // Types 11, 19, 23 and 24 return the first parameter whatever the name, so even an
                // unexpected name gets that text.
                case 11:
                    returnValue = new string(Module1.AtlString__GetString(Module1.CFiltre__GetActionParameter1(filtre)));

                    break;
                case 12:
                    break;
                case 13:
                    returnValue = "false";

                    break;
                case 14:
                    break;
                case 15:
                    returnValue = "Current";

                    break;
                case 16:
                    break;
                case 17:
                    break;
                case 18:
                    if (this.name == "SkipQuestion") {
                        returnValue = "true";
                    } else if (this.name == "Value") {
                        returnValue = new string(Module1.AtlString__GetString(Module1.CFiltre__GetActionParameter1(filtre)));
                    } else if (this.name == "ElseValue") {
                        returnValue = new string(Module1.AtlString__GetString(Module1.CFiltre__GetActionParameter2(filtre)));
                    }

                    break;
                case 19:
                    returnValue = new string(Module1.AtlString__GetString(Module1.CFiltre__GetActionParameter1(filtre)));

                    break;
                case 20:
                    break;
                case 21:
                    break;
                case 22:
                    break;
                case 23:
                    returnValue = new string(Module1.AtlString__GetString(Module1.CFiltre__GetActionParameter1(filtre)));

                    break;
                case 24:
                    returnValue = new string(Module1.AtlString__GetString(Module1.CFiltre__GetActionParameter1(filtre)));

                    break;
                }

                // Null means this type and name pair has no value, which is distinct from an empty
                // string.
                return returnValue;
            }
        }
    }

    #endregion
}
