/*
 * Input component that lets callers subscribe and unsubscribe handlers for InputCharacterData.
 */
using System;

internal interface ICharacterInput : IInputHandler, IInputComponent, Svelto.ES.IComponent
{
    void SubscribeCharacterInput(Action<InputCharacterData> onInput);
    void UnsubscribeCharacterInput(Action<InputCharacterData> onInput);
}
