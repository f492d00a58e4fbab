/*
 * Tests the generic state machine with states that add each call they get to one shared log. The
 * log is then compared line for line with the expected order: the hooks on a change, a change
 * started from inside onEnter, and registration with typed lookup.
 */
using System.Collections.Generic;
using SynoRel;
using Xunit;
using static Xunit.Assert;

namespace Game.Tests;

public enum Phase
{
    None,
    A,
    B,
    C
}

/// <summary>
/// An empty parameter type, used only to check that changeState passes the very same object on to
/// onEnter.
/// </summary>
public class TestParam : StateParam;

/// <summary>
/// Each override adds a line such as "enter None&gt;A" or "exit A&gt;B" to the log it was given, so
/// one list records the order of every hook across all states.
/// </summary>
public class RecordingState(GameStateMachine<Phase> m, Phase state, List<string> log)
    : GameFlowState<Phase>(m)
{
    public Phase? jumpOnEnter;
    public StateParam param;

    public override Phase gameState => state;

    public override void onEnter(StateParam param, Phase prevState)
    {
        this.param = param;
        log.Add($"enter {prevState}>{state}");
        // Starts a second change while the first is still being entered, for the nested-change
        // test.
        if (jumpOnEnter.HasValue)
            goToState(jumpOnEnter.Value);
    }

    public override void onExit(Phase nextState) => log.Add($"exit {state}>{nextState}");

    public override void Process() => log.Add($"process {state}");
}

/// <summary>
/// A second state type with a fixed phase and no machine or log; it serves only as the wrong type
/// in getStateAs.
/// </summary>
public class OtherState() : RecordingState(null, Phase.B, null);

public class GameStateMachineTests
{
    private readonly List<string> log = new();
    private readonly GameStateMachine<Phase> m = new();

    private RecordingState register(Phase s)
    {
        var state = new RecordingState(m, s, log);
        m.registerState(state);
        return state;
    }

    [Fact]
    public void ChangeOrderAndUnknownState()
    {
        // No state has been entered yet, and the expected log holds nothing for this call.
        m.Process();
        register(Phase.A);
        var b = register(Phase.B);
        // The before hook also logs the machine's current state: empty on the first change and A
        // on the second. This shows it runs before the new state is set.
        m.onBeforeChangeStateFromTo += (f, t) => log.Add($"before {f}>{t} {m.currentGameState?.gameState}");
        m.onChangedStateFromTo += (f, t) => log.Add($"after {f}>{t}");
        var param = new TestParam();
        m.changeState(Phase.A);
        m.changeState(Phase.B, param);
        // C was never registered, so the expected log has no line for it, and the following
        // Process still reaches B.
        m.changeState(Phase.C);
        m.Process();
        // The first change has no exit line, since the previous state is None; on later changes
        // the old state's exit comes ahead of the before hook.
        Equal(new[]
        {
            "before None>A ", "enter None>A", "after None>A",
            "exit A>B", "before A>B A", "enter A>B", "after A>B", "process B"
        }, log);
        Same(param, b.param);
    }

    [Fact]
    public void NestedChangeFromOnEnter()
    {
        register(Phase.A).jumpOnEnter = Phase.B;
        register(Phase.B);
        m.changeState(Phase.A);
        Equal(new[] { "enter None>A", "exit A>B", "enter A>B" }, log);
    }

    [Fact]
    public void RegisterAndLookups()
    {
        register(Phase.A);
        // Registering a second state for A replaces the first, so the lookup returns the later
        // one.
        var a = register(Phase.A);
        Same(a, m.getState(Phase.A));
        Throws<KeyNotFoundException>(() => m.getState(Phase.B));
        True(m.getStateAs(Phase.A, out RecordingState found));
        Same(a, found);
        // A state that exists for the phase but is not of the requested type gives false, as does
        // an unregistered phase.
        False(m.getStateAs(Phase.A, out OtherState _));
        False(m.getStateAs(Phase.B, out found));
    }
}
