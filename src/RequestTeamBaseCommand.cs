/*
 * When executed, sends a RequestTeamBaseModel network event carrying a newly built AttackEvent
 * through the injected dispatcher. NetworkClient must be injected before Execute runs.
 */
using Svelto.IoC;

internal sealed class RequestTeamBaseCommand : Svelto.Command.ICommand

{

    public void Execute()

    {

        this.NetworkClient.SendEvent(NetworkEvents.NetworkEvent.RequestTeamBaseModel, new AttackEvent());

    }



    [Inject]

    public EventDispatcher NetworkClient

    {

        private get { return networkClient; }

        set { networkClient = value; }

    }



    private EventDispatcher networkClient;

}
