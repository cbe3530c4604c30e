// Stand-in for the studio platform's message box buttons and answers.
using System;

namespace Garletor.Platform.Interfaces.UI
{
    [Flags]
    public enum Buttons
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 4,
        No = 8,
        YesNo_Yes = Yes,
        YesNo_No = No
    }
}
