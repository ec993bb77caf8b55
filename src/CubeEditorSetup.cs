using Svelto.Factories;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// Prepares the cube editor that a robot's preview is built in: its object is built the first
/// time it is needed.
/// </summary>
internal sealed class CubeEditorSetup
{
	[Inject] internal IGameObjectFactory GameObjects { private get; set; }

	GameObject editor;

	public void SetupEditor()
	{
		if (editor == null)
			editor = GameObjects.Build("CubeEditor");
	}
}
