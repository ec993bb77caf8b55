/*
 * Input component that switches to a given MMode and exposes an OnSwitch event that carries one.
 */
using System;

internal interface IModeSwitchInput : IInputComponent, Svelto.ES.IComponent
{
    event Action<MMode> OnSwitch;
    void SwitchMode(MMode mode);
}
