/*
 * A generic state machine: GameFlowState subclasses register under the value of their gameState
 * property, and changeState moves the single active handler to another registered one. A
 * transition runs the old handler's onExit, then onBeforeChangeStateFromTo, swaps the active
 * handler, calls the new handler's onEnter with the optional StateParam, and finally raises
 * onChangedStateFromTo. Process forwards to whichever handler is active. Handlers keep a reference
 * to their machine so they can start transitions through goToState.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace SynoRel
{
    public abstract class StateParam
    {
        protected StateParam()
        {
        }
    }

    /// <summary>
    /// Custom game state machine that should be inheretd from for a specific game state class.
    /// </summary>
    public class GameStateMachine<GameState>
    {
        public event System.Action<GameState, GameState> onChangedStateFromTo;

        public event System.Action<GameState, GameState> onBeforeChangeStateFromTo;

        /// <summary>
        /// Static fields of a generic class are separate per closed type, so each GameState type
        /// argument gets its own lazily created shared machine; the public constructor can still
        /// build independent ones.
        /// </summary>
        private static GameStateMachine<GameState> _instance;

        private GameFlowState<GameState> activeState;

        private Dictionary<GameState, GameFlowState<GameState>> stateHandlerList;

        public static GameStateMachine<GameState> instance
        {
            get { return _instance ?? (_instance = new GameStateMachine<GameState>()); }
        }

        public GameStateMachine()
        {
            stateHandlerList = new Dictionary<GameState, GameFlowState<GameState>>();
        }

        public GameFlowState<GameState> currentGameState
        {
            get { return activeState; }
        }

        public void registerState(GameFlowState<GameState> stateHandler)
        {
            // Keyed by the handler's own gameState, so registering a second handler for the same
            // state replaces the first.
            stateHandlerList[stateHandler.gameState] = stateHandler;
        }

        public GameFlowState<GameState> getState(GameState state)
        {
            // Uses the indexer, so an unregistered state throws KeyNotFoundException, unlike
            // getStateAs, which returns false.
            return stateHandlerList[state];
        }

        public bool getStateAs<T>(GameState state, out T gameState) where T : GameFlowState<GameState>
        {
            GameFlowState<GameState> rawGameState;
            gameState = default(T);
            if (stateHandlerList.TryGetValue(state, out rawGameState))
            {
                // The as-cast yields null when the registered handler is not a T, so a wrong type
                // also returns false.
                gameState = rawGameState as T;
                if (gameState != null)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Changes the state.
        /// </summary>
        /// <param name="state">State.</param>
        public void changeState(GameState state, StateParam param = null)
        {
            GameFlowState<GameState> nextHandler = null;

            // A state with no registered handler is ignored: no callbacks run and the active
            // handler stays. Changing to the already active state still runs exit and enter.
            if (stateHandlerList.TryGetValue(state, out nextHandler))
            {
                // Before the first transition there is no active handler, so listeners and onEnter
                // receive default(GameState), e.g. an enum's zero value.
                var prevState = default(GameState);

                if (activeState != null)
                {
                    prevState = activeState.gameState;
                    activeState.onExit(state);
                }

                onBeforeChangeStateFromTo.dispatch(prevState, state);

                // Assigned before onEnter, so the entering handler already sees itself as current;
                // a goToState inside onEnter starts a nested transition before this one's
                // onChangedStateFromTo fires.
                activeState = nextHandler;

                nextHandler.onEnter(param, prevState);

                onChangedStateFromTo.dispatch(prevState, state);
            }
        }

        public void Process()
        {
            if (activeState != null)
                activeState.Process();

        }
    } // End class GameStateMachine

    public abstract class GameFlowState<GameState>
    {

        private GameStateMachine<GameState> stateMachine;

        public abstract GameState gameState { get; }

        protected GameFlowState(GameStateMachine<GameState> stateMachine)
        {
            this.stateMachine = stateMachine;
        }

        public abstract void onEnter(StateParam param, GameState prevState);

        public abstract void onExit(GameState nextState);

        public virtual void cleanUp()
        {

        }

        protected void goToState(GameState state, StateParam param = null)
        {
            stateMachine.changeState(state, param);
        }

        protected bool isCurrentGameState
        {
            get
            {
                // Reads the machine's active handler, so it requires that some state has been
                // entered; true when the active handler has the same state key as this one.
                return currentGameState.gameState.Equals(gameState);
            }
        }

        protected GameFlowState<GameState> currentGameState
        {
            get { return stateMachine.currentGameState; }
        }

        protected GameFlowState<GameState> getState(GameState state)
        {
            return stateMachine.getState(state);
        }

        public virtual void Process()
        {

        }
    }
} // End namespace
