using System.Collections.Generic;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.ServiceLayer;
using Svelto.SignalChain;
using UnityEngine;

namespace Mothership
{
	/// <summary>
	/// Lays out the tech tree: one cube button a cube of the backend's list, each in its state. A
	/// premium offer that runs out turns its cube back to non-premium.
	/// </summary>
	public sealed class TechTreeLayout : MonoBehaviour, IChainListener
	{
		public TechTreeCubeButton cubeButton;

		readonly List<TechTreeCubeButton> _buttons = new List<TechTreeCubeButton>();

		TechTreeCubeData[] _cubes;

		[Inject]
		internal IServiceRequestFactory Requests { private get; set; }

		[Inject]
		internal IGameObjectFactory GameObjects { private get; set; }

		public void ShowTechTree()
		{
			Requests.Create<LoadTechTreeRequest>().SetAnswer(new ServiceAnswer<TechTreeCubeData[]>(OnTechTreeLoaded)).Execute();
		}

		/// <summary>
		/// Puts each cube's button in the state the backend gave; an offer's deadline is counted
		/// from now.
		/// </summary>
		internal void RefreshLayout()
		{
			for (int i = 0; i < _cubes.Length; i++)
			{
				TechTreeCubeData cube = _cubes[i];
				TechTreeCubeButton button = _buttons[i];
				button.type = cube.type;
				button.cubeName = cube.name;
				button.cubeSpriteName = cube.sprite;
				button.buttonLabelText = cube.label;
				button.techPointsTier = cube.tier;
				button.playerLevelRequired = cube.level;
				switch (cube.state)
				{
					case TechTreeCubeData.State.Unlockable:
						button.SetStateUnlockable();
						break;
					case TechTreeCubeData.State.Locked:
						button.SetStateLocked();
						break;
					case TechTreeCubeData.State.NonPremium:
						button.SetStateNonPremium();
						break;
					case TechTreeCubeData.State.Unlocked:
						button.SetStateUnlocked();
						break;
					default:
						button.SetStatePlayerLevelLocked();
						break;
				}
				if (cube.offerSeconds > 0f)
				{
					button.SetTimeAvailable(Time.realtimeSinceStartup + cube.offerSeconds);
				}
			}
		}

		public void Listen<T>(T message)
		{
			TechTreeCubeButton button = message as TechTreeCubeButton;
			if (button != null)
			{
				button.SetStateNonPremium();
			}
		}

		void OnTechTreeLoaded(TechTreeCubeData[] cubes)
		{
			_cubes = cubes;
			while (_buttons.Count < cubes.Length)
			{
				GameObject button = GameObjects.Build(cubeButton.gameObject);
				button.transform.SetParent(transform, false);
				button.SetActive(true);
				_buttons.Add(button.GetComponent<TechTreeCubeButton>());
			}
			RefreshLayout();
		}
	}
}
