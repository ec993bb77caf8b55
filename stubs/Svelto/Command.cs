// Stand-in for the Svelto framework's commands: ICommand.Execute, and IInjectableCommand.Chain<T>(T) through which a command takes its argument (the game's CommandBase extends it).
namespace Svelto.Command
{
	public interface ICommand
	{
		void Execute();
	}

	/// <summary>A command that takes an argument before it is executed.</summary>
	public interface IInjectableCommand : ICommand
	{
		ICommand Chain<T>(T value);
	}
}
