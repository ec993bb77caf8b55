/*
 * Relays garage slot selections and dismissals to three events: activated, rewarded and
 * unrewarded. Once injection is done, it registers a slot-selected listener on the garage
 * controller. Each selection fires exactly one of rewarded or unrewarded, depending on the slot's
 * canBeRewarded flag. Dismiss clears the garage's rewardable state and then fires activated.
 */
using System;


using System.Runtime.CompilerServices;

using UnityEngine;



internal sealed class RewardSlotPresenter : CollectorBase

{

    private Action activated;



    private Action rewarded;



    private Action unrewarded;



    private GarageController garageModel;



    [Svelto.IoC.Inject]

    internal GarageController GarageModel

    {

        private get { return garageModel; }

        set { garageModel = value; }

    }



    /// <summary>
    /// Each event starts as an empty delegate, so firing one with no subscribers does not throw.
    /// </summary>
    public RewardSlotPresenter()

    {

        activated = delegate
        {
            return;
        }
        ;

        rewarded = delegate
        {
            return;
        }
        ;

        unrewarded = delegate
        {
            return;
        }
        ;

    }



    /// <summary>
    /// Synchronized locks on the instance, so concurrent add and remove calls cannot lose a
    /// handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]

    public void AddActivated(Action handler)

    {

        activated += handler;

    }



    [MethodImpl(MethodImplOptions.Synchronized)]

    public void RemoveActivated(Action handler)

    {

        activated -= handler;

    }



    [MethodImpl(MethodImplOptions.Synchronized)]

    public void AddRewarded(Action handler)

    {

        rewarded += handler;

    }



    [MethodImpl(MethodImplOptions.Synchronized)]

    public void RemoveRewarded(Action handler)

    {

        rewarded -= handler;

    }



    [MethodImpl(MethodImplOptions.Synchronized)]

    public void AddUnrewarded(Action handler)

    {

        unrewarded += handler;

    }



    [MethodImpl(MethodImplOptions.Synchronized)]

    public void RemoveUnrewarded(Action handler)

    {

        unrewarded -= handler;

    }



    public void OnDependenciesInjected()

    {

        GarageModel.AddSlotSelectedListener(

            delegate(GarageSlotDependency slot)

            {

				if ( (!slot . canBeRewarded) )

				{
            rewarded();

				}

				else

				{
            unrewarded();

				}
            }

        );

    }



    public void Dismiss()

    {

        // The flag is cleared before activated fires, so handlers see the garage already marked as
        // not rewardable.
        GarageModel.SetCanBeRewarded(false);

        activated();

    }

}
