/// <summary>
/// Mutable holder for one MachineModel reference in a public field.
/// </summary>
internal sealed class MachineModelHolder
  {
    public MachineModel Model;

    public MachineModelHolder(MachineModel model)
    {
      this.Model = model;
    }
  }
