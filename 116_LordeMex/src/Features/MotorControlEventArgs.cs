/*
 * Event payload that carries only which motor type is concerned.
 */
using System;

namespace LordeMex.Features
{
    public class MotorControlEventArgs : EventArgs
    {
        public MotorControlType MotorType { get; set; }
    }
}
