using Svelto.IoC;

internal sealed class RequestTeamBaseCommand : Svelto.Command.ICommand

{

    public void Execute()

    {

        // Sends a team base model request along with an empty AttackEvent as its payload.
        this.NetworkClient.__n8ec024189a49489ccfaf21f2(NetworkEvents.NetworkEvent.RequestTeamBaseModel, new AttackEvent());

    }



    [Inject]

    public EventDispatcher NetworkClient

    {

        private get { return networkClient; }

        set { networkClient = value; }

    }



    private EventDispatcher networkClient;

}
