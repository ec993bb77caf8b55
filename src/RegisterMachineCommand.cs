/*
 * Sends a RegisterNewMachine network event carrying the data given to Chain, then writes a console
 * log line. Chain must be called before Execute.
 */
using Svelto.Command;

internal sealed class RegisterMachineCommand : CommandBase, Svelto.Command.ICommand
  {
    private MachineRegistrationData registrationData;
    private EventDispatcher networkEvents;

    [Svelto.IoC.Inject]
    public EventDispatcher NetworkEvents
    {
      private get
      {
        return this.networkEvents;
      }
      set
      {
        this.networkEvents = value;
      }
    }

    public Svelto.Command.ICommand Chain<T>(T data)
    {
      // The as cast leaves registrationData null when data is not a MachineRegistrationData, and
      // Execute then sends null.
      this.registrationData = data as MachineRegistrationData;
      return this;
    }

    public void Execute()
    {
      this.NetworkEvents.SendEvent(global::NetworkEvents.NetworkEvent.RegisterNewMachine, this.registrationData);
      Utility.Console.Log(StringPool.GetString(-685556729));
    }
  }
