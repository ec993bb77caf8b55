/// <summary>
/// Plain data that pairs a shooter id with a target id, together with a local flag, target kind,
/// player slot and machine factory data. The constructor sets them all, and they stay public for
/// later change.
/// </summary>
internal sealed class TargetLockData
  {
    public int ShooterId;
    public int TargetId;
    public PlayerSlot Slot;
    public TargetType TargetKind;
    public bool IsLocal;
    public MachineFactoryData MachineData;

    public TargetLockData(int shooterId, int targetId, bool isLocal, TargetType targetKind, PlayerSlot slot, MachineFactoryData machineData)
    {
      this.ShooterId = shooterId;
      this.TargetId = targetId;
      this.IsLocal = isLocal;
      this.TargetKind = targetKind;
      this.Slot = slot;
      this.MachineData = machineData;
    }
  }
