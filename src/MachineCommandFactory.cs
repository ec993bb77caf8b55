/*
 * Each creation route, whether a parameterless constructor, a caller's function or constructor
 * arguments picked at run time, hands the new command to the container's Inject, whose return is
 * what the caller gets. Its [Inject] properties are therefore set before use. The two Execute
 * helpers build through the parameterless route and then run the command.
 */
using System;
using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// Creates commands, from their parameterless constructor, a function or constructor arguments,
/// and fills their dependencies from the container.
/// </summary>
internal sealed class MachineCommandFactory : CommandFactory
{
	[Inject]
	public IContainer Container { private get; set; }

	public TCommand CreateCommand<TCommand>() where TCommand : ICommand, new()
	{
		return Container.Inject<TCommand>(new TCommand());
	}

	public TCommand CreateCommand<TCommand>(Func<ICommand> action) where TCommand : ICommand
	{
		// The cast throws if the function returns a command of another type than TCommand.
		return Container.Inject<TCommand>((TCommand)action());
	}

	public TCommand CreateCommand<TCommand>(params object[] parameters) where TCommand : ICommand
	{
		// Activator picks the constructor whose parameters fit the given arguments, and throws if
		// none fits.
		return Container.Inject<TCommand>((TCommand)Activator.CreateInstance(typeof(TCommand), parameters));
	}

	public void ExecuteCommand<TCommand>(Action<TCommand> action) where TCommand : ICommand, new()
	{
		TCommand command = CreateCommand<TCommand>();
		// The action runs between injection and Execute, so it can set the command up with its
		// dependencies already in place.
		action(command);
		command.Execute();
	}

	public void ExecuteCommand<TCommand>() where TCommand : ICommand, new()
	{
		CreateCommand<TCommand>().Execute();
	}
}
