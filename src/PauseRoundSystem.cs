/*
 * Maps the unique RoundPaused flag onto Unity's global time scale whenever the flag is added or
 * removed.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;
using Zenject;

public class PauseRoundSystem : ReactiveSystem<CoreEntity>
{
    private Contexts _contexts;

    public PauseRoundSystem(Contexts contexts) : base(contexts.core)
    {
        _contexts = contexts;
    }

    protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
    {
        return context.CreateCollector(CoreMatcher.RoundPaused.AddedOrRemoved());
    }

    /// <summary>
    /// Every entity passes because a removal must also be handled; the flag's current state is read
    /// in Execute instead.
    /// </summary>
    protected override bool Filter(CoreEntity entity)
    {
        return true;
    }

    protected override void Execute(List<CoreEntity> entities)
    {
        Time.timeScale = _contexts.core.isRoundPaused ? 0 : 1;
    }
}
