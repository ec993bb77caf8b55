/// <summary>
/// Packages a missed shot into FireMissData and sends it as a FireMiss network event. The
/// constructor captures the shot's details, and Svelto injection fills EventBus, so Execute must
/// run only after injection.
/// </summary>
internal sealed class SendFireMissCommand : Svelto.Command.ICommand {
    private UnityEngine.Vector3 missPoint;
    private bool firstFlag;
    private ShooterInfo shooter;
    private int weaponId;
    private bool secondFlag;
    private TargetType targetType;
    private EventDispatcher eventBus;
    private ExplosionDataProvider explosionData;
    public SendFireMissCommand(UnityEngine.Vector3 point, bool flag, ShooterInfo shooterInfo, int weapon, bool otherFlag, TargetType target) {
        firstFlag = flag;
        missPoint = point;
        shooter = shooterInfo;
        weaponId = weapon;
        secondFlag = otherFlag;
        targetType = target;
    }
    /// <summary>
    /// The setter is public so the injector can assign it, while the private getter keeps reads
    /// inside this command.
    /// </summary>
    [Svelto.IoC.Inject]
    public EventDispatcher EventBus {
        private get {
            return eventBus;
        }
        set {
            eventBus = value;
        }
    }
    [Svelto.IoC.Inject]
    public ExplosionDataProvider ExplosionData {
        private get {
            return explosionData;
        }
        set {
            explosionData = value;
        }
    }
    public void Execute() {
        // The shooter's machine id and the local player id are read when Execute runs, not when
        // the command is built.
        FireMissData data = new FireMissData(weaponId, shooter.GetMachineId(), missPoint, firstFlag, secondFlag, MovementIds.GetLocalPlayerId(), targetType);
        EventBus.SendEvent(NetworkEvents.NetworkEvent.FireMiss, data);
    }
}
