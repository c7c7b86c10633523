/*
 * Declares event-handler-shaped print and preview methods, plus an enum naming both actions.
 */
using System;

namespace DAL.Common.Forms
{
    public interface ControlPrint
    {
        void Print(object sender, EventArgs e);
        void PrintPreview(object sender, EventArgs e);
    }

    public enum PrintControlTyp
    {
        Print,
        PrintPreview
    }
}
