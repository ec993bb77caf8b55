using Svelto.Command;

/// <summary>
/// Sends the registration data as a RegisterNewMachine network event and then logs it.
/// </summary>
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

    public Svelto.Command.ICommand __n19ad15df4b8e2a7c47d0dc15<T>(T data)
    {
      // Data of any other type becomes null here, and that null is then dispatched.
      this.registrationData = data as MachineRegistrationData;
      return (Svelto.Command.ICommand) this;
    }

    public void Execute()
    {
      this.NetworkEvents.__n8ec024189a49489ccfaf21f2(global::NetworkEvents.NetworkEvent.RegisterNewMachine, (AttackEvent) this.registrationData);
      Utility.Console.Log(StringPool.GetString(-685556729));
    }
  }
