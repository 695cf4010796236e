/*
 * Defines power quantity kinds and a handler signature for model-tagged, error-flagged messages.
 */
using System;

namespace Instrument
{
    public enum POWER
    {
        Active,
        Reactive,
        Apparent,
        Current
    }
    public delegate void MessageEventHandler(object sender, MODEL eModel, Boolean bError, String strMessage);



}
